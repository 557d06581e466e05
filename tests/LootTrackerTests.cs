// Tests of each job of src/, through the scenes the start builds, clicking the buttons the scripts wired.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scene list, scene objects and prefs are static. Each test therefore resets them in the
/// constructor, which xUnit runs anew for every test, and relies on the tests of one class running
/// one at a time.
/// </summary>
public class LootTrackerTests : IDisposable
{
	/// <summary>
	/// A new temp file is empty, so Load reads zero lines and every test starts with no counts or
	/// stars.
	/// </summary>
	private readonly string playerPrefsPath = Path.GetTempFileName();
	private List<Button> buttons;
	private string[] screenLines;

	public LootTrackerTests()
	{
		// Load replaces both the path and the values, so prefs set by an earlier test are gone and
		// Save writes only to the temp file.
		PlayerPrefs.Load(playerPrefsPath);
		Player.BuildScenes(new[] { "Salt", "Bolts", "Gas analyzer" });
	}

	public void Dispose()
	{
		File.Delete(playerPrefsPath);
	}

	/// <summary>
	/// LoadScene only marks the index pending; the frames run by ShowScreen perform the load.
	/// </summary>
	private void Open(Loader.Scene scene)
	{
		SceneManager.LoadScene((int)scene);
		Show();
	}

	private void Show()
	{
		StringWriter output = new StringWriter();
		buttons = Player.ShowScreen(output);
		screenLines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// Clicks the button with that label on the first line that holds the given text.
	/// </summary>
	private void Click(string lineText, string label)
	{
		string line = screenLines.First(screenLine => screenLine.Contains(lineText));
		// The number in "[n] label" is 1-based, so "[7] -" clicks buttons[6]. Show afterwards runs
		// frames, so a scene load started by the click finishes before the next lookup.
		buttons[int.Parse(Regex.Match(line, @"\[(\d+)\] " + Regex.Escape(label)).Groups[1].Value) - 1].onClick.Invoke();
		Show();
	}

	/// <summary>
	/// The item rows as shown, without the button numbers.
	/// </summary>
	private string[] Rows()
	{
		// Skipping the heading and the tab bar leaves only the active item rows; the inactive
		// template row is never shown.
		return screenLines.Skip(2).Select(line => Regex.Replace(line, @"\[\d+\] ", "")).ToArray();
	}

	[Fact]
	public void AllItemsPageShowsEveryItemWithItsSavedCountAndStar()
	{
		// The prefs are set before Open so the list reads them on load. A count is keyed by the
		// item name, a star by the name plus "Favorite".
		PlayerPrefs.SetInt("Bolts", 2);
		PlayerPrefs.SetInt("Gas analyzerFavorite", 1);

		Open(Loader.Scene.AllItemsPage);

		Assert.Equal(new[] { "Salt icon  Salt  -  0  +  black star", "Bolts icon  Bolts  -  2  +  black star", "Gas analyzer icon  Gas analyzer  -  0  +  gold star" }, Rows());
	}

	[Fact]
	public void CountButtonsChangeAndSaveTheCountAndMinusStopsAtZero()
	{
		Open(Loader.Scene.AllItemsPage);
		Click("Salt", "+");
		Click("Salt", "+");
		Click("Salt", "-");
		Click("Bolts", "-");

		Assert.Equal(new[] { "Salt icon  Salt  -  1  +  black star", "Bolts icon  Bolts  -  0  +  black star" }, Rows().Take(2));
		Assert.Equal(1, PlayerPrefs.GetInt("Salt"));
		PlayerPrefs.Save();
		// The test expects that a minus at zero writes no key for Bolts.
		Assert.DoesNotContain("Bolts", File.ReadAllText(playerPrefsPath));

		Open(Loader.Scene.AllItemsPage);
		Assert.Equal("Salt icon  Salt  -  1  +  black star", Rows()[0]);
	}

	[Fact]
	public void StarTurnsGoldAndBackAndIsSavedUnderTheNameWithFavorite()
	{
		Open(Loader.Scene.AllItemsPage);
		Click("Salt", "black star");
		Assert.Equal("Salt icon  Salt  -  0  +  gold star", Rows()[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("SaltFavorite"));

		Open(Loader.Scene.AllItemsPage);
		Assert.Equal("Salt icon  Salt  -  0  +  gold star", Rows()[0]);

		Click("Salt", "gold star");
		Assert.Equal("Salt icon  Salt  -  0  +  black star", Rows()[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("SaltFavorite"));
	}

	[Fact]
	public void LootablesPageListsOnlyNeededItemsStarredFirst()
	{
		PlayerPrefs.SetInt("Gas analyzer", 2);
		Open(Loader.Scene.WelcomePage);
		Click("[1] Welcome", "Lootables");
		Assert.Equal(new[] { "Gas analyzer icon  Gas analyzer  -  2  +  black star" }, Rows());

		Open(Loader.Scene.AllItemsPage);
		Click("Salt", "+");
		Click("Bolts", "+");
		Click("Bolts", "black star");
		Click("[1] Welcome", "Lootables");

		Assert.Equal(new[] { "Bolts icon  Bolts  -  1  +  gold star", "Salt icon  Salt  -  1  +  black star", "Gas analyzer icon  Gas analyzer  -  2  +  black star" }, Rows());
	}

	[Fact]
	public void EachPagesTabButtonsLoadTheSceneOfTheirBuildIndex()
	{
		(Loader.Scene page, string label, Loader.Scene loaded)[] tabs =
		{
			(Loader.Scene.WelcomePage, "Lootables", Loader.Scene.LootablesPage),
			(Loader.Scene.WelcomePage, "All items", Loader.Scene.AllItemsPage),
			(Loader.Scene.LootablesPage, "Welcome", Loader.Scene.WelcomePage),
			(Loader.Scene.LootablesPage, "All items", Loader.Scene.AllItemsPage),
			(Loader.Scene.AllItemsPage, "Welcome", Loader.Scene.WelcomePage),
			(Loader.Scene.AllItemsPage, "Lootables", Loader.Scene.LootablesPage),
		};

		foreach ((Loader.Scene page, string label, Loader.Scene loaded) in tabs)
		{
			Open(page);
			Click("[1] Welcome", label);
			Assert.Equal((int)loaded, SceneManager.GetActiveScene().buildIndex);
		}
	}

	[Fact]
	public void LoaderShowsTheLoadingScreenThenTheTargetAfterTheNextFrame()
	{
		// Each RunFrame loads at most one pending scene, so the loading screen and the target
		// appear one frame apart.
		Loader.Load(Loader.Scene.AllItemsPage);

		PlayerLoop.RunFrame();
		Assert.Equal("LoadingScreen", SceneManager.GetActiveScene().name);

		PlayerLoop.RunFrame();
		Assert.Equal("AllItemsPage", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void WelcomePageSetsAWindowOf514By514()
	{
		// Starting at full screen 800x600 lets the heading prove that the welcome page changed
		// both the size and the mode.
		Screen.SetResolution(800, 600, true);

		Open(Loader.Scene.WelcomePage);

		Assert.Equal("== WelcomePage, 514x514 windowed ==", screenLines[0]);
	}
}
