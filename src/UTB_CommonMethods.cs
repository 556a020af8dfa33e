using System;
using UnityEngine;

public class UTB_CommonMethods
{
	/// <summary>
	/// One gem for each started minute of the time left: 61 s cost 2.
	/// </summary>
	public static int GetRushCostFromTime(double seconds)
	{
		return (int)Math.Ceiling(seconds / 60);
	}

	public static void PrintError(string message)
	{
		Debug.LogError(message);
	}
}
