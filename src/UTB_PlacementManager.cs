/*
 * Spawns bases, items and tanks from prefabs under Resources. The two base loaders are coroutines:
 * each gives the HQ a default position when none is set, spawns the HQ, then spawns each unit
 * under the scene object named "Units" and hands it its record. The placement methods spawn an
 * item together with a "placeYesOrNo" controls prefab and link the two. GetInstance finds the
 * single instance lazily.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UTB_PlacementManager : MonoBehaviour 
{
	UTB_HQInfoBO HQInfo;
	List<UTB_ItemInfoBO > unitInfo;
	UTB_GameData StoreData;
	List<UTB_ItemCategoryBO> Storeitems;
	public static UTB_PlacementManager INSTANCE;
    /// <summary>
    /// Spawn position of the placement controls, used only in tutorial step 3.
    /// </summary>
    public float x = -4.5f;
    public float y = 5.5f;
    public float z = -25f;
    string PATH  = "ItemsFinal/";
	string BATTLE_TANKS_PATH = "BattleTanks/";

	public static UTB_PlacementManager GetInstance()
	{
		// Unity's bool test is also false for a destroyed object, so a destroyed instance is
		// looked up again.
		if( ! INSTANCE ) 
		{
			INSTANCE =  FindObjectOfType<UTB_PlacementManager>();
		}
		return INSTANCE;
	}
	
	#region DISPLAY
	public void LoadAndDisplayPlayerBase(UTB_HQInfoBO info)
	{
		StartCoroutine(PlaceBaseCR(info));
	}

	public void LoadAndDisplayTargetPlayerBase(UTB_OpponentHQInfoBO info)
	{
		StartCoroutine(PlaceBaseCR(info));
	}

	#endregion


	#region private methods
	// Use this for initialization
	void Start () 
	{
		
	}

	IEnumerator PlaceBaseCR(UTB_HQInfoBO hqinfo)
	{
		hqinfo = SetHQCoordinateForDefault (hqinfo); 
		// Suspends once, so nothing spawns during the LoadAndDisplay call itself.
		yield return new WaitForSeconds(0);
		GameObject go1,go2;
		GameObject hqprefab;
		hqprefab = (GameObject)Resources.Load(PATH + hqinfo.prefeb_id , typeof (GameObject));
		go2 = Instantiate(hqprefab,new Vector3(hqinfo.coordinate_x, 0, hqinfo.coordinate_z),Quaternion.identity) as GameObject  ;
		go2.GetComponent<UTB_HQController>().OnHQPlaced( hqinfo );

		// Items with is_on_map 0 are skipped; each placed item of type 1 adds one to the
		// tanks-on-map count, which nothing here resets.
		foreach (UTB_ItemInfoBO item in hqinfo.user_items) {
			if (item.is_on_map == 0) {
				continue;
			}

			if (item.item_type == 1) {
				UTB_InventoryManager.SetCurrentTanksOnMapCount (UTB_InventoryManager.GetCurrentTanksOnMapCount() + 1);
			}

			GameObject itemGO;
			itemGO =  (GameObject)Resources.Load(PATH + item.prefeb_id , typeof (GameObject));
			go1 = Instantiate(itemGO,new Vector3(item.coordinate_x, 0, item.coordinate_z),Quaternion.identity) as GameObject  ;
			GameObject gotouch = GameObject.Find ("Units");
			// With worldPositionStays false, the spawn position becomes local to "Units", so item
			// coordinates are relative to that object; y is always 0.
			go1.transform.SetParent (gotouch.transform, false);
			go1.GetComponent<UTB_ItemController>().OnItemPlaced( item );
		}		
	}


	UTB_HQInfoBO SetHQCoordinateForDefault(UTB_HQInfoBO hqinfo)
	{
		// The HQ moves to (-16, 12) only when both x and z are 0; an HQ at x 0 and z 5 keeps its
		// position.
		if (hqinfo.coordinate_x == 0 && hqinfo.coordinate_z == 0) {
			hqinfo.coordinate_x = -16;
			hqinfo.coordinate_z = 12;
		}
		return hqinfo;
	}


	UTB_OpponentHQInfoBO SetHQCoordinateForDefault(UTB_OpponentHQInfoBO hqinfo)
	{
		if (hqinfo.coordinate_x == 0 && hqinfo.coordinate_z == 0) {
			hqinfo.coordinate_x = -16;
			hqinfo.coordinate_z = 12;
		}
		return hqinfo;
	}

	IEnumerator PlaceBaseCR(UTB_OpponentHQInfoBO hqinfo)
	{
		hqinfo = SetHQCoordinateForDefault (hqinfo); 
		yield return new WaitForSeconds(0);
		GameObject go1,go2;
		GameObject hqprefab;
		hqprefab = (GameObject)Resources.Load(PATH + hqinfo.prefeb_id , typeof (GameObject));
		go2 = Instantiate(hqprefab,new Vector3(hqinfo.coordinate_x,0,hqinfo.coordinate_z),Quaternion.identity) as GameObject  ;
		go2.GetComponent<UTB_OpponentHQController>().enabled = true;
		go2.GetComponent<UTB_OpponentHQController>().OnHQPlaced( hqinfo );

		// Every opponent unit is placed, with no is_on_map filter and no tank counting. Type 1
		// units come from the battle tank folder and use UTB_TankController; the rest use
		// UTB_OpponentItemController. Each controller is enabled before OnItemPlaced.
		foreach(UTB_OpponentItemInfoBO item in hqinfo.units_on_map)
		{
			if( item.item_type  ==  1)
			{
				GameObject itemGO;
				itemGO =  (GameObject)Resources.Load(BATTLE_TANKS_PATH + item.prefeb_id , typeof (GameObject));
				go1 = Instantiate(itemGO,new Vector3(item.coordinate_x, 0, item.coordinate_z),Quaternion.identity) as GameObject  ;
				GameObject gotouch = GameObject.Find("Units");
				go1.transform.SetParent(gotouch.transform ,false);
				go1.GetComponent<UTB_TankController>().enabled = true;
				go1.GetComponent<UTB_TankController>().OnItemPlaced(item );
			}
			else
			{
				GameObject itemGO;
				itemGO =  (GameObject)Resources.Load(PATH + item.prefeb_id , typeof (GameObject));
				go1 = Instantiate(itemGO,new Vector3(item.coordinate_x,0,item.coordinate_z),Quaternion.identity) as GameObject  ;
				GameObject gotouch = GameObject.Find("Units");
				go1.transform.SetParent(gotouch.transform ,false);
				go1.GetComponent<UTB_OpponentItemController>().enabled = true;
                go1.GetComponent<UTB_OpponentItemController>().OnItemPlaced(item );
			}
		}		
	}

	#endregion

	#region placement methods
	public void  PlaceStoreItem(UTB_ItemInfoStoreBO iteminfo)
	{
		GameObject go1,go2;
		
		go1 = Instantiate((GameObject)Resources.Load(PATH + iteminfo.prefeb_id , typeof (GameObject)),new Vector3(0,0,0),Quaternion.identity) as GameObject  ;
        
        go2 = (GameObject)Resources.Load("placeYesOrNo", typeof(GameObject));
        GameObject go3 = Instantiate(go2, go2.transform.position, go2.transform.rotation) as GameObject;
        // Kept in local space, so the controls prefab's own position acts as an offset from the
        // item at the origin.
        go3.transform.SetParent(go1.transform, false);
		go3.GetComponent<UTB_PlacementControls>().setControler(iteminfo);
		go1.GetComponent<UTB_ItemController>().setControlsScript(go3.GetComponent<UTB_PlacementControls>() , false);
        go1.GetComponent<UTB_ItemController>().isClientSideUnit = true;
    }

	public void  PlaceInventoryItem(UTB_ItemInfoBO iteminfo)
	{
		GameObject go1,go2,go3;
		// Tutorial step 3 spawns the item at (-10, 0, -10) and the controls at (x, y, z);
		// otherwise the item goes to the origin.
		if (UTB_Constants.Tutorial_Num == 3) {
			go1 = Instantiate((GameObject)Resources.Load(PATH + iteminfo.prefeb_id , typeof (GameObject)),new Vector3(-10f,0,-10f),Quaternion.identity) as GameObject  ;	
			go2 = (GameObject)Resources.Load("placeYesOrNo", typeof (GameObject));
			go3 = Instantiate(go2, new Vector3(x,y,z), go2.transform.rotation) as GameObject  ;
		}else{
			go1 = Instantiate((GameObject)Resources.Load(PATH + iteminfo.prefeb_id , typeof (GameObject)),new Vector3(0,0,0),Quaternion.identity) as GameObject  ;
			go2 = (GameObject)Resources.Load("placeYesOrNo", typeof (GameObject));
			go3 = Instantiate(go2, go2.transform.position, go2.transform.rotation) as GameObject  ;
		}
		// Unlike PlaceStoreItem, this keeps world position, so in the tutorial the controls stay
		// at (x, y, z) rather than being offset from the item.
		go3.transform.SetParent(go1.transform);
		go3.GetComponent<UTB_PlacementControls>().setControler(iteminfo);
		go1.GetComponent<UTB_ItemController>().SetItemInfo(iteminfo);
		go1.GetComponent<UTB_ItemController>().setControlsScript(go3.GetComponent<UTB_PlacementControls>(),true);
	}

	public void RePlaceInventoryItem(UTB_ItemInfoBO ToMapItem, UTB_ItemController controller)
	{
		GameObject go1;
		UTB_ItemInfoBO fromInventory = controller.GetItemInfo();
		// Spawns the new record's prefab at the full x, y, z of controller's current item, then
		// passes both records to FromInventoryPlaced.
		go1 = Instantiate((GameObject)Resources.Load(PATH + ToMapItem.prefeb_id , typeof (GameObject)),
		                  new Vector3(fromInventory.coordinate_x, fromInventory.coordinate_y, fromInventory.coordinate_z),Quaternion.identity) as GameObject  ;
		go1.GetComponent<UTB_ItemController>().FromInventoryPlaced(ToMapItem, fromInventory);
	}

	public void InstantiatInventoryToMapItem(UTB_ItemInfoBO ToMapItem)
	{
		// The running timer is copied first so that OnItemPlaced receives it; unlike the base
		// loaders, y is taken from the record.
		ToMapItem = CheckAndStartTimer (ToMapItem);
		GameObject go1;
		go1 = Instantiate((GameObject)Resources.Load(PATH + ToMapItem.prefeb_id , typeof (GameObject)),
		                  new Vector3(ToMapItem.coordinate_x, ToMapItem.coordinate_y, ToMapItem.coordinate_z),Quaternion.identity) as GameObject;
		go1.GetComponent<UTB_ItemController>().OnItemPlaced(ToMapItem);
	}


	public UTB_ItemInfoBO CheckAndStartTimer(UTB_ItemInfoBO ToMapItem)
	{
		// Only copies a running timer value; nothing is started here. Every object tagged "units"
		// needs a UTB_ItemController on itself or on a parent.
		GameObject[] gameUnits = GameObject.FindGameObjectsWithTag("units");
		for (int i = 0; i < gameUnits.Length; i ++) {
			if(gameUnits[i].GetComponentInParent<UTB_ItemController>().GetItemInfo().item_type == 1)
			{
				Debug.Log(gameUnits [i].GetComponentInParent<UTB_ItemController>().GetItemInfo().item_sub_type.ToString());
				if(ToMapItem.item_id == gameUnits[i].GetComponentInParent<UTB_ItemController>().GetItemInfo().item_id && 
				   gameUnits[i].GetComponentInParent<UTB_ItemController>().IsItemUnderTimer){
				   // The timer value is truncated, so 12.9 becomes 12; with several matches, the
				   // last one wins.
				   ToMapItem.remaining_time =  (int)gameUnits[i].GetComponentInParent<UTB_WareHouseShowTimer>().GetCurrentTimerValue();
				}
			}
		}
		
		return ToMapItem;
	}

	public GameObject DeployPlayerBattleTank(UTB_ItemInfoBO item, Vector3 newPosition)
	{
		GameObject tankGO = Instantiate((GameObject)Resources.Load(BATTLE_TANKS_PATH + item.prefeb_id , typeof (GameObject)),
		                  newPosition,Quaternion.identity) as GameObject  ;
		tankGO.GetComponent<UTB_TankController> ().SetItemInfo (item);	
		return tankGO;
	}

	public GameObject DeployPlayerMissionTank(UTB_ItemInfoBO item, Vector3 newPosition)
	{
		GameObject tankGO = Instantiate((GameObject)Resources.Load(BATTLE_TANKS_PATH + item.prefeb_id , typeof (GameObject)),
		                                newPosition,Quaternion.identity) as GameObject  ;
		tankGO.GetComponent<UTB_TankController> ().SetItemInfo (item);	
		// Marking the tank as a mission tank is the only difference from DeployPlayerBattleTank.
		tankGO.GetComponent<UTB_TankController> ().IsMissionTank = true;
		return tankGO;
	}
	#endregion
}
