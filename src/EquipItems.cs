using UnityEngine;

/// <summary>
/// Example script showing how it's possible to equip specific items on any gameobject.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// All the item IDs in the inventory that should be equipped by default.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// There must be an inventory component in order to do this
			InvEquipment inv = gameObject.GetComponent<InvEquipment>();
			// InvEquipment is added when missing, so the object always ends up with one.
			if (inv == null) inv = gameObject.AddComponent<InvEquipment>();

			// Random.Range with int arguments excludes the maximum, so quality is 0..11.
			int qualityMax = 12;

			// Go through all specified item IDs
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem gameItem = new InvGameItem(id, baseItem);

					// Randomize the quality
					gameItem.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, qualityMax);

					// Pick a random item level
					gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					inv.Equip(gameItem);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		
		// This component is no longer needed
		Destroy(this);
	}
}
