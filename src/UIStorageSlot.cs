using UnityEngine;

/// <summary>
/// Slot that will hold an item, connecting it to the specified item slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Reference to the storage responsible for items.
	/// </summary>

	public UIItemStorage storage;

	/// <summary>
	/// Which slot will this item act as.
	/// </summary>

	public int slot = 0;

	/// <summary>
	/// Item observed by this slot.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Replace the item in the storage slot.
	/// </summary>

	protected override InvGameItem Replace(InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
