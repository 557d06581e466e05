using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene switching goes through the loading scene first, then on to the target.
/// </summary>
public static class Loader
{
	// All Scenes can be added here and switched to using a script.
	public enum Scene
	{
		WelcomePage,
		LootablesPage,
		AllItemsPage,
		LoadingScreen,
	}

	private static Scene targetScene;

	public static void Load(Scene targetScene)
	{
		// The target is kept in a static field because it must outlive the scene change.
		Loader.targetScene = targetScene;

		SceneManager.LoadScene(Scene.LoadingScreen.ToString());
		Debug.Log("Here");
	}

	public static void LoaderCallback()
	{
		// Triggered after the first Update() possible to run something after the scene is loaded.
		Debug.Log("Here2");

		SceneManager.LoadScene(targetScene.ToString());

		Debug.Log("Here3");
	}
}
