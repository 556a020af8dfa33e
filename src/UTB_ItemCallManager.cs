/*
 * Wraps the item server calls for buying or placing, upgrading, inventory status changes and
 * rushing a timer, and builds the request objects they send. Each call method passes its request
 * to UTB_ServerCallsController with this component as the first argument. It then turns the
 * reply's status code into a success flag for the caller's callback. The builder methods fill each
 * request from item records and the current player's info, so a caller builds with a get method
 * first and hands the result to the matching call.
 */
using System;
using UnityEngine;

public class UTB_ItemCallManager : MonoBehaviour {

	#region private vars
	/// <summary>
	/// Fetched in Start from the same GameObject; it is null if that GameObject has no
	/// UTB_ItemController.
	/// </summary>
	UTB_ItemController ItemController;
	#endregion

	#region init method
	void Start () {
		ItemController = GetComponent<UTB_ItemController>();
	}
	#endregion

	#region add item call
	/// <summary>
	/// SUCCESS reports true; NO_RESPONSE and FAILURE report false, each passing the server's
	/// message and item. Any other status code matches no case, so Callback is not invoked at all.
	/// Callback must be non-null because it is invoked directly.
	/// </summary>
	public void AddItemCall(UTB_AddItemBO itemInfo, Action<bool,string, UTB_ItemInfoBO> Callback)
	{
		UTB_ServerCallsController.BuyItem(this, UTB_PlayerController.getPlayerInfo().id, itemInfo, (code, message, item) => {
			switch (code)
			{
			case UTB_ServerConstants.ResponceStatusCodes.SUCCESS:
				Callback.Invoke(true, message, item);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.NO_RESPONSE:
				Callback.Invoke(false, message, item);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.FAILURE:
				Callback.Invoke(false, message, item);
				break;
			}
		});
	}


		
	#endregion

	#region get server request info
	/// <summary>
	/// With isNew, the type, sub-type, store id and placement cost come from the store entry
	/// s_item, and the id, position and map flag come from p_item. Without it, every field comes
	/// from p_item, s_item is not read and may be null, and store_item_id repeats the player item
	/// id. hq_id always comes from the current player.
	/// </summary>
	public UTB_AddItemBO getAddItemData(bool isNew, int mode, UTB_ItemInfoStoreBO s_item, UTB_ItemInfoBO p_item)
	{
		UTB_AddItemBO info = new UTB_AddItemBO();	

		if (isNew)
		{
			info.player_item_id		= p_item.item_id;
			info.store_item_id		= s_item.item_id; 
			info.hq_id				= UTB_PlayerController.getPlayerInfo().hq_id; 
			info.item_type			= s_item.item_type;	 
			info.item_sub_type		= s_item.item_sub_type; 
			info.coordinate_x		= p_item.coordinate_x; 
			info.coordinate_y		= p_item.coordinate_y; 
			info.coordinate_z		= p_item.coordinate_z;
			info.placement_cost		= s_item.placement_cost; 
			info.mode_regule_or_base = mode;
			// isNew is true inside this branch, so is_available is always 0 here; the else branch
			// always sends 1.
			info.is_available = isNew ? 0 : 1;
			info.is_on_map = p_item.is_on_map;
		}
		else
		{
			info.player_item_id		= p_item.item_id;
			info.store_item_id		= p_item.item_id; 
			info.hq_id				= UTB_PlayerController.getPlayerInfo().hq_id; 
			info.item_type			= p_item.item_type;	 
			info.item_sub_type		= p_item.item_sub_type; 
			info.coordinate_x		= p_item.coordinate_x; 
			info.coordinate_y		= p_item.coordinate_y; 
			info.coordinate_z		= p_item.coordinate_z; 
			info.placement_cost		= p_item.placement_cost; 
			info.mode_regule_or_base = mode;
			info.is_available = isNew ? 0 : 1;
			info.is_on_map = p_item.is_on_map;
		}	
		return info;
	}
	#endregion



	#region upgrade item call
	public void UpgradeItemCall(UTB_UpgradeItemBO itemInfo, Action<bool, string, UTB_ItemInfoBO> Callback)
	{
		UTB_ServerCallsController.UpgradeItem(this, UTB_PlayerController.getPlayerInfo().id, itemInfo, (code, message, item) => {
			switch (code)
			{
			case UTB_ServerConstants.ResponceStatusCodes.SUCCESS:
				Callback.Invoke(true, message, item);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.NO_RESPONSE:
				Callback.Invoke(false, message, item);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.FAILURE:
				Callback.Invoke(false, message, item);
				break;
			}
		});
	}

	/// <summary>
	/// is_timer_finish goes out as an int, 1 for true and 0 for false; hq_id comes from the current
	/// player, not from p_item.
	/// </summary>
	public UTB_UpgradeItemBO getUpgradeItemData(bool isTimerFinished, UTB_ItemInfoBO p_item)
	{
		return new UTB_UpgradeItemBO
		{
			player_item_id = p_item.item_id,
			hq_id = UTB_PlayerController.getPlayerInfo().hq_id,
			item_type = p_item.item_type,
			item_sub_type = p_item.item_sub_type, 
			current_upgrade_level = p_item.current_upgrade_level,
			is_timer_finish = isTimerFinished? 1 : 0 
		};
	}
	#endregion

