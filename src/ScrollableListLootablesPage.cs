/*
 * Builds the lootables page, listing only items whose saved count is above zero, with starred
 * items first and then unstarred ones. Each group keeps the order of the serialized list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ScrollableListLootablesPage : MonoBehaviour
{
	[SerializeField] private GameObject listItemTemplate;
	[SerializeField] private Transform scrollableList;
	[SerializeField] private List<TarkovLootableObjectSO> tarkovLootableItemsList;
	[SerializeField] Transform listItemTemplateParent;

	private void Awake()
	{
		GenerateAllListItems();
	}

	private void GenerateAllListItems()
	{
		// The first pass loads saved state into every asset and adds only the starred items.
		foreach (TarkovLootableObjectSO tarkovLootableObject in tarkovLootableItemsList)
		{
			Debug.Log("current item- " + tarkovLootableObject.lootableItemName);

			// The saved count and star are read into the asset first, as rows' Start does, so items
			// are listed even when the All items page has not been opened in this session.
			tarkovLootableObject.lootableItemsNeeded = PlayerPrefs.GetInt(tarkovLootableObject.lootableItemName);
			tarkovLootableObject.lootableItemFavorite = PlayerPrefs.GetInt(tarkovLootableObject.lootableItemName + "Favorite") == 1;

			// Example: A (starred, 2), B (not starred, 3) and C (starred, 0) give A here, B in the
			// second pass, and no row for C.
			if (tarkovLootableObject.lootableItemFavorite && tarkovLootableObject.lootableItemsNeeded > 0)
			{
				GameObject itemTemplateObject = Instantiate(listItemTemplate, listItemTemplateParent);

				itemTemplateObject.SetActive(true);
				itemTemplateObject.GetComponent<ListItemTemplate>().tarkovLootableObjectSO = tarkovLootableObject;

				Debug.Log(tarkovLootableObject.lootableItemName);
			}
		}

		// The second pass relies on the flags loaded in the first pass and adds the unstarred
		// items.
		foreach (TarkovLootableObjectSO tarkovLootableObject in tarkovLootableItemsList)
		{
			Debug.Log("current item- " + tarkovLootableObject.lootableItemName);

			if (!tarkovLootableObject.lootableItemFavorite && tarkovLootableObject.lootableItemsNeeded > 0)
			{
				GameObject itemTemplateObject = Instantiate(listItemTemplate, listItemTemplateParent);

				itemTemplateObject.SetActive(true);
				itemTemplateObject.GetComponent<ListItemTemplate>().tarkovLootableObjectSO = tarkovLootableObject;

				Debug.Log(tarkovLootableObject.lootableItemName);
			}
		}
	}
}
