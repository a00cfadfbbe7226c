// Replacement for the parts of NGUI that the scripts call, written from those callers: UILabel,
// ActiveAnimation, AnimationOrTween.Direction, NGUITools.RandomRange and the inventory (InvBaseItem,
// InvDatabase, InvGameItem, InvEquipment).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

// Plays an animation in a given direction; it stays on the animation's object.
public class ActiveAnimation : MonoBehaviour
{
	public AnimationOrTween.Direction direction;

	public static ActiveAnimation Play(Animation anim, AnimationOrTween.Direction playDirection)
	{
		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>() ?? anim.gameObject.AddComponent<ActiveAnimation>();
		aa.direction = playDirection;
		anim.isPlaying = true;
		return aa;
	}
}

public static class NGUITools
{
	// Both ends are included.
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}

public class InvBaseItem
{
	public int id;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
}

// A database of items in the scene.
public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static List<InvDatabase> list { get { return FindObjectsOfType<InvDatabase>().ToList(); } }

	public static InvBaseItem FindByID(int id)
	{
		return list.SelectMany(db => db.items).FirstOrDefault(item => item.id == id);
	}
}

public class InvGameItem
{
	public enum Quality { Broken, Damaged, Worn, Plain, Sturdy, Fine, Polished, Superior, Rare, Epic, Legendary, Mythic }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}
}

// Keeps what is equipped.
public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equipped = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		equipped.Add(item);
		Debug.Log(name + " equips item " + item.baseItem.id + " (" + item.quality + ", level " + item.itemLevel + ")");
	}
}
