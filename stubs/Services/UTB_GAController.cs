// Stand-in for the analytics service: there is none here, so each design event is only logged.
using UnityEngine;

public class UTB_GAController
{
	public static void DesignEvent(string name)
	{
		Debug.Log("Design event: " + name);
	}
}
