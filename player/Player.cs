// The start: it plays the Unity player's part, building the scenes and showing each screen as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Registers the scenes in the build order of Loader.Scene, with an item asset for each name.
	/// </summary>
	public static void BuildScenes(IEnumerable<string> itemNames)
	{
		List<TarkovLootableObjectSO> items = itemNames.Select(itemName => new TarkovLootableObjectSO { lootableItemName = itemName, lootableItemIcon = new Sprite { name = itemName + " icon" } }).ToList();
		Sprite[] stars = { new Sprite { name = "black star" }, new Sprite { name = "gold star" } };
		List<(string name, Action build)> scenes = SceneManager.scenesInBuildSettings;

		scenes.Clear();
		scenes.Add((nameof(Loader.Scene.WelcomePage), () => BuildPage<TabListWelcomePage>().AddComponent<SetResolution>()));
		scenes.Add((nameof(Loader.Scene.LootablesPage), () => BuildList<ScrollableListLootablesPage>(BuildPage<TabListLootablesPage>(), items, stars)));
		scenes.Add((nameof(Loader.Scene.AllItemsPage), () => BuildList<ScrollableListAllItemsPage>(BuildPage<TabListAllItemsPage>(), items, stars)));
		scenes.Add((nameof(Loader.Scene.LoadingScreen), () => new GameObject("Loader").AddComponent<LoaderCallback>()));
	}

	private static GameObject BuildPage<TTabList>() where TTabList : MonoBehaviour, new()
	{
		GameObject canvas = new GameObject("Canvas");
		GameObject tabs = AddChild(canvas, "Tabs");
		Wire(canvas.AddComponent<TTabList>(), ("welcomeTabButton", AddButton(tabs, "Welcome")), ("lootablesTabButton", AddButton(tabs, "Lootables")), ("allItemsTabButton", AddButton(tabs, "All items")));
		return canvas;
	}

	/// <summary>
	/// The page's list script, given the items, a content parent and an inactive row template in it.
	/// </summary>
	private static void BuildList<TScrollableList>(GameObject canvas, List<TarkovLootableObjectSO> items, Sprite[] stars) where TScrollableList : MonoBehaviour, new()
	{
		GameObject content = AddChild(canvas, "Content");
		GameObject row = AddChild(content, "Row");
		row.SetActive(false);

		ListItemTemplate listItemTemplate = row.AddComponent<ListItemTemplate>();
		Wire(listItemTemplate, ("listItemTemplate", row), ("listItemSprite", AddChild(row, "Icon").AddComponent<Image>()), ("listItemNameText", AddChild(row, "Name").AddComponent<TextMeshProUGUI>()),
			("subtractCountButton", AddButton(row, "-")), ("currentCountText", AddChild(row, "Count").AddComponent<TextMeshProUGUI>()), ("addCountButton", AddButton(row, "+")));
		GameObject star = AddChild(row, "Star");
		listItemTemplate.starFavoriteImageButton = star.AddComponent<Button>();
		listItemTemplate.starFavoriteImageHolder = star.AddComponent<Image>();
		listItemTemplate.starFavoriteImageBlack = stars[0];
		listItemTemplate.starFavoriteImageGold = stars[1];

		Wire(canvas.AddComponent<TScrollableList>(), ("listItemTemplate", row), ("tarkovLootableItemsList", items), ("listItemTemplateParent", content.transform));
	}

	private static GameObject AddChild(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	private static Button AddButton(GameObject parent, string label)
	{
		GameObject buttonObject = AddChild(parent, label);
		buttonObject.AddComponent<TextMeshProUGUI>().text = label;
		return buttonObject.AddComponent<Button>();
	}

	/// <summary>
	/// Sets a script's serialized fields by name, as a scene file does.
	/// </summary>
	private static void Wire(object script, params (string fieldName, object value)[] fields)
	{
		foreach ((string fieldName, object value) in fields)
		{
			script.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
		}
	}

	/// <summary>
	/// Runs frames until no load is pending, then writes the screen: a heading, and a line for each
	/// object that holds buttons, with its texts and sprites' names and the buttons numbered.
	/// </summary>
	/// <returns>The buttons in the order of their numbers.</returns>
	public static List<Button> ShowScreen(TextWriter output)
	{
		do
		{
			PlayerLoop.RunFrame();
		}
		while (SceneManager.isLoadPending);

		List<Button> buttons = new List<Button>();
		output.WriteLine($"== {SceneManager.GetActiveScene().name}, {Screen.width}x{Screen.height} {(Screen.fullScreen ? "full screen" : "windowed")} ==");

		foreach (Transform line in UnityEngine.Object.FindObjectsOfType<Button>().Select(button => button.gameObject.transform.parent).Distinct())
		{
			List<string> parts = new List<string>();
			foreach (GameObject part in line.children.Select(child => child.gameObject))
			{
				string shown = part.GetComponent<TextMeshProUGUI>()?.text ?? part.GetComponent<Image>()?.sprite?.name;
				Button button = part.GetComponent<Button>();
				if (button != null)
				{
					buttons.Add(button);
					shown = $"[{buttons.Count}] {shown}";
				}
				parts.Add(shown);
			}
			output.WriteLine(string.Join("  ", parts));
		}

		return buttons;
	}

	/// <summary>
	/// Loads the first scene; a typed number clicks that button, and an empty line or the end of input
	/// quits, saving the prefs.
	/// </summary>
	public static void Main(string[] args)
	{
		BuildScenes(args);
		SceneManager.LoadScene(0);
		string typed;

		do
		{
			List<Button> buttons = ShowScreen(Console.Out);
			Console.WriteLine("Type a button's number, or nothing to quit:");
			typed = Console.ReadLine();

			if (int.TryParse(typed, out int number) && number >= 1 && number <= buttons.Count)
			{
				buttons[number - 1].onClick.Invoke();
			}
		}
		while (!string.IsNullOrEmpty(typed));

		PlayerPrefs.Save();
	}
}
