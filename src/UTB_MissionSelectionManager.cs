/*
 * Runs the mission selection dialog: it marks mission buttons by the player's progress, shows the
 * equipped tank and per-mission rewards, and starts the chosen mission. init reads mission_no and
 * the equipped tank id from the player info, and it runs again on every OpenDialog. MissionNum
 * holds the chosen mission and LevelAnim the animated button. StartMission spends energy and syncs
 * before loading the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UTB_MissionSelectionManager : UTB_Dialog 
{

	public Image EquipedTankIcon; 
	public Text tankName, XP, Gold, Gems, Level;
	public GameObject MissionsParent;
	private UTB_MissionDetail[] Missions;
	/// <summary>
	/// These are per-mission rates: UpdateUI shows mission 4 as 800 XP and 4000 gold, while gems
	/// stay 0.
	/// </summary>
	private int xpValue = 200, Goldvalue = 1000,GemsValue = 0,LevelAnim =0;  
	public int level;
	public int CURRENT_MAX_UNLOCK_MISSION = 1;
	public int CURRENT_EQUIPED_TANK_ID = 1;
	private string name = "JAGUAR";
	private int MissionNum;
	
	void Start () {
		init();
	}

	void init()
	{
		// Index i holds mission i+1, which OnMissionNoPressed relies on.
		Missions = MissionsParent.GetComponentsInChildren<UTB_MissionDetail>();
		CURRENT_MAX_UNLOCK_MISSION = UTB_PlayerController.getPlayerInfo().mission_no;
		CURRENT_EQUIPED_TANK_ID = UTB_PlayerController.getPlayerInfo().player_equiped_tank_id;
		LevelsUIUpdate(Missions,CURRENT_MAX_UNLOCK_MISSION);
		UpdateUI(CURRENT_MAX_UNLOCK_MISSION+1);
	}

	#region UI Methods
	public void OpenDialog()
	{
		base.OpenDialog();
		this.gameObject.SetActive(true);
		init();
	}
	
	public void CloseDialog()
	{
		base.CloseDialog();
		this.gameObject.SetActive(false);
	}
	
	public void UpdateUI(int no)
	{
		LevelAnim = no;
		string equipedTankPrebId = GetEquipedTankPrefebId();
		if (equipedTankPrebId != null && equipedTankPrebId !=string.Empty) 
		{
			EquipedTankIcon.overrideSprite = Resources.Load<Sprite> ("ItemsIcons/" + equipedTankPrebId);
		}

		tankName.text = name +string.Empty;
		XP.text = (no * xpValue)+string.Empty;
		Gold.text = (no * Goldvalue) + string.Empty;
		Gems.text = GemsValue + string.Empty;
		Level.text = level + string.Empty;
	}
	#endregion

	#region Mission UI Methods
	private string GetEquipedTankPrefebId()
	{
		string equippedTankPrefebId = string.Empty;
		if (CURRENT_EQUIPED_TANK_ID == 0) 
		{			
			CURRENT_EQUIPED_TANK_ID = 1; //This should not be required as from server we will always get atleast one tank.
		}

		// The loop does not stop at a match, so the last match sets name and level; with no match,
		// the icon is left as it was.
		foreach (UTB_ItemInfoBO item in UTB_PlayerController.GetUserWHTanksList())
		{
			if(item.item_id == CURRENT_EQUIPED_TANK_ID)
			{
				equippedTankPrefebId = item.prefeb_id;
				name = item.tank_subtype_name;
				level = item.current_upgrade_level;
			}
		}
		return equippedTankPrefebId;
	}

	public void LevelsUIUpdate(UTB_MissionDetail[] Missions ,int CurrentMaxMission)
	{
		for(int i =0; i< Missions.Length;i++)
		{
			// With CurrentMaxMission 3, indexes 0 to 3 (missions 1 to 4) get false and the rest
			// get true.
			if(i<=CurrentMaxMission)
			{
				Missions[i].UpdateLevelState(false, CurrentMaxMission);	
			}else{
				Missions[i].UpdateLevelState(true, CurrentMaxMission);	
			}
		}
	}
	#endregion

	#region Mission Triggers
	public void OnMissionNoPressed(int no)
	{
		UTB_PlayerController.getHud().OnButtonPressedSound();
		// no must lie between 1 and the number of missions found; LevelAnim starts at
		// CURRENT_MAX_UNLOCK_MISSION + 1 from init.
		if(LevelAnim != no)
		{
			Missions[no-1].UpdateAnim(true);	
			Missions[LevelAnim-1].UpdateAnim(false);
			LevelAnim = no;
		}
		MissionNum = no;
		UpdateUI(no);
	}

	public void OnStartMissionPressed()
	{
		UTB_PlayerController.getHud().OnButtonPressedSound();
		// If no mission has been pressed yet, the mission after CURRENT_MAX_UNLOCK_MISSION starts.
		if(MissionNum ==0 )
		{
			StartMission(CURRENT_MAX_UNLOCK_MISSION+1);
		}else{
			StartMission(MissionNum);
		}
	}

	
	void StartMission(int MissionNo)
	{
		// Numbers above 15 only show a message; mission 4 would load the scene "Mission4".
		if (MissionNo > 15) {
			UTB_DialogController dialog_controller =  FindObjectOfType<UTB_DialogController>();
			dialog_controller.showMsg( "Coming Soon");
			return;
		}

		if (UTB_PlayerController.GetUserWHTanksList () == null || UTB_PlayerController.GetUserWHTanksList ().Count == 0) {
			UTB_PlayerController.getHud().DialogController.showMsg( "You need to buy tank to attack. Go to Warehouse to buy tanks.");
			return;
		}
		UTB_GAController.DesignEvent("MainMenu:Missions:Start:Mission"+MissionNo);
		// The scene opens right after ForceSync is called, and Callback ignores the result.
		EnergyManager.DeductEnergy(UTB_PlayerController.getPlayerInfo().mission_required_energy);
		UTB_SyncManager.SetEnergyDeltaInSync (null,-UTB_PlayerController.getPlayerInfo().mission_required_energy);
		UTB_PlayerController.getGameState().ForceSync(Callback);
		UTB_SceneManager.OpenScene("Mission"+MissionNo);
	}
	
	void Callback(bool success, string message)
	{

	}

	#endregion

	void Update () {
	
	}
}
