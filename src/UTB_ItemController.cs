using UnityEngine;

public class UTB_ItemController : MonoBehaviour
{
	public bool isClientSideUnit;
	public UTB_PlacementControls ControlsScript;
	public bool IsFromInventory;
	UTB_ItemInfoBO ItemInfo;

	public bool IsItemUnderTimer
	{
		get { return GetComponent<UTB_WareHouseShowTimer>().GetCurrentTimerValue() > 0; }
	}

	/// <summary>
	/// Keeps the item and, when it has time left, starts the timer beside it.
	/// </summary>
	public void OnItemPlaced(UTB_ItemInfoBO item)
	{
		ItemInfo = item;
		if (item.remaining_time > 0)
		{
			GetComponent<UTB_WareHouseShowTimer>().StartTimer(item.remaining_time);
		}
	}

	/// <summary>
	/// toMap takes the place of replaced, which goes off the map.
	/// </summary>
	public void FromInventoryPlaced(UTB_ItemInfoBO toMap, UTB_ItemInfoBO replaced)
	{
		toMap.coordinate_x = replaced.coordinate_x;
		toMap.coordinate_y = replaced.coordinate_y;
		toMap.coordinate_z = replaced.coordinate_z;
		toMap.is_on_map = 1;
		replaced.is_on_map = 0;
		OnItemPlaced(toMap);
	}

	public void SetItemInfo(UTB_ItemInfoBO item)
	{
		ItemInfo = item;
	}

	public UTB_ItemInfoBO GetItemInfo()
	{
		return ItemInfo;
	}

	public void setControlsScript(UTB_PlacementControls controls, bool fromInventory)
	{
		ControlsScript = controls;
		IsFromInventory = fromInventory;
	}
}
