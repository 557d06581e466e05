/*
 * Builds the All items page by creating one active ListItemTemplate row per asset in the
 * serialized list, in list order, with no filtering.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ScrollableListAllItemsPage : MonoBehaviour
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

			GameObject itemTemplateObject = Instantiate(listItemTemplate, listItemTemplateParent);

			itemTemplateObject.SetActive(true);
			// This is set before the row's Start runs, so the row loads the saved count and star
			// for this asset.
			itemTemplateObject.GetComponent<ListItemTemplate>().tarkovLootableObjectSO = tarkovLootableObject;

			Debug.Log(tarkovLootableObject.lootableItemName);
		}
	}
}
