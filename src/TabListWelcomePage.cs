/*
 * Wires the Welcome page's tab buttons so that they load the Lootables and All items scenes by
 * build index.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class TabListWelcomePage : MonoBehaviour
{
	[SerializeField] private Button welcomeTabButton;
	[SerializeField] private Button lootablesTabButton;
	[SerializeField] private Button allItemsTabButton;

	private void Awake()
	{

		lootablesTabButton.onClick.AddListener(() =>
		{
			Debug.Log("WelcomeTab onClick");
			// Loads directly by index and does not go through Loader's loading screen.
			SceneManager.LoadScene((int)Loader.Scene.LootablesPage);
		});

		allItemsTabButton.onClick.AddListener(() =>
		{
			Debug.Log("lootablesTab onClick");
			SceneManager.LoadScene((int)Loader.Scene.AllItemsPage);
		});
	}
}
