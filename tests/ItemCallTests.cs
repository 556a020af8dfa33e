/*
 * Tests UTB_ItemCallManager's request builders, its buy, upgrade, inventory and rush calls against
 * the shared GameServer, and its error answers. Calls logs in a fresh account and puts the manager
 * on an object with a UTB_ItemController; each call is followed by a 0.1 s frame so the pending
 * POST can finish and its callback run before the asserts. Keep copies the callback's arguments
 * into fields that the asserts read.
 */
using UnityEngine;
using Xunit;

public class ItemCallTests : SceneTest
{
	UTB_ItemCallManager Calls(string account)
	{
		// Login comes first because the builders read the logged-in player, for example its hq_id.
		LogIn(account);
		GameObject item = new GameObject("Item");
		item.AddComponent<UTB_ItemController>();
		return item.AddComponent<UTB_ItemCallManager>();
	}

	bool success;
	string message;
	UTB_ItemInfoBO answer;

	void Keep(bool ok, string text, UTB_ItemInfoBO item)
	{
		success = ok;
		message = text;
		answer = item;
	}

	UTB_ItemInfoBO Tank { get { return UTB_PlayerController.GetUserWHTanksList()[0]; } }

	[Fact]
	public void BuyKeepsTheNewItemForThePlayer()
	{
		UTB_ItemCallManager calls = Calls("buy@test");
		UTB_ItemInfoStoreBO store = new UTB_ItemInfoStoreBO { item_id = 30, item_type = 2, item_sub_type = 3, placement_cost = 50 };
		// With true, player_item_id comes from the player item (9) and store_item_id, item_type
		// and placement_cost from the store item (30, 2, 50); is_available is 0 and coordinate_x 5
		// is copied.
		UTB_AddItemBO request = calls.getAddItemData(true, 1, store, new UTB_ItemInfoBO { item_id = 9, coordinate_x = 5, coordinate_z = 6, is_on_map = 1 });
		Assert.Equal((9, 30, 2, 50, 0, 5f), (request.player_item_id, request.store_item_id, request.item_type, request.placement_cost, request.is_available, request.coordinate_x));
		Assert.Equal(UTB_PlayerController.getPlayerInfo().hq_id, request.hq_id);

		calls.AddItemCall(request, Keep);
		EngineHost.Frame(0.1f);
		Assert.True(success);
		Assert.Equal("Done", message);
		Assert.Equal((2, 3, 5f, 6f, 50, 1), (answer.item_type, answer.item_sub_type, answer.coordinate_x, answer.coordinate_z, answer.placement_cost, answer.is_on_map));
		// Logging in again reloads the player from the server, so this shows the server kept the
		// bought item.
		LogIn("buy@test");
		Assert.Contains(UTB_PlayerController.getPlayerInfo().hq_info.user_items, i => i.item_id == answer.item_id && i.item_type == 2);
	}

	[Fact]
	public void UpgradeRaisesTheItemsLevel()
	{
		UTB_ItemCallManager calls = Calls("upgrade@test");
		// The tank starts at level 1 and the request carries is_timer_finish 1; the answer comes
		// back at level 2.
		UTB_UpgradeItemBO request = calls.getUpgradeItemData(true, Tank);
		Assert.Equal((Tank.item_id, 1, 1), (request.player_item_id, request.current_upgrade_level, request.is_timer_finish));
		calls.UpgradeItemCall(request, Keep);
		EngineHost.Frame(0.1f);
		Assert.True(success);
		Assert.Equal(2, answer.current_upgrade_level);
	}

	[Fact]
	public void InventoryStatusSwapsTheItemWithTheReplacedOne()
	{
		UTB_ItemCallManager calls = Calls("inventory@test");
		Assert.Equal((0, null), (calls.GetInventoryReqBO(Tank, null).is_replace_case, calls.GetInventoryReqBO(Tank, null).replace_with));
		// A second item of type 2 is bought so it can swap places with the tank.
		calls.AddItemCall(calls.getAddItemData(true, 1, new UTB_ItemInfoStoreBO { item_type = 2 }, new UTB_ItemInfoBO()), Keep);
		EngineHost.Frame(0.1f);
		UTB_ItemInfoBO tank = Tank;
		answer.is_on_map = 1;
		answer.coordinate_x = 2;
		tank.is_on_map = 0;
		// With a replacement, is_replace_case is 1 and replace_with carries the tank; the new item
		// brings its x of 2 and the tank's entry is expected at x 4.
		UTB_UpdateInventoryRequestBO request = calls.GetInventoryReqBO(answer, tank);
		Assert.Equal((1, tank.item_id, 2f, 4f), (request.is_replace_case, request.replace_with.player_item_id, request.coordinate_x, request.replace_with.coordinate_x));

		success = false;
		calls.UpdateItemInventoryStatus(request, (ok, text) => success = ok);
		EngineHost.Frame(0.1f);
		Assert.True(success);
		var items = Server.Players["inventory@test"].hq_info.user_items;
		// On the server the tank, first in the list, is off the map and the bought item is on it
		// at x 2.
		Assert.Equal((0, 1, 2f), (items[0].is_on_map, items[1].is_on_map, items[1].coordinate_x));
	}

	[Fact]
	public void RushEndsTheItemsTimer()
	{
		UTB_ItemCallManager calls = Calls("rush@test");
		Server.Players["rush@test"].hq_info.user_items[0].remaining_time = 61;
		// 61 seconds of upgrade timer, timer_type 1, are expected to cost 2; after the rush the
		// server's remaining_time is 0.
		UTB_RushRequestBO request = calls.GetRushRequestBO(Tank, UTB_Constants.TIMER_TYPE.UPGRADE, 61);
		Assert.Equal((2, 1, 61.0), (request.item_rush_info.rush_cost, request.item_rush_info.timer_type, request.item_rush_info.remaining_time));
		calls.RushCall(request, Keep);
		EngineHost.Frame(0.1f);
		Assert.True(success);
		Assert.Equal(0, Server.Players["rush@test"].hq_info.user_items[0].remaining_time);
	}

	[Fact]
	public void UnknownPlayerOrItemFailsAndAnUnreachableServerGivesNoResponse()
	{
		UTB_ItemCallManager calls = Calls("errors@test");
		UTB_AddItemBO request = calls.getAddItemData(false, 1, null, Tank);
		// With false, store_item_id takes the player item's own item_id and is_available is 1.
		Assert.Equal((Tank.item_id, 1), (request.store_item_id, request.is_available));
		UTB_PlayerController.getPlayerInfo().id = -1;
		calls.AddItemCall(request, Keep);
		EngineHost.Frame(0.1f);
		Assert.Equal((false, "Player not found"), (success, message));

		success = true;
		calls.RushCall(calls.GetRushRequestBO(new UTB_ItemInfoBO { item_id = -1 }, UTB_Constants.TIMER_TYPE.BUILD, 10), Keep);
		EngineHost.Frame(0.1f);
		Assert.Equal((false, "Item not found"), (success, message));

		// Nothing listens on port 1 of the loopback, so the POST is refused and the callback gets
		// false with a message naming the refusal; the SceneTest constructor sets the URL back for
		// the next test.
		UTB_ServerConstants.SERVER_URL = "http://127.0.0.1:1/";
		success = true;
		calls.UpdateItemInventoryStatus(calls.GetInventoryReqBO(Tank, null), (ok, text) => Keep(ok, text, null));
		EngineHost.Frame(0.1f);
		Assert.False(success);
		Assert.Contains("refused", message);
	}
}