	#region update item call
	/// <summary>
	/// Uses the same status mapping as AddItemCall, minus the item; unlisted status codes again
	/// leave Callback uncalled.
	/// </summary>
	public void UpdateItemInventoryStatus(UTB_UpdateInventoryRequestBO inventoryBo, Action<bool,string> Callback)
	{
		UTB_ServerCallsController.UpdateItemInventoryStatus(this, inventoryBo, (code, message) => {
			switch (code)
			{
			case UTB_ServerConstants.ResponceStatusCodes.SUCCESS:
				Callback.Invoke(true, message);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.NO_RESPONSE:
				Callback.Invoke(false, message);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.FAILURE:
				Callback.Invoke(false, message);
				break;
			}
		});
	}

	//This function is to get the object that need to be sent to server for updating status
	public UTB_UpdateInventoryRequestBO GetInventoryReqBO(UTB_ItemInfoBO item1, UTB_ItemInfoBO replaceWIth)
	{
		// Here hq_id comes from each item record, not from the player. When replaceWIth is given,
		// its own request object is attached as replace_with and is_replace_case becomes 1; the
		// child's own replace_with and is_replace_case are left at their defaults. A null
		// replaceWIth keeps is_replace_case at 0 and leaves replace_with unset.
		UTB_UpdateInventoryRequestBO inventoryMainObjectBO = new UTB_UpdateInventoryRequestBO ();
		inventoryMainObjectBO.player_item_id = item1.item_id;
		inventoryMainObjectBO.item_type = item1.item_type;
		inventoryMainObjectBO.item_sub_type = item1.item_sub_type;
		inventoryMainObjectBO.hq_id = item1.hq_id;
		inventoryMainObjectBO.is_on_map = item1.is_on_map;
		inventoryMainObjectBO.coordinate_x = item1.coordinate_x;
		inventoryMainObjectBO.coordinate_y = item1.coordinate_y;
		inventoryMainObjectBO.coordinate_z = item1.coordinate_z;
		inventoryMainObjectBO.is_replace_case = 0;

		if (replaceWIth != null) {
			inventoryMainObjectBO.is_replace_case = 1;
			UTB_UpdateInventoryRequestBO inventoryChildObjectBO = new UTB_UpdateInventoryRequestBO ();
			inventoryChildObjectBO.player_item_id = replaceWIth.item_id;
			inventoryChildObjectBO.item_type = replaceWIth.item_type;
			inventoryChildObjectBO.item_sub_type = replaceWIth.item_sub_type;
			inventoryChildObjectBO.hq_id = replaceWIth.hq_id;
			inventoryChildObjectBO.coordinate_x = replaceWIth.coordinate_x;
			inventoryChildObjectBO.coordinate_y = replaceWIth.coordinate_y;
			inventoryChildObjectBO.coordinate_z = replaceWIth.coordinate_z;
			inventoryChildObjectBO.is_on_map = replaceWIth.is_on_map;
			inventoryMainObjectBO.replace_with = inventoryChildObjectBO;
		}
		

		return inventoryMainObjectBO;

	}
	#endregion

	#region rush call
	public void RushCall(UTB_RushRequestBO RushRequestInfo, Action<bool, string, UTB_ItemInfoBO> Callback)
	{
		// Unlike the add and upgrade calls, no player id is passed; the request goes through
		// exactly as built.
		UTB_ServerCallsController.Rush(this, RushRequestInfo, (code, message, item) => {
			switch (code)
			{
			case UTB_ServerConstants.ResponceStatusCodes.SUCCESS:
				Callback.Invoke(true, message, item);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.NO_RESPONSE:
				Callback.Invoke(false, message, item);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.FAILURE:
				Callback.Invoke(false, message, item);
				break;
			}
		});
	}

	//This function is to get the object that need to be sent to server for RushCall
	public UTB_RushRequestBO GetRushRequestBO(UTB_ItemInfoBO item, UTB_Constants.TIMER_TYPE timer_type, double remaining_time)
	{
		UTB_RushRequestBO info = new UTB_RushRequestBO();

		// Only the item part of the rush is filled in; the HQ part is sent as null.
		info.hq_rush_info = null;

		info.item_rush_info = new UTB_RushItemDetailBO();
		info.item_rush_info.player_item_id = item.item_id;
		info.item_rush_info.hq_id = item.hq_id;
		info.item_rush_info.item_type = item.item_type;
		info.item_rush_info.item_sub_type = item.item_sub_type;
		// The cost is derived from remaining_time alone, and the same remaining_time is sent next
		// to it; timer_type goes out as the enum's int value.
		info.item_rush_info.rush_cost = UTB_CommonMethods.GetRushCostFromTime(remaining_time);
		info.item_rush_info.timer_type = (int)timer_type;
		info.item_rush_info.remaining_time = remaining_time;

		return info;
	}
	#endregion
}
