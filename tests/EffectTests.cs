/*
 * Builds objects carrying the effect and trigger scripts, then advances time with EngineHost
 * frames and checks renderer, arrow and controller states at each step. The trigger tests call
 * OnTriggerEnter and OnTriggerExit through SendMessage, with colliders from Tank whose tag decides
 * whether a script reacts.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void BlinkScriptLowersTheDiscAndBlinksWhileActive()
	{
		GameObject disc = new GameObject("Disc");
		// The disc is activated only after BlinkScript has its BlinkTime, so the script is
		// configured before it runs.
		disc.SetActive(false);
		disc.transform.position = new Vector3(1, 2, 3);
		Renderer renderer = disc.AddComponent<Renderer>();
		disc.AddComponent<BlinkScript>().BlinkTime = 0.5f;
		disc.SetActive(true);

		// At 0.25 s the disc has dropped to WarningDiscHeight, keeping x 1 and z 3, and is still
		// shown; at 0.5 s, one BlinkTime, it is hidden; two more 0.25 s frames bring 1.0 s and it
		// is shown again.
		EngineHost.Frame(0.25f);
		Assert.Equal(new Vector3(1, BlinkScript.WarningDiscHeight, 3), disc.transform.position);
		Assert.True(renderer.enabled);
		EngineHost.Frame(0.25f);
		Assert.False(renderer.enabled);
		EngineHost.Run(0.5f, 0.25f);
		Assert.True(renderer.enabled);

		// Two seconds while inactive leave the renderer on, and reactivating restarts the cycle:
		// shown after 0.25 s, hidden after 0.5 s.
		disc.SetActive(false);
		EngineHost.Run(2, 0.25f);
		Assert.True(renderer.enabled);
		disc.SetActive(true);
		EngineHost.Frame(0.25f);
		Assert.True(renderer.enabled);
		EngineHost.Frame(0.25f);
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void Tank3DAnimatorShowsOneMoreArrowEachStepThenHidesTheRow()
	{
		GameObject tank = new GameObject("Tank");
		tank.SetActive(false);
		Transform[] arrows = new Transform[3];
		for (int i = 0; i < arrows.Length; i++)
		{
			arrows[i] = new GameObject("Arrow" + i).transform;
			arrows[i].SetParent(tank.transform);
		}
		Tank3DAnimator animator = tank.AddComponent<Tank3DAnimator>();
		animator.Arrows = arrows;
		animator.ArrowsPerSecond = 4;
		tank.SetActive(true);

		// At 4 arrows per second each 0.25 s frame adds one arrow; with three arrows the third
		// frame hides the whole row instead of showing the last one.
		Assert.All(arrows, a => Assert.False(a.gameObject.activeSelf));
		EngineHost.Frame(0.25f);
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(arrows, a => a.gameObject.activeSelf));
		EngineHost.Frame(0.25f);
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(arrows, a => a.gameObject.activeSelf));
		EngineHost.Frame(0.25f);
		Assert.All(arrows, a => Assert.False(a.gameObject.activeSelf));

		// Disabling the animator leaves every arrow active.
		animator.enabled = false;
		Assert.All(arrows, a => Assert.True(a.gameObject.activeSelf));
	}

	/// <summary>
	/// Returns the collider of a new object with the given tag and a UTB_TankController, so a
	/// trigger script can reach the controller from what touched it.
	/// </summary>
	static Collider Tank(string tag)
	{
		GameObject tank = new GameObject("Tank") { tag = tag };
		tank.AddComponent<UTB_TankController>();
		return tank.AddComponent<Collider>();
	}

	[Fact]
	public void Tank3DSAMControllerSwitchesItsCannonForPlayerTanksOnly()
	{
		GameObject sam = new GameObject("SAM");
		sam.AddComponent<Tank3DSAMController>();
		GameObject launcher = new GameObject("Launcher");
		launcher.transform.SetParent(sam.transform);
		Tank3DSAMCannon cannon = launcher.AddComponent<Tank3DSAMCannon>();
		cannon.enabled = false;

		// Only player tanks count: an enemy entering or leaving never changes the cannon, which is
		// on between the player tank's enter and exit.
		sam.SendMessage("OnTriggerEnter", Tank("EnemyTank"));
		Assert.False(cannon.enabled);
		sam.SendMessage("OnTriggerEnter", Tank("PlayerTank"));
		Assert.True(cannon.enabled);
		sam.SendMessage("OnTriggerExit", Tank("EnemyTank"));
		Assert.True(cannon.enabled);
		sam.SendMessage("OnTriggerExit", Tank("PlayerTank"));
		Assert.False(cannon.enabled);
	}

	[Fact]
	public void StunGunFreezesAPlayerTankForItsFreezTime()
	{
		GameObject gun = new GameObject("StunGun");
		gun.AddComponent<StunGunFreezScript>().freezTime = 2;
		Collider player = Tank("PlayerTank"), enemy = Tank("EnemyTank");

		// Only the player tank's controller is turned off; it is still off at 1.9 s and back on by
		// 2.1 s, either side of freezTime 2.
		gun.SendMessage("OnTriggerEnter", enemy);
		gun.SendMessage("OnTriggerEnter", player);
		Assert.True(enemy.GetComponent<UTB_TankController>().enabled);
		Assert.False(player.GetComponent<UTB_TankController>().enabled);
		EngineHost.Run(1.9f);
		Assert.False(player.GetComponent<UTB_TankController>().enabled);
		EngineHost.Run(0.2f);
		Assert.True(player.GetComponent<UTB_TankController>().enabled);
	}
}
