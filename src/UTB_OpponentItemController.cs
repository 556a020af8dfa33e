/*
 * Keeps the opponent unit data given to OnItemPlaced, with no timer, unlike UTB_ItemController.
 */
using UnityEngine;

public class UTB_OpponentItemController : MonoBehaviour
{
	public UTB_OpponentItemInfoBO ItemInfo;

	public void OnItemPlaced(UTB_OpponentItemInfoBO item)
	{
		ItemInfo = item;
	}
}
