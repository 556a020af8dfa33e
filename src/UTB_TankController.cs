using UnityEngine;

public class UTB_TankController : MonoBehaviour
{
	public bool IsMissionTank;
	public UTB_ItemInfoBO ItemInfo;
	public UTB_OpponentItemInfoBO OpponentItemInfo;

	public void OnItemPlaced(UTB_OpponentItemInfoBO item)
	{
		OpponentItemInfo = item;
	}

	public void SetItemInfo(UTB_ItemInfoBO item)
	{
		ItemInfo = item;
	}

	/// <summary>
	/// Disables the controller for the given seconds, then enables it again.
	/// </summary>
	public void FreezingUnFreezing(float seconds)
	{
		enabled = false;
		Invoke("UnFreeze", seconds);
	}

	void UnFreeze()
	{
		enabled = true;
	}
}
