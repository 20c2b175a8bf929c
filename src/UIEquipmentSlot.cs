using UnityEngine;

/// <summary>
/// Slot that will hold an item, connecting it to the specified item slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Reference to the equipment responsible for items.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Which slot will this item act as.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item observed by this slot.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Replace the item in the equipment slot.
	/// </summary>

	protected override InvGameItem Replace(InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
