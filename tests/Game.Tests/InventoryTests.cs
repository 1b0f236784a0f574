/*
 * Tests the inventory scripts. EquipItems and EquipRandomItem fill an InvEquipment from an
 * InvDatabase, the UI slots swap items with the static UIItemSlot.draggedItem, and
 * InvAttachmentPoint instantiates the equipped item's attachment. Item builds a base item named
 * after its slot with level range 3..5. Database puts an InvDatabase on a new object, and the
 * components under test locate that database themselves, since no test hands it to them.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class InventoryTests : SceneTest
	{
		static InvBaseItem Item(int id, InvBaseItem.Slot slot, GameObject attachment = null)
		{
			return new InvBaseItem { id = id, name = slot.ToString(), slot = slot, minItemLevel = 3, maxItemLevel = 5, attachment = attachment };
		}

		static InvDatabase Database(params InvBaseItem[] items)
		{
			InvDatabase database = new GameObject("Database").AddComponent<InvDatabase>();
			database.items.AddRange(items);
			return database;
		}

		[Fact]
		public void EquipItems_equips_each_known_id_then_removes_itself()
		{
			InvBaseItem sword = Item(1, InvBaseItem.Slot.Weapon), shield = Item(2, InvBaseItem.Slot.Shield);
			Database(sword, shield);
			GameObject hero = Make("Hero", typeof(EquipItems));
			// Id 99 is not in the database, so it is reported on the console and skipped while 1
			// and 2 are still equipped.
			hero.GetComponent<EquipItems>().itemIDs = new[] { 1, 2, 99 };
			hero.SetActive(true);

			Assert.Contains("Can't resolve the item ID of 99", Console(() => Frames(1)));
			// InvEquipment is not in the Make list, so EquipItems adds it to the hero during that
			// frame.
			InvEquipment equipment = hero.GetComponent<InvEquipment>();
			InvGameItem weapon = equipment.GetItem(InvBaseItem.Slot.Weapon);
			Assert.Same(sword, weapon.baseItem);
			// The level falls within the base item's 3..5 range, and quality is checked as an
			// integer from 0 to 11.
			Assert.InRange(weapon.itemLevel, 3, 5);
			Assert.InRange((int)weapon.quality, 0, 11);
			Assert.Same(shield, equipment.GetItem(InvBaseItem.Slot.Shield).baseItem);
			// After equipping, the component removes itself, so it is gone after the frame.
			Assert.Null(hero.GetComponent<EquipItems>());
		}

		[Fact]
		public void EquipRandomItem_equips_from_the_first_database_on_click()
		{
			InvBaseItem armour = Item(7, InvBaseItem.Slot.Body);
			InvDatabase database = Database();
			InvEquipment equipment = new GameObject("Hero").AddComponent<InvEquipment>();
			GameObject button = Make("Button", typeof(EquipRandomItem));
			button.SetActive(true);

			// The first click has no equipment assigned and must not throw. The second has
			// equipment, but the database is still empty, so nothing is equipped.
			button.SendMessage("OnClick");
			button.GetComponent<EquipRandomItem>().equipment = equipment;
			button.SendMessage("OnClick");
			Assert.Null(equipment.GetItem(InvBaseItem.Slot.Body));
			// The armour is added to the same database the button already uses, so the third click
			// picks it as the only item.
			database.items.Add(armour);
			button.SendMessage("OnClick");
			Assert.Same(armour, equipment.GetItem(InvBaseItem.Slot.Body).baseItem);
		}

		/// <summary>
		/// Reads the non-public observedItem property by reflection to see what a slot displays.
		/// </summary>
		static InvGameItem Observed(UIItemSlot slot)
		{
			return (InvGameItem)slot.GetType().GetProperty("observedItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(slot);
		}

		[Fact]
		public void Item_slots_show_their_item_and_swap_it_with_the_pointers()
		{
			InvGameItem sword = new InvGameItem(1, Item(1, InvBaseItem.Slot.Weapon)), axe = new InvGameItem(2, Item(2, InvBaseItem.Slot.Weapon));
			GameObject slots = Make("Slots", typeof(InvEquipment), typeof(UIItemStorage), typeof(UIEquipmentSlot));
			UIEquipmentSlot equipmentSlot = slots.GetComponent<UIEquipmentSlot>();
			equipmentSlot.equipment = slots.GetComponent<InvEquipment>();
			equipmentSlot.slot = InvBaseItem.Slot.Weapon;
			slots.SetActive(true);
			// The slot shows the sword straight after Equip, with no frame step.
			equipmentSlot.equipment.Equip(sword);
			Assert.Same(sword, Observed(equipmentSlot));

			UIItemSlot.draggedItem = axe;
			// Clicking while an item is dragged swaps them: the axe goes into the weapon slot and
			// the sword becomes the dragged item.
			slots.SendMessage("OnClick");
			Assert.Same(axe, equipmentSlot.equipment.GetItem(InvBaseItem.Slot.Weapon));
			Assert.Same(sword, UIItemSlot.draggedItem);

			UIStorageSlot storageSlot = new GameObject("Storage").AddComponent<UIStorageSlot>();
			storageSlot.slot = 2;
			// With no storage assigned, the click leaves the dragged sword as it is.
			storageSlot.SendMessage("OnClick");
			Assert.Same(sword, UIItemSlot.draggedItem);
			storageSlot.storage = slots.GetComponent<UIItemStorage>();
			// With storage set, the sword goes into index 2 and the dragged item becomes null.
			storageSlot.SendMessage("OnClick");
			Assert.Null(UIItemSlot.draggedItem);
			Assert.Same(sword, storageSlot.storage.GetItem(2));
			Assert.Same(sword, Observed(storageSlot));
		}

		[Fact]
		public void InvAttachmentPoint_holds_one_copy_of_the_equipped_prefab()
		{
			GameObject swordModel = new GameObject("SwordModel"), axeModel = new GameObject("AxeModel");
			swordModel.transform.position = new Vector3(5f, 5f, 5f);
			swordModel.transform.localScale = new Vector3(3f, 3f, 3f);
			InvEquipment equipment = new GameObject("Hero").AddComponent<InvEquipment>();
			GameObject hand = Make("Hand", typeof(InvAttachmentPoint));
			hand.GetComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
			hand.transform.parent = equipment.transform;
			hand.SetActive(true);

			equipment.Equip(new InvGameItem(1, Item(1, InvBaseItem.Slot.Weapon, swordModel)));
			// The copy is reset to the local origin, identity rotation and unit scale, even though
			// the prefab sits at (5, 5, 5) with scale 3.
			Transform copy = hand.transform.GetChild(0);
			Assert.Equal(Vector3.zero, copy.localPosition);
			Assert.Equal(Quaternion.identity, copy.localRotation);
			Assert.Equal(Vector3.one, copy.localScale);
			// Another item with the same attachment prefab keeps the existing copy instead of
			// making a new one.
			equipment.Equip(new InvGameItem(2, Item(2, InvBaseItem.Slot.Weapon, swordModel)));
			Frames(1);
			Assert.Same(copy, hand.transform.GetChild(0));

			// A different prefab replaces the copy, leaving exactly one child.
			equipment.Equip(new InvGameItem(3, Item(3, InvBaseItem.Slot.Weapon, axeModel)));
			Frames(1);
			Assert.Equal(1, hand.transform.GetChildCount());
			Assert.NotSame(copy, hand.transform.GetChild(0));
			// Emptying the slot removes the copy after one frame.
			equipment.Replace(InvBaseItem.Slot.Weapon, null);
			Frames(1);
			Assert.Equal(0, hand.transform.GetChildCount());
		}
	}
}
