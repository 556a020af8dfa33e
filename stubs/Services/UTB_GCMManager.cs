// Stand-in for the push-message and location services: there are none here, so starting them is only logged.
using UnityEngine;

public class UTB_GCMManager
{
	public static void InitGCMandGPS()
	{
		Debug.Log("Push messages and location started");
	}
}
