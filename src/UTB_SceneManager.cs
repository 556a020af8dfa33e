/*
 * Opens a scene by name, replacing the current one as LoadScene does.
 */
using UnityEngine.SceneManagement;

public class UTB_SceneManager
{
	public static void OpenScene(string name)
	{
		SceneManager.LoadScene(name);
	}
}
