/*
 * Serializable defaults for a level value and item, character and wheel name lists.
 */
using UnityEngine;

[System.Serializable]
public class ItemsData {

	public int bisapLevel = 1;
	public string[] itemList = { "item_" };
	public string[] characterList = { "character_bobo" };
	public string[] wheelList = { };
}
