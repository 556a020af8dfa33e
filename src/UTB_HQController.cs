/*
 * Component on the headquarters object that stores the HQ data handed to OnHQPlaced.
 */
using UnityEngine;

public class UTB_HQController : MonoBehaviour
{
	public UTB_HQInfoBO HQInfo;

	public void OnHQPlaced(UTB_HQInfoBO info)
	{
		HQInfo = info;
	}
}
