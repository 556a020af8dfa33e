/*
 * Signs the player in through Google Play Games, waits for an email address, then logs in to the
 * server and opens the base scene on success. LoginWithGPlus starts the sign-in; on success,
 * GetEmailFromGoogle polls for an address and calls Login. Login builds its request in
 * getLoginReguest and acts on the returned status code. The static IsGooglePopupInFront flag is
 * raised for the sign-in popup and cleared five seconds after the result, or at once if the
 * sign-in call throws.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class UTB_LoginManager : MonoBehaviour 
{
	#region Auth Variables
	public static bool IsGooglePopupInFront = false;
	private UTB_LoginReqBO REQUEST;
	private string name = "User";
	private string email = string.Empty;
	private string password = string.Empty;
	private int gender = 1;
	private string social_id = "1";
	private string access_token = "2";
	private string device_token = "1234";
	private string device_token_ios = "1234";
	private string unique_id = "00000000000";
	private string device_model = "LG_G3";
	private string os_version = "4.4";
	private double longitude = 0;
	private double latitude = 0;
	public UTB_ForceUpdateDialog forceupdate;
	public Text version;
	public string Version = "";
	#endregion
	void Start()
	{
		// Keeps this object through scene loads, so work started on it, such as the delayed
		// Invoke, is not cut off when Login opens another scene.
		DontDestroyOnLoad (gameObject);
		version.text = "Version: "+Version;
	}

	#region G+ Auth
	public void LoginWithGPlus()
	{
		try
		{
			UTB_GAController.DesignEvent("GameLaunch:Splash:LoginGPlus");
			IsGooglePopupInFront = true;
			UTB_GPGSManager.SignIn((bool status)=> 
				{
					// Both outcomes clear the popup flag through Invoke by method name after 5
					// seconds, so renaming StatusUpdatedForPopup would stop the flag from
					// clearing.
					if(status)
					{
						Invoke("StatusUpdatedForPopup",5);
						StartCoroutine(GetEmailFromGoogle());
						UTB_GAController.DesignEvent("GameLaunch:Splash:LoginGPlus:Success");
					}
					else
					{
						Invoke("StatusUpdatedForPopup",5);
						UTB_GAController.DesignEvent("GameLaunch:Splash:LoginGPlus:Failure");
						
					}
				});
		}
		catch(Exception)
		{
			IsGooglePopupInFront = false;
		}
	}

	void StatusUpdatedForPopup()
	{
		IsGooglePopupInFront = false;
	}

	IEnumerator GetEmailFromGoogle() 
	{
		name = UTB_GPGSManager.PlayerName ;
		email = UTB_GPGSManager.PlayerEmail;
		
		while(true)
		{
			// Checks every half second; only a non-empty result containing "@" ends the loop, and
			// Login is then called once.
			yield return new WaitForSeconds(0.5f);
			email = UTB_GPGSManager.GetEmail();
			if (!email.Equals(string.Empty) && email.Contains("@"))
			{
				Login();
				break;
			}
		}
	}
	
	public void LogoutFromGPlus()
	{
		UTB_GPGSManager.signOut();
	}
	#endregion

	#region Login
	public void Login()
	{
		UTB_GAController.DesignEvent("GameLaunch:Splash:Login");
		REQUEST = getLoginReguest();
		UTB_ServerCallsController.Login(this, REQUEST, (code, message) => 
		{
			// Only SUCCESS moves on: it calls UTB_GCMManager.InitGCMandGPS and opens "UserBase".
			// FORCE_UPDATE also shows the update dialog with the server's message, and the other
			// codes only record a failure event.
			switch (code)
			{
			case UTB_ServerConstants.ResponceStatusCodes.SUCCESS:
				UTB_GCMManager.InitGCMandGPS();
				UTB_SceneManager.OpenScene("UserBase");
				UTB_GAController.DesignEvent("GameLaunch:Splash:Login:Success");
				break;
			case UTB_ServerConstants.ResponceStatusCodes.PLAYER_DOSENT_EXIST:
				UTB_GAController.DesignEvent("GameLaunch:Splash:Login:Failure");
				break;
			case UTB_ServerConstants.ResponceStatusCodes.PLAYER_BLOCKED:
				UTB_GAController.DesignEvent("GameLaunch:Splash:Login:Failure");
				break;
			case UTB_ServerConstants.ResponceStatusCodes.NO_RESPONSE:
				UTB_GAController.DesignEvent("GameLaunch:Splash:Login:Failure");
				break;
			case UTB_ServerConstants.ResponceStatusCodes.FAILURE:
				UTB_GAController.DesignEvent("GameLaunch:Splash:Login:Failure");
				break;
			case UTB_ServerConstants.ResponceStatusCodes.FORCE_UPDATE:
				UTB_GAController.DesignEvent("GameLaunch:Splash:Login:Failure");
                forceupdate.OpenDialog(message);
				break;
			case UTB_ServerConstants.ResponceStatusCodes.OPTIONAL_UPDATE:
				UTB_GAController.DesignEvent("GameLaunch:Splash:Login:Failure");
				break;
			}
			
		});
	}

	public void LoginLocal()
	{
		UTB_SceneManager.OpenScene("Menu");
	}
	
	UTB_LoginReqBO getLoginReguest()
	{
		UTB_LoginReqBO request = new UTB_LoginReqBO();
		request.social_type = 1;
		request.social_id = social_id;
		request.social_access_token = access_token;
		request.device_token_and = device_token;
		request.device_token_ios = device_token_ios;
		request.unique_identifier = SystemInfo.deviceUniqueIdentifier+"";
		request.plateform_type = 1;
		request.device_model = SystemInfo.deviceModel;
		request.os_version = SystemInfo.operatingSystem;
		request.build_number = 5;
		// A name still containing "User" gets a random suffix. The int overload of Random.Range
		// excludes its upper bound, so "User" becomes, say, "User482913", with a suffix from
		// 100000 to 999998.
		if( name.Contains("User"))
		{
			request.name = name + string.Empty + UnityEngine.Random.Range(100000,999999) + string.Empty;
		}
		else
		{
			request.name = name;
		}
		request.gender = gender;
		request.image_url = "sample image url";
		string email_pref_value = UTB_PreferneceManager.GetEmailFromPref();
		// A non-blank email saved in preferences wins; otherwise the Google email is sent as is,
		// and it is saved only if it contains "@".
		if(email_pref_value !=null && email_pref_value.Trim() != string.Empty && email_pref_value.Length > 0)
		{
			request.email = email_pref_value;
		}
		else
		{
			if(email !=null && email.Trim() != string.Empty && email.Contains("@"))
			{
				UTB_PreferneceManager.SetEmailToPref(email);
			}
			request.email = email;
		}
		request.password = password;
		request.longitude = longitude;
		request.latitude = latitude;
		return request;	
	}
	#endregion

	#region Device Methods
	string getAndroidID()
	{
		string uniqueId = string.Empty;
		try
		{
			// Reads the Settings.Secure "android_id" value through the current Unity activity's
			// content resolver; any exception is logged and the empty string is returned.
			AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");            
			AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");                    
			AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");            
			uniqueId = secure.CallStatic<string>("getString", contentResolver, "android_id");

		}
		catch (Exception e)
		{
			UTB_CommonMethods.PrintError(e.Message);
		}
		return uniqueId;
	}
	
	string getUniqueID()
	{
		string uniqueId = SystemInfo.deviceUniqueIdentifier;
		return uniqueId;
	}
	#endregion
}
