/*
 * Counts seconds down by deltaTime each Update, clamped at zero; UTB_ItemController starts it and
 * treats any positive value as under timer.
 */
using System;
using UnityEngine;

public class UTB_WareHouseShowTimer : MonoBehaviour
{
	double remainingTime;

	public void StartTimer(double seconds)
	{
		remainingTime = seconds;
	}

	/// <summary>
	/// The seconds left.
	/// </summary>
	public double GetCurrentTimerValue()
	{
		return remainingTime;
	}

	void Update()
	{
		remainingTime = Math.Max(0, remainingTime - Time.deltaTime);
	}
}
