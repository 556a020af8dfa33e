// The start: does the engine's part for the login scene, then the UserBase scene with the player's base.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Start listens on a free local port and returns its address; SERVER_URL must hold it before the
// first call posts.
UTB_ServerConstants.SERVER_URL = new GameServer().Start();
// The first argument, if any, becomes the device account that UTB_GPGSManager signs in.
UTB_GPGSManager.DeviceAccount = args.Length > 0 ? args[0] : "player@example.com";

GameObject loginScene = new GameObject("Login");
UTB_LoginManager login = loginScene.AddComponent<UTB_LoginManager>();
login.version = loginScene.AddComponent<Text>();
login.Version = "1.0";
GameObject dialog = new GameObject("ForceUpdateDialog");
dialog.SetActive(false);
login.forceupdate = dialog.AddComponent<UTB_ForceUpdateDialog>();
login.forceupdate.message = dialog.AddComponent<Text>();
// One frame of 0.1 s, so Start of the new behaviours runs before the version text is printed.
EngineHost.Frame(0.1f);
Console.WriteLine(login.version.text);

login.LoginWithGPlus();
// Frames of 0.1 s until the scene switches, capped at 10 s of engine time, about 100 frames.
while (SceneManager.GetActiveScene().name != "UserBase" && Time.time < 10)
	EngineHost.Frame(0.1f);
UTB_PlayerInfoBO player = UTB_PlayerController.getPlayerInfo();
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
Console.WriteLine("Player: " + JsonUtility.ToJson(player));

// The UserBase scene: prefabs for the HQ and the items, the "Units" object and the placement manager.
GameObject hq = new GameObject("HQ");
hq.AddComponent<UTB_HQController>();
// Register takes the prefab out of the scene, so FindObjectOfType below finds only the placed
// copy.
Resources.Register("ItemsFinal/" + player.hq_info.prefeb_id, hq);
foreach (UTB_ItemInfoBO item in player.hq_info.user_items)
{
	GameObject prefab = new GameObject(item.prefeb_id);
	prefab.AddComponent<UTB_ItemController>();
	// The timer is needed because OnItemPlaced and IsItemUnderTimer get it with GetComponent.
	// Items that share a prefeb_id register to the same path, and the last one wins.
	prefab.AddComponent<UTB_WareHouseShowTimer>();
	Resources.Register("ItemsFinal/" + item.prefeb_id, prefab);
}
GameObject units = new GameObject("Units");
new GameObject("Placement").AddComponent<UTB_PlacementManager>().LoadAndDisplayPlayerBase(player.hq_info);
EngineHost.Frame(0.1f);

Console.WriteLine("HQ placed at " + UnityEngine.Object.FindObjectOfType<UTB_HQController>().transform.position);
foreach (UTB_ItemController placed in units.GetComponentsInChildren<UTB_ItemController>())
	Console.WriteLine("Item " + placed.GetItemInfo().item_id + " (" + placed.GetItemInfo().prefeb_id + ") placed under Units at " + placed.transform.localPosition);
Console.WriteLine("Tanks on the map: " + UTB_InventoryManager.GetCurrentTanksOnMapCount());
