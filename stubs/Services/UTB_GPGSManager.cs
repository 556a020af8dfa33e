// Stand-in for the Google Play Games sign-in: there is no such service here. It signs in the
// device account that the host sets, and fails when there is none.
using System;

public class UTB_GPGSManager
{
	/// <summary>
	/// The device's account (an e-mail), set by the host; null when the device has none.
	/// </summary>
	public static string DeviceAccount;
	static bool signedIn;

	public static string PlayerName
	{
		get { return signedIn ? DeviceAccount.Split('@')[0] : string.Empty; }
	}

	public static string PlayerEmail
	{
		get { return GetEmail(); }
	}

	public static void SignIn(Action<bool> callback)
	{
		signedIn = !string.IsNullOrEmpty(DeviceAccount);
		callback(signedIn);
	}

	public static string GetEmail()
	{
		return signedIn ? DeviceAccount : string.Empty;
	}

	public static void signOut()
	{
		signedIn = false;
	}
}
