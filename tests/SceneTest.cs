using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine stand-in's scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with the game server stand-in of this process as the server.
/// </summary>
public abstract class SceneTest
{
	protected static readonly GameServer Server = new GameServer();
	static readonly string ServerUrl = Server.Start();

	protected SceneTest()
	{
		EngineHost.Reset();
		UTB_ServerConstants.SERVER_URL = ServerUrl;
	}

	/// <summary>
	/// Presses the Google login of a login scene as the example builds it, for the device account, and runs a second of frames.
	/// </summary>
	protected static UTB_LoginManager LogIn(string account)
	{
		UTB_GPGSManager.DeviceAccount = account;
		GameObject scene = new GameObject("Login");
		UTB_LoginManager login = scene.AddComponent<UTB_LoginManager>();
		login.version = scene.AddComponent<Text>();
		GameObject dialog = new GameObject("ForceUpdate");
		dialog.SetActive(false);
		login.forceupdate = dialog.AddComponent<UTB_ForceUpdateDialog>();
		login.forceupdate.message = dialog.AddComponent<Text>();
		login.LoginWithGPlus();
		EngineHost.Run(1);
		return login;
	}
}
