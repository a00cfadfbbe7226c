using UnityEngine;
using System;
/// <summary>
/// Add this script to a game object containing UICharacter and it will be able to equip items provided to it on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Items that this object should spawn with.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Gives each listed item a random quality and level, equips it, then removes this script.
	/// </summary>
	void Start ()
	{
		// Items must be provided
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Inventory is required for this to work
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds an InvEquipment if the object has none, so equipping always has a target.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The top of the range is exclusive, so quality takes values from 0 to 11.
			int max = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					item.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, max);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		
		// Destroy this script as it's no longer needed
		Destroy(this);
	}
}
