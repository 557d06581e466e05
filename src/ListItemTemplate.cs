/*
 * Drives one row of an item list, bound to a TarkovLootableObjectSO asset: it shows the asset's
 * name and icon, a count changed by plus and minus buttons, and a star toggle. The count and star
 * are saved in PlayerPrefs under the item's name and the name plus "Favorite", and are copied into
 * the asset's fields. The lootables page reads those fields and keys when it builds its list.
 * Awake wires the buttons and Start loads the saved state, so the asset must be assigned between
 * the two; the list pages do this right after SetActive.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class ListItemTemplate : MonoBehaviour
{
	public static ListItemTemplate Instance { get; private set; }

	[SerializeField] private GameObject listItemTemplate;
	[SerializeField] private Image listItemSprite;
	[SerializeField] private TextMeshProUGUI listItemNameText;
	[SerializeField] private Button subtractCountButton;
	[SerializeField] private Button addCountButton;
	[SerializeField] private TextMeshProUGUI currentCountText;
	[SerializeField] public TarkovLootableObjectSO tarkovLootableObjectSO;
	[SerializeField] public Button starFavoriteImageButton;
	[SerializeField] public Image starFavoriteImageHolder;
	[SerializeField] public Sprite starFavoriteImageBlack;
	[SerializeField] public Sprite starFavoriteImageGold;


	/// <summary>
	/// Starts at zero and Start adds the saved amount to it, so after Start it equals the stored
	/// count.
	/// </summary>
	private int currentCount = 0;


	private void Awake()
	{
		subtractCountButton.onClick.AddListener(() =>
		{
			Debug.Log("Clicked-");

			SubtractCount();
			UpdateCurrentCountVisual();
			// The asset is updated after each click so that other code reading lootableItemsNeeded
			// sees the new value.
			tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
		});

		addCountButton.onClick.AddListener(() =>
		{
			Debug.Log("Clicked+");

			AddCount();
			UpdateCurrentCountVisual();
			tarkovLootableObjectSO.lootableItemsNeeded = currentCount;
		});

		starFavoriteImageButton.onClick.AddListener(() =>
		{
			ItemStarred(tarkovLootableObjectSO);
			ChangeStarColour();
			SaveLootableFavorite();
		});
	}

	private void Start()
	{
		SetDefaults();
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so an item never saved starts at 0.
		currentCount += GetLootablesAmountFromSave();
		tarkovLootableObjectSO.lootableItemsNeeded = currentCount;

		UpdateCurrentCountVisual();

		// star
		// if it has been saved as true then bool = true
		tarkovLootableObjectSO.lootableItemFavorite = GetLootablesFavoriteFromSave();
		SetFavorite(tarkovLootableObjectSO);

	}

	private void UpdateCurrentCountVisual()
	{
		currentCountText.text = currentCount.ToString();
	}

	private int AddCount()
	{
		currentCount += 1;

		SaveLootablesAmount();

		return currentCount;
	}

	private int SubtractCount()
	{
		// At zero it returns without saving, so the count never goes below 0.
		if (currentCount == 0) { return 0; }

		currentCount -= 1;

		SaveLootablesAmount();

		return currentCount;
	}

	public void SetLootableObject(TarkovLootableObjectSO lootableObject)
	{
		this.tarkovLootableObjectSO = lootableObject;
	}


	private void SaveLootablesAmount()
	{
		// The key is only the item name, so two assets with the same name share one saved count.
		PlayerPrefs.SetInt(tarkovLootableObjectSO.lootableItemName, currentCount);
		PlayerPrefs.Save();
	}

	private void SaveLootableFavorite()
	{
		// The suffix keeps the star key separate from the count key; ScrollableListLootablesPage
		// reads both keys under these same names.
		string lootableItemFavoriteString = tarkovLootableObjectSO.lootableItemName + "Favorite";

		if (tarkovLootableObjectSO.lootableItemFavorite)
		{
			PlayerPrefs.SetInt(lootableItemFavoriteString, 1);
		}
		else
		{
			PlayerPrefs.SetInt(lootableItemFavoriteString, 0);
		}
	}

	private int GetLootablesAmountFromSave()
	{
		return PlayerPrefs.GetInt(tarkovLootableObjectSO.lootableItemName);
	}

	private bool GetLootablesFavoriteFromSave()
	{
		int val = PlayerPrefs.GetInt(tarkovLootableObjectSO.lootableItemName + "Favorite");

		Debug.Log("GetLootablesFavoriteFromSave");
		Debug.Log(val == 1);
        return val == 1;
	}

	private void SetDefaults()
	{
		// The name and icon are filled in only when an asset has been assigned.
		if (tarkovLootableObjectSO != null)
		{
			listItemNameText.text = tarkovLootableObjectSO.lootableItemName;
			listItemSprite.sprite = tarkovLootableObjectSO.lootableItemIcon;
		}
	}

	private void ItemStarred(TarkovLootableObjectSO tarkovLootableObject)
	{
		// Flips only the asset's flag; ChangeStarColour flips the sprite separately, and the two
		// stay in step because Start sets the sprite from the saved flag.
		tarkovLootableObject.lootableItemFavorite = !tarkovLootableObject.lootableItemFavorite;
	}

	private void ChangeStarColour()
	{
		// The sprite swaps based on the sprite currently shown, not on the flag.
		if (starFavoriteImageHolder.sprite == starFavoriteImageBlack)
		{
			starFavoriteImageHolder.sprite = starFavoriteImageGold;
		}
		else
		{
			starFavoriteImageHolder.sprite = starFavoriteImageBlack;
		}
	}

	/// <summary>
	/// Chooses the sprite from the flag. For example, a saved value of 1 sets the flag to true, so
	/// the gold star is shown.
	/// </summary>
	private void SetFavorite(TarkovLootableObjectSO tarkovLootableObject)
	{
		if (tarkovLootableObject.lootableItemFavorite)
		{
			starFavoriteImageHolder.sprite = starFavoriteImageGold;
		}
		else
		{
			starFavoriteImageHolder.sprite = starFavoriteImageBlack;
		}
	}
}
