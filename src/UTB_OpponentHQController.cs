/*
 * Stores the opponent HQ data handed to OnHQPlaced on the opponent's headquarters.
 */
using UnityEngine;

public class UTB_OpponentHQController : MonoBehaviour
{
	public UTB_OpponentHQInfoBO HQInfo;

	public void OnHQPlaced(UTB_OpponentHQInfoBO info)
	{
		HQInfo = info;
	}
}
