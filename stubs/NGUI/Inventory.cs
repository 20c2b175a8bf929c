// Part of a small replacement for NGUI, written from its callers here: the inventory that the example scripts use.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item template, as the database holds it.
/// </summary>
[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Head,
		Body,
		Hands,
		Feet,
		Weapon,
		Shield,
	}

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;

	/// <summary>
	/// What the item shows on its attachment point once equipped.
	/// </summary>
	public GameObject attachment;
}

/// <summary>
/// An item made from a template, with its own quality and level.
/// </summary>
[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Lowest,
		VeryLow,
		Low,
		BelowAverage,
		Average,
		AboveAverage,
		Good,
		VeryGood,
		High,
		VeryHigh,
		Excellent,
		Highest,
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Average;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi) { this.id = id; baseItem = bi; }

	public string name { get { return (baseItem != null) ? baseItem.name : null; } }
}

/// <summary>
/// Item templates; every enabled database of the scene is in the list.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	/// <summary>
	/// The template with that ID in the scene's databases, or null.
	/// </summary>
	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>
/// One item a slot. Each change shows on the attachment point of that slot below this object.
/// </summary>
public class InvEquipment : MonoBehaviour
{
	private InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	/// <summary>
	/// Equips the item in its own slot and returns the item that it replaced.
	/// </summary>
	public InvGameItem Equip (InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Puts the item (or nothing) into the slot and returns what was there; an item of another slot is given back.
	/// </summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None || (item != null && (item.baseItem == null || item.baseItem.slot != slot))) return item;

		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;

		foreach (InvAttachmentPoint ip in GetComponentsInChildren<InvAttachmentPoint>(true))
			if (ip.slot == slot) ip.Attach((item != null) ? item.baseItem.attachment : null);
		return prev;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		return (slot == InvBaseItem.Slot.None) ? null : mItems[(int)slot];
	}
}

/// <summary>
/// Numbered storage places, one item each.
/// </summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	private List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		return (slot >= 0 && slot < mItems.Count) ? mItems[slot] : null;
	}

	/// <summary>
	/// Puts the item into the place and returns what was there; a place out of range gives the item back.
	/// </summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

/// <summary>
/// Shows the observed item's name, and on a click swaps that item with the one in hand.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	private static InvGameItem mDraggedItem;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		mDraggedItem = Replace(mDraggedItem);
		UpdateLabel();
	}

	void Update () { UpdateLabel(); }

	void UpdateLabel ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = (item != null) ? item.name : string.Empty;
	}
}
