/*
 * At startup, equips each listed item ID onto this object's InvEquipment, adding one if absent,
 * with a random quality and a level within the item's range, then destroys this component so it
 * runs once.
 */
using UnityEngine;


[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();
			int itemQCount = 12;
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem iBase = InvDatabase.FindByID(itemID);

				if (iBase != null)
				{
					InvGameItem item = new InvGameItem(itemID, iBase);
					// Integer Random.Range excludes its upper bound, so quality is one of 0
					// through 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, itemQCount);
					item.itemLevel = NGUITools.RandomRange(iBase.minItemLevel, iBase.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}

		Destroy(this);
	}
}
