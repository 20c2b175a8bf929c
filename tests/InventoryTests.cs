/*
 * Tests an item-equipment setup made of a two-item database, a character with equipment and a
 * weapon attachment point, and NGUI slots that show and swap items. Build creates these objects in
 * an empty scene and runs one frame, so start-up equipping has happened before any assertion.
 * Fields keep the equipment, the hand and the sword prefab, so each test reaches them directly.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
    InvEquipment equipment;
    InvAttachmentPoint hand;
    GameObject sword;

    // A database of a sword (ID 0) and a helmet (ID 1), and a character whose hand holds the weapon.
    void Build(params int[] itemIDs)
    {
        Host.Build(() =>
        {
            sword = Host.Asset(new GameObject("Sword"));
            InvDatabase db = new GameObject("Database").AddComponent<InvDatabase>();
            // The sword's level range is 3 to 4 and its attachment prefab is the sword object; the
            // helmet's level is fixed at 7.
            db.items.Add(new InvBaseItem { id = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 4, attachment = sword });
            db.items.Add(new InvBaseItem { id = 1, name = "Helmet", slot = InvBaseItem.Slot.Head, minItemLevel = 7, maxItemLevel = 7 });
            GameObject character = new GameObject("Character");
            equipment = character.AddComponent<InvEquipment>();
            // EquipItems receives the IDs each test passes to Build, to be equipped at start.
            character.AddComponent<EquipItems>().itemIDs = itemIDs;
            hand = new GameObject("Hand").AddComponent<InvAttachmentPoint>();
            hand.slot = InvBaseItem.Slot.Weapon;
            hand.transform.parent = character.transform;
        });
        Play.For(Program.Frame);
    }

    [Fact]
    public void ListedItemsAreEquippedAtStartWithAQualityAndALevel()
    {
        // ID 9 is not in the database. IDs 0 and 1 must still be equipped.
        Build(0, 1, 9);
        InvGameItem weapon = equipment.GetItem(InvBaseItem.Slot.Weapon);
        InvGameItem helmet = equipment.GetItem(InvBaseItem.Slot.Head);
        Assert.Equal("Sword", weapon.name);
        Assert.InRange(weapon.itemLevel, 3, 4);
        Assert.InRange((int)weapon.quality, 0, 11);
        Assert.Equal(7, helmet.itemLevel);
        // EquipItems removes itself once its items are equipped.
        Assert.Null(equipment.GetComponent<EquipItems>());
    }

    [Fact]
    public void AClickEquipsARandomDatabaseItem()
    {
        Build();
        GameObject button = new GameObject("Btn_Random");
        button.AddComponent<EquipRandomItem>().equipment = equipment;
        // Twenty clicks give each of the two items many chances to be drawn. Each fills its own
        // slot, so both slots end holding them.
        for (int i = 0; i < 20; i++) button.SendMessage("OnClick");
        Assert.Equal(0, equipment.GetItem(InvBaseItem.Slot.Weapon).id);
        Assert.Equal(1, equipment.GetItem(InvBaseItem.Slot.Head).id);
    }

    [Fact]
    public void TheAttachmentPointHoldsTheEquippedItemsPrefab()
    {
        Build(0);
        GameObject held = hand.transform.Find("Sword(Clone)").gameObject;
        Assert.Equal(hand.transform.position, held.transform.position);
        // Attaching the prefab that is already held returns the existing clone rather than a
        // second one.
        Assert.Same(held, hand.Attach(sword));
        equipment.Replace(InvBaseItem.Slot.Weapon, null);
        Play.For(Program.Frame);
        // Clearing the weapon slot destroys the held clone by the next frame.
        Assert.True(held == null);
        Assert.Null(hand.transform.Find("Sword(Clone)"));
    }

    [Fact]
    public void SlotsShowTheirItemAndSwapItWithTheOneInHand()
    {
        Build(0);
        UILabel equipped = new GameObject("Label_Weapon").AddComponent<UILabel>();
        UILabel stored = new GameObject("Label_Bag").AddComponent<UILabel>();
        UIEquipmentSlot weaponSlot = new GameObject("Slot_Weapon").AddComponent<UIEquipmentSlot>();
        weaponSlot.equipment = equipment;
        weaponSlot.slot = InvBaseItem.Slot.Weapon;
        weaponSlot.label = equipped;
        UIStorageSlot bagSlot = new GameObject("Slot_Bag").AddComponent<UIStorageSlot>();
        bagSlot.storage = new GameObject("Bag").AddComponent<UIItemStorage>();
        bagSlot.slot = 2;
        bagSlot.label = stored;
        Play.For(Program.Frame);
        Assert.Equal("Sword", equipped.text);
        Assert.Equal("", stored.text);

        // Clicking the equipped slot takes the sword into hand and empties the slot's label.
        // Clicking bag slot 2 then stores it there.
        weaponSlot.SendMessage("OnClick");
        Assert.Equal("", equipped.text);
        bagSlot.SendMessage("OnClick");
        Assert.Equal("Sword", stored.text);
        Assert.Equal("Sword", bagSlot.storage.GetItem(2).name);
        Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
    }
}
