// Stand-in only, not a Unity API: the player loop that the host (the example or a test) drives.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static int frame;

		/// <summary>One frame of dt seconds: Start before a behaviour's first Update, Update, then due Invoke calls and coroutines.</summary>
		public static void Frame(float dt)
		{
			frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (MonoBehaviour b in Live())
				if (b && b.enabled && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in Live())
				if (b && b.enabled)
					b.Send("Update");
			foreach (MonoBehaviour b in Live())
				if (b)
					b.Tick();
		}

		/// <summary>Frames of dt seconds over the span.</summary>
		public static void Run(float seconds, float dt = 0.1f)
		{
			for (int i = (int)Math.Round(seconds / dt); i > 0; i--)
				Frame(dt);
		}

		/// <summary>An empty scene, kept objects too, with no assets, preferences or time passed.</summary>
		public static void Reset()
		{
			foreach (GameObject g in GameObject.All.ToList())
				g.Remove();
			Resources.assets.Clear();
			PlayerPrefs.values.Clear();
			SceneManager.current = "";
			Time.time = 0;
			frame = 0;
		}

		static List<MonoBehaviour> Live()
		{
			return GameObject.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
	}
}
