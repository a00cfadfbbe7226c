/*
 * On click, equips a randomly chosen item from the first database, with a random quality from 0 to
 * 11 and a level within the item's range.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick()
	{
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int max = 12;

		// Choose a random item
		int id = UnityEngine.Random.Range(0, items.Count);
		InvBaseItem bi = items[id];

		// The list index, not a database ID, is passed as the item ID.
		InvGameItem item = new InvGameItem(id, bi);
		item.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, max);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
