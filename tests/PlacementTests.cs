/*
 * Checks how UTB_PlacementManager spawns a player's base, an opponent's base, store and inventory
 * items, swaps and deployed tanks, by registering GameObjects as prefabs under Resources paths and
 * reading the spawned copies from the scene. Each test gets a new manager and a Units object,
 * under which the map items are expected. Prefab registers a built object, Item builds the usual
 * item prefab, and Placed finds a spawned item through its "units" child and the item info its
 * controller holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlacementTests : SceneTest
{
	readonly UTB_PlacementManager manager;
	readonly GameObject units;

	public PlacementTests()
	{
		// The base SceneTest constructor runs first, so these objects belong to the freshly reset
		// scene.
		manager = new GameObject("Placement").AddComponent<UTB_PlacementManager>();
		units = new GameObject("Units");
	}

	static void Prefab(string path, System.Action<GameObject> build)
	{
		GameObject prefab = new GameObject(path);
		build(prefab);
		Resources.Register(path, prefab);
	}

	// An item prefab: its controller and timer, and a child tagged "units".
	static void Item(string id)
	{
		Prefab("ItemsFinal/" + id, g => {
			g.AddComponent<UTB_ItemController>();
			g.AddComponent<UTB_WareHouseShowTimer>();
			new GameObject("Unit") { tag = "units" }.transform.SetParent(g.transform);
		});
	}

	static UTB_ItemController Placed(UTB_ItemInfoBO item)
	{
		// Single needs exactly one match: the prefab's own "units" child is in the scene too, so
		// only a spawned copy holding this item info may match.
		return GameObject.FindGameObjectsWithTag("units").Select(u => u.GetComponentInParent<UTB_ItemController>()).Single(c => c.GetItemInfo() == item);
	}

	[Fact]
	public void PlayerBaseSpawnsTheHQAndTheItemsOnTheMap()
	{
		Prefab("ItemsFinal/HQ", g => g.AddComponent<UTB_HQController>());
		Item("Tank");
		// Units is moved to (1, 0, 1) while the tank lands at local (4, 0, 5), its coordinates, so
		// map items sit in Units' local space.
		units.transform.position = new Vector3(1, 0, 1);
		UTB_HQInfoBO hq = new UTB_HQInfoBO { prefeb_id = "HQ" };
		UTB_ItemInfoBO tank = new UTB_ItemInfoBO { item_type = 1, prefeb_id = "Tank", coordinate_x = 4, coordinate_z = 5, is_on_map = 1 };
		hq.user_items.Add(tank);
		// Left off the map, so only one item is expected under Units and the on-map tank count
		// rises by one.
		hq.user_items.Add(new UTB_ItemInfoBO { item_type = 1, prefeb_id = "Tank" });
		int tanks = UTB_InventoryManager.GetCurrentTanksOnMapCount();

		manager.LoadAndDisplayPlayerBase(hq);
		EngineHost.Frame(0.1f);
		UTB_HQController placedHQ = Object.FindObjectOfType<UTB_HQController>();
		Assert.Equal((hq, new Vector3(-16, 0, 12)), (placedHQ.HQInfo, placedHQ.transform.position));
		UTB_ItemController item = units.GetComponentsInChildren<UTB_ItemController>().Single();
		Assert.Equal((tank, new Vector3(4, 0, 5)), (item.GetItemInfo(), item.transform.localPosition));
		Assert.Equal(tanks + 1, UTB_InventoryManager.GetCurrentTanksOnMapCount());
	}

	[Fact]
	public void TargetBaseSpawnsTanksAndItemsWithEnabledControllers()
	{
		// Prefab controllers start disabled, so enabled copies show the manager turns them on;
		// type 1 is read from BattleTanks and type 2 from ItemsFinal.
		Prefab("ItemsFinal/HQ", g => g.AddComponent<UTB_OpponentHQController>().enabled = false);
		Prefab("BattleTanks/Tank", g => g.AddComponent<UTB_TankController>().enabled = false);
		Prefab("ItemsFinal/Wall", g => g.AddComponent<UTB_OpponentItemController>().enabled = false);
		UTB_OpponentHQInfoBO hq = new UTB_OpponentHQInfoBO { prefeb_id = "HQ", coordinate_x = 2 };
		UTB_OpponentItemInfoBO tank = new UTB_OpponentItemInfoBO { item_type = 1, prefeb_id = "Tank" };
		UTB_OpponentItemInfoBO wall = new UTB_OpponentItemInfoBO { item_type = 2, prefeb_id = "Wall", coordinate_z = 3 };
		hq.units_on_map.Add(tank);
		hq.units_on_map.Add(wall);

		manager.LoadAndDisplayTargetPlayerBase(hq);
		EngineHost.Frame(0.1f);
		UTB_OpponentHQController placedHQ = Object.FindObjectOfType<UTB_OpponentHQController>();
		// The HQ lands at its coordinate_x 2 with y and z 0.
		Assert.Equal((true, hq, new Vector3(2, 0, 0)), (placedHQ.enabled, placedHQ.HQInfo, placedHQ.transform.position));
		UTB_TankController placedTank = units.GetComponentInChildren<UTB_TankController>();
		Assert.Equal((true, tank), (placedTank.enabled, placedTank.OpponentItemInfo));
		UTB_OpponentItemController placedWall = units.GetComponentInChildren<UTB_OpponentItemController>();
		Assert.Equal((true, wall), (placedWall.enabled, placedWall.ItemInfo));
	}

	[Fact]
	public void StoreAndInventoryItemsSpawnWithTheirPlacementControls()
	{
		Item("Wall");
		Prefab("placeYesOrNo", g => {
			g.AddComponent<UTB_PlacementControls>();
			g.transform.position = new Vector3(0, 2, 0);
		});
		UTB_ItemInfoStoreBO store = new UTB_ItemInfoStoreBO { prefeb_id = "Wall" };
		// A store item appears at the origin with the placement controls as its child, keeping the
		// prefab's (0, 2, 0) as a local offset, and is marked client-side.
		manager.PlaceStoreItem(store);
		UTB_ItemController item = Object.FindObjectOfType<UTB_ItemController>();
		Assert.Equal(new Vector3(0, 0, 0), item.transform.position);
		Assert.Same(item.transform, item.ControlsScript.transform.parent);
		Assert.Equal(new Vector3(0, 2, 0), item.ControlsScript.transform.localPosition);
		Assert.Same(store, item.ControlsScript.StoreItem);
		Assert.True(item.isClientSideUnit);

		UTB_ItemInfoBO fromInventory = new UTB_ItemInfoBO { prefeb_id = "Wall" };
		// Tutorial_Num 3 is set only around the call; the inventory item appears at (-10, 0, -10)
		// with its controls at the manager's x, y and z.
		UTB_Constants.Tutorial_Num = 3;
		manager.PlaceInventoryItem(fromInventory);
		UTB_Constants.Tutorial_Num = 0;
		item = Placed(fromInventory);
		Assert.Equal(new Vector3(-10, 0, -10), item.transform.position);
		Assert.Same(item.transform, item.ControlsScript.transform.parent);
		Assert.Equal(new Vector3(manager.x, manager.y, manager.z), item.ControlsScript.transform.position);
		Assert.Same(fromInventory, item.ControlsScript.Item);
	}

	[Fact]
	public void ReplacedItemGivesItsPlaceToTheInventoryItem()
	{
		Item("Wall");
		UTB_ItemInfoBO replaced = new UTB_ItemInfoBO { prefeb_id = "Wall", coordinate_x = 3, coordinate_y = 1, coordinate_z = 7, is_on_map = 1 };
		UTB_ItemInfoBO toMap = new UTB_ItemInfoBO { prefeb_id = "Wall" };
		manager.InstantiatInventoryToMapItem(replaced);
		// The inventory item takes the replaced item's (3, 1, 7) and its on-map flag, and the
		// replaced item is marked off the map.
		manager.RePlaceInventoryItem(toMap, Placed(replaced));
		Assert.Equal(new Vector3(3, 1, 7), Placed(toMap).transform.position);
		Assert.Equal((3f, 1f, 7f, 1, 0), (toMap.coordinate_x, toMap.coordinate_y, toMap.coordinate_z, toMap.is_on_map, replaced.is_on_map));
	}

	[Fact]
	public void RespawnedTankKeepsTheTimerOfTheLiveOne()
	{
		Item("Tank");
		manager.InstantiatInventoryToMapItem(new UTB_ItemInfoBO { item_id = 5, item_type = 1, prefeb_id = "Tank", remaining_time = 100 });
		// Five 0.5 s frames run the live tank's timer down from 100 by 2.5; the respawn with the
		// same item_id expects remaining_time 97, and its timer then reads 96.5 after one more 0.5
		// s frame.
		EngineHost.Run(2.5f, 0.5f);
		UTB_ItemInfoBO again = new UTB_ItemInfoBO { item_id = 5, item_type = 1, prefeb_id = "Tank", coordinate_x = 2 };
		manager.InstantiatInventoryToMapItem(again);
		Assert.Equal(97, again.remaining_time);
		UTB_ItemController placed = Placed(again);
		Assert.Equal(new Vector3(2, 0, 0), placed.transform.position);
		EngineHost.Frame(0.5f);
		Assert.Equal(96.5, placed.GetComponent<UTB_WareHouseShowTimer>().GetCurrentTimerValue());
	}

	[Fact]
	public void DeployedTanksHoldTheirItem()
	{
		Prefab("BattleTanks/Tank", g => g.AddComponent<UTB_TankController>());
		UTB_ItemInfoBO item = new UTB_ItemInfoBO { prefeb_id = "Tank" };
		// Both deploys put the tank at the given position and hold the same item info; only the
		// mission deploy sets IsMissionTank.
		UTB_TankController battle = manager.DeployPlayerBattleTank(item, new Vector3(1, 0, 2)).GetComponent<UTB_TankController>();
		UTB_TankController mission = manager.DeployPlayerMissionTank(item, new Vector3(3, 0, 4)).GetComponent<UTB_TankController>();
		Assert.Equal((new Vector3(1, 0, 2), false, item), (battle.transform.position, battle.IsMissionTank, battle.ItemInfo));
		Assert.Equal((new Vector3(3, 0, 4), true, item), (mission.transform.position, mission.IsMissionTank, mission.ItemInfo));
	}

	[Fact]
	public void GetInstanceFindsTheNewManagerOnceTheOldIsDestroyed()
	{
		Assert.Same(manager, UTB_PlacementManager.GetInstance());
		// After the first manager's object is destroyed, GetInstance returns the newly added
		// manager rather than the old one.
		Object.Destroy(manager.gameObject);
		UTB_PlacementManager next = new GameObject("Placement").AddComponent<UTB_PlacementManager>();
		Assert.Same(next, UTB_PlacementManager.GetInstance());
	}
}
