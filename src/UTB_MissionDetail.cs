using UnityEngine;

/// <summary>
/// One mission button of the mission dialog.
/// </summary>
public class UTB_MissionDetail : MonoBehaviour
{
	public GameObject LockIcon;
	public GameObject Highlight;

	public void UpdateLevelState(bool isLocked, int currentMaxMission)
	{
		LockIcon.SetActive(isLocked);
	}

	public void UpdateAnim(bool on)
	{
		Highlight.SetActive(on);
	}
}
