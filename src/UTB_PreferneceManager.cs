/*
 * Saves the e-mail under one PlayerPrefs key; with none saved it reads as empty.
 */
using UnityEngine;

public class UTB_PreferneceManager
{
	const string EMAIL_KEY = "email";

	public static string GetEmailFromPref()
	{
		return PlayerPrefs.GetString(EMAIL_KEY);
	}

	public static void SetEmailToPref(string email)
	{
		PlayerPrefs.SetString(EMAIL_KEY, email);
	}
}
