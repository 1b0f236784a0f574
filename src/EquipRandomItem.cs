/*
 * On click, picks a random entry from the first database's item list and equips it with random
 * quality and level; it does nothing without equipment or when that list is empty.
 */
using UnityEngine;
using System.Collections.Generic;


[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int itemQCount = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];

		InvGameItem item = new InvGameItem(index, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, itemQCount);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
