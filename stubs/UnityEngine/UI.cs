// Stand-in for the Unity engine's UI and scene manager: the members the game's scripts use.
using System.Linq;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	/// <summary>Scenes are not written: loading one destroys the objects not kept by DontDestroyOnLoad,
	/// and the host builds the next scene's objects.</summary>
	public static class SceneManager
	{
		internal static string current = "";

		public static Scene GetActiveScene() { return new Scene { name = current }; }

		public static void LoadScene(string name)
		{
			foreach (GameObject g in GameObject.All.Where(g => !g.kept).ToList())
				g.Remove();
			current = name;
		}
	}
}
