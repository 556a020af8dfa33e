/*
 * Builds the base scene that a mission dialog needs after a login, then checks which missions it
 * unlocks, which rewards and tank it shows, and what starting a mission does to the scene, the
 * energy and the message panel. Open fills the fields with a hud, a game state, the dialog and
 * sixteen mission buttons under MissionsParent, each with a lock icon and a hidden highlight, then
 * runs one frame so they start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest
{
	UTB_MissionSelectionManager dialog;
	readonly UTB_MissionDetail[] missions = new UTB_MissionDetail[16];
	UTB_Hud hud;

	// The base scene after a login: the hud with its message panel, the game state and the mission dialog.
	void Open(string account)
	{
		LogIn(account);
		UTB_SyncManager.PendingSync = new UTB_SyncDataBO();
		hud = new GameObject("Hud").AddComponent<UTB_Hud>();
		hud.ButtonSound = hud.gameObject.AddComponent<AudioSource>();
		hud.DialogController = hud.gameObject.AddComponent<UTB_DialogController>();
		hud.DialogController.MessageText = hud.gameObject.AddComponent<Text>();
		hud.DialogController.MessagePanel = new GameObject("Message");
		// Hidden, so an active panel later shows that the dialog opened it.
		hud.DialogController.MessagePanel.SetActive(false);
		new GameObject("GameState").AddComponent<UTB_GameState>();
		dialog = new GameObject("Missions").AddComponent<UTB_MissionSelectionManager>();
		dialog.EquipedTankIcon = dialog.gameObject.AddComponent<Image>();
		dialog.tankName = dialog.gameObject.AddComponent<Text>();
		dialog.XP = dialog.gameObject.AddComponent<Text>();
		dialog.Gold = dialog.gameObject.AddComponent<Text>();
		dialog.Gems = dialog.gameObject.AddComponent<Text>();
		dialog.Level = dialog.gameObject.AddComponent<Text>();
		dialog.MissionsParent = new GameObject("MissionsParent");
		for (int i = 0; i < missions.Length; i++)
		{
			GameObject button = new GameObject("Mission" + (i + 1));
			button.transform.SetParent(dialog.MissionsParent.transform);
			missions[i] = button.AddComponent<UTB_MissionDetail>();
			missions[i].LockIcon = new GameObject("Lock");
			missions[i].Highlight = new GameObject("Highlight");
			missions[i].Highlight.SetActive(false);
		}
		// The sprite path the dialog is expected to load for the equipped tank's icon.
		Resources.Register("ItemsIcons/Tank1", new Sprite());
		EngineHost.Frame(0.1f);
	}

	[Fact]
	public void OpeningUnlocksUpToTheNextMissionAndShowsItsRewardsAndTheTank()
	{
		Open("open@test");
		// A new player has mission 1 open and 2 locked, and the panel shows mission 1's rewards:
		// XP 200, gold 1000.
		Assert.Equal((false, true), (missions[0].LockIcon.activeSelf, missions[1].LockIcon.activeSelf));
		Assert.Equal(("JAGUAR", "1", "200", "1000"), (dialog.tankName.text, dialog.Level.text, dialog.XP.text, dialog.Gold.text));
		Assert.Same(Resources.Load<Sprite>("ItemsIcons/Tank1"), dialog.EquipedTankIcon.overrideSprite);

		dialog.CloseDialog();
		// With mission_no 2 the next mission is 3: it opens, 4 stays locked and XP shows mission
		// 3's 600.
		UTB_PlayerController.getPlayerInfo().mission_no = 2;
		dialog.OpenDialog();
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal((false, true, "600"), (missions[2].LockIcon.activeSelf, missions[3].LockIcon.activeSelf, dialog.XP.text));
	}

	[Fact]
	public void PressingAMissionClicksMovesTheHighlightAndStartsIt()
	{
		Open("press@test");
		dialog.OnMissionNoPressed(2);
		Assert.True(hud.ButtonSound.isPlaying);
		// Pressing 3 after 2 moves the highlight from the second button to the third and shows
		// mission 3's XP 600 and gold 3000; starting then loads scene Mission3.
		dialog.OnMissionNoPressed(3);
		Assert.Equal((false, true, "600", "3000"), (missions[1].Highlight.activeSelf, missions[2].Highlight.activeSelf, dialog.XP.text, dialog.Gold.text));
		dialog.OnStartMissionPressed();
		Assert.Equal("Mission3", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void StartingTakesTheEnergySyncsItAndOpensTheNextMission()
	{
		Open("start@test");
		// Starting mission 1 takes 10 energy, 100 to 90; after a frame a fresh login still reads
		// 90, so the change reached the server.
		dialog.OnStartMissionPressed();
		Assert.Equal(90, UTB_PlayerController.getPlayerInfo().energy);
		Assert.Equal("Mission1", SceneManager.GetActiveScene().name);
		EngineHost.Frame(0.1f);
		LogIn("start@test");
		Assert.Equal(90, UTB_PlayerController.getPlayerInfo().energy);
	}

	[Fact]
	public void MissionsAbove15AndPlayersWithoutTanksOpenNothing()
	{
		Open("checks@test");
		// Number 16 is above the 15 available and only shows Coming Soon; with no items the tank
		// message appears instead, the scene stays UserBase and the energy stays 100.
		dialog.OnMissionNoPressed(16);
		dialog.OnStartMissionPressed();
		Assert.Equal("Coming Soon", hud.DialogController.MessageText.text);
		Assert.True(hud.DialogController.MessagePanel.activeSelf);

		UTB_PlayerController.getPlayerInfo().hq_info.user_items.Clear();
		dialog.OnMissionNoPressed(15);
		dialog.OnStartMissionPressed();
		Assert.Equal("You need to buy tank to attack. Go to Warehouse to buy tanks.", hud.DialogController.MessageText.text);
		Assert.Equal(("UserBase", 100), (SceneManager.GetActiveScene().name, UTB_PlayerController.getPlayerInfo().energy));
	}

	[Fact]
	public void CloseDialogHidesIt()
	{
		Open("close@test");
		dialog.CloseDialog();
		Assert.False(dialog.gameObject.activeSelf);
	}
}
