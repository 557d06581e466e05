using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Builds rows only for items with a needed count above 0, starred ones first, then the rest.
/// </summary>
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
		foreach (TarkovLootableObjectSO tarkovLootableObject in tarkovLootableItemsList)
		{
			Debug.Log("current item- " + tarkovLootableObject.lootableItemName);

			// These values come from the assets, so they reflect counts set earlier in this
			// session by rows' Start or clicks.
			if (tarkovLootableObject.lootableItemFavorite && tarkovLootableObject.lootableItemsNeeded > 0)
			{
				GameObject itemTemplateObject = Instantiate(listItemTemplate, listItemTemplateParent);

				itemTemplateObject.SetActive(true);
				itemTemplateObject.GetComponent<ListItemTemplate>().tarkovLootableObjectSO = tarkovLootableObject;

				Debug.Log(tarkovLootableObject.lootableItemName);
			}
		}

		// A second pass keeps starred items above unstarred ones without sorting.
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
