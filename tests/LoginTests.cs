/*
 * Drives UTB_LoginManager through SceneTest.LogIn and direct calls, reading the active scene's
 * name and the server's players to see where each login path ends. Scene is "" while no scene has
 * been loaded since the reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoginTests : SceneTest
{
	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	[Fact]
	public void StartShowsTheVersionAndKeepsTheLoginAcrossScenes()
	{
		UTB_LoginManager login = new GameObject("Login").AddComponent<UTB_LoginManager>();
		login.version = login.gameObject.AddComponent<UnityEngine.UI.Text>();
		login.Version = "1.4";
		GameObject other = new GameObject("Other");
		EngineHost.Frame(0.1f);
		// One frame is enough for the version text to read "Version: " followed by Version.
		Assert.Equal("Version: 1.4", login.version.text);

		SceneManager.LoadScene("Menu");
		// Unity's object truth test: after LoadScene the login object is still there and the other
		// one is destroyed.
		Assert.True(login);
		Assert.False(other);
	}

	[Fact]
	public void GoogleLoginOpensUserBaseWithThePlayerAndHoldsThePopupFlagFiveSeconds()
	{
		UTB_PlayerController.PlayerInfo = null;
		LogIn("google@test");
		Assert.Equal("UserBase", Scene);
		Assert.Equal(Server.Players["google@test"].id, UTB_PlayerController.getPlayerInfo().id);
		Assert.Single(UTB_PlayerController.GetUserWHTanksList());
		// LogIn already ran one second, so the popup flag is still set at 4.9 s and cleared by 5.1
		// s.
		EngineHost.Run(3.9f);
		Assert.True(UTB_LoginManager.IsGooglePopupInFront);
		EngineHost.Run(0.2f);
		Assert.False(UTB_LoginManager.IsGooglePopupInFront);
	}

	[Fact]
	public void FailedSignInStaysWithoutServerLogin()
	{
		int players = Server.Players.Count;
		// A null device account is a failed sign-in: no scene loads and no player is added on the
		// server.
		LogIn(null);
		EngineHost.Run(4.1f);
		Assert.Equal("", Scene);
		Assert.Equal(players, Server.Players.Count);
		Assert.False(UTB_LoginManager.IsGooglePopupInFront);
	}

	[Fact]
	public void ForceUpdateOpensTheDialogWithTheServersMessage()
	{
		// A server started with 6 makes the login open the force-update dialog with its message
		// instead of loading a scene.
		UTB_ServerConstants.SERVER_URL = new GameServer(6).Start();
		UTB_ForceUpdateDialog dialog = LogIn("old@test").forceupdate;
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal("Please update the game to build 6 or later.", dialog.message.text);
		Assert.Equal("", Scene);
	}

	[Fact]
	public void SavedEmailIsSentElseTheCurrentOneIsSavedWhenItHoldsAnAt()
	{
		// A saved email is sent instead of the device account; with none saved, an account holding
		// an @ is saved; a null account sends "" and saves nothing new.
		UTB_PreferneceManager.SetEmailToPref("saved@test");
		LogIn("device@test");
		Assert.True(Server.Players.ContainsKey("saved@test"));
		Assert.False(Server.Players.ContainsKey("device@test"));

		EngineHost.Reset();
		LogIn("current@test");
		Assert.Equal("current@test", UTB_PreferneceManager.GetEmailFromPref());

		EngineHost.Reset();
		LogIn(null).Login();
		EngineHost.Frame(0.1f);
		Assert.True(Server.Players.ContainsKey(""));
		Assert.Equal("", UTB_PreferneceManager.GetEmailFromPref());
	}

	[Fact]
	public void LoginLocalOpensMenuAndLogoutSignsOut()
	{
		UTB_LoginManager login = LogIn("local@test");
		Assert.Equal("local@test", UTB_GPGSManager.GetEmail());
		login.LogoutFromGPlus();
		Assert.Equal("", UTB_GPGSManager.GetEmail());
		login.LoginLocal();
		Assert.Equal("Menu", Scene);
	}
}
