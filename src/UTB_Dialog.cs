/*
 * Opening and closing toggle the whole GameObject, so closing also stops its coroutines.
 */
using UnityEngine;

public class UTB_Dialog : MonoBehaviour
{
	public void OpenDialog()
	{
		gameObject.SetActive(true);
	}

	public void CloseDialog()
	{
		gameObject.SetActive(false);
	}
}
