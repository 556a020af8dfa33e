using System.Collections.Generic;
using UnityEngine;

public class UTB_PlayerController
{
	/// <summary>
	/// Kept by the last successful login.
	/// </summary>
	public static UTB_PlayerInfoBO PlayerInfo;

	public static UTB_PlayerInfoBO getPlayerInfo()
	{
		return PlayerInfo;
	}

	/// <summary>
	/// The player's items of item_type 1, on the map or in the warehouse.
	/// </summary>
	public static List<UTB_ItemInfoBO> GetUserWHTanksList()
	{
		return PlayerInfo.hq_info.user_items.FindAll(item => item.item_type == 1);
	}

	public static UTB_Hud getHud()
	{
		return Object.FindObjectOfType<UTB_Hud>();
	}

	public static UTB_GameState getGameState()
	{
		return Object.FindObjectOfType<UTB_GameState>();
	}
}
