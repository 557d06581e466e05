/*
 * Wires the Lootables page's tab buttons so that they load the Welcome and All items scenes by
 * build index.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class TabListLootablesPage : MonoBehaviour
{
	[SerializeField] private Button welcomeTabButton;
	[SerializeField] private Button lootablesTabButton;
	[SerializeField] private Button allItemsTabButton;

	private void Awake()
	{
		Debug.Log("Lootables page");
		welcomeTabButton.onClick.AddListener(() =>
		{
			Debug.Log("WelcomeTab onClick");
			SceneManager.LoadScene((int)Loader.Scene.WelcomePage);
		});

		allItemsTabButton.onClick.AddListener(() =>
		{
			Debug.Log("allItemsTab onClick");
			// AllItemsPage is the third enum member, so this loads build index 2.
			SceneManager.LoadScene((int)Loader.Scene.AllItemsPage);
		});
	}
}
