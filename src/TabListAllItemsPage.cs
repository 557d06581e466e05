/*
 * Wires the All items page's tab buttons so that they load the Welcome and Lootables scenes
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class TabListAllItemsPage : MonoBehaviour
{
	[SerializeField] private Button welcomeTabButton;
	[SerializeField] private Button lootablesTabButton;
	[SerializeField] private Button allItemsTabButton;

	private void Awake()
	{
		welcomeTabButton.onClick.AddListener(() =>
		{
			Debug.Log("WelcomeTab onClick");
			// The cast gives the enum's position, which is used as the build index, so the scene
			// order in the build must match the enum order.
			SceneManager.LoadScene((int)Loader.Scene.WelcomePage);
		});

		lootablesTabButton.onClick.AddListener(() =>
		{
			Debug.Log("lootablesTab onClick");
			SceneManager.LoadScene((int)Loader.Scene.LootablesPage);
		});
	}
}
