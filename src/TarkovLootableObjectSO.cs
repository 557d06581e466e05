/*
 * Asset that holds one item's name, icon, needed count and star flag; CreateAssetMenu lets it be
 * created in the editor.
 */
using UnityEngine;

[CreateAssetMenu]
public class TarkovLootableObjectSO : ScriptableObject
{
	public string lootableItemName;
	public Sprite lootableItemIcon;
	public int lootableItemsNeeded;
	public bool lootableItemFavorite;
}
