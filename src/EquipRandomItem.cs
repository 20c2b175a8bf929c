using UnityEngine;

/// <summary>
/// Example script showing how it is possible to procedurally generate a random item and equip it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// It's okay to click this button even if nothing is equipped
		if (equipment == null) return;

		// First retrieve the item database. It holds all the item templates you can possibly create.
        InvDatabase database = InvDatabase.list[0];

		// Next -- pick an item to duplicate at random.
		var items = database.items;
		if (items.Count == 0) return;

		// Quality determines the color of the item's name, and the format of its tooltip
		var qualityMax = 12;

		// The maximum is exclusive for ints, so the index is always valid. The empty check above
		// keeps this range from being empty.
		var itemIndex = Random.Range(0, items.Count);
		var baseItem = items[itemIndex];
		// The database index also serves as the item ID here.
		var gameItem = new InvGameItem(itemIndex, baseItem);
		
		// Randomize the quality
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, qualityMax);

		// Pick a random item level
		gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Now create the item in the inventory, created from the item's index in the database.
		equipment.Equip(gameItem);
	}
}
