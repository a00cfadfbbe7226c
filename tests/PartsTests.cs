using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests
{
	// The FPS label every 0.5 s, and the start animations played forward.
	[Fact]
	public void FpsCounterAndStartAnimations()
	{
		Game.Launch();
		UILabel label = Game.Get<UILabel>("FPS label");
		Game.Run(0.46f);
		Assert.Equal("", label.text);
		Game.Run(0.06f);
		Assert.Equal("50.00 FPS", label.text);
		foreach (string name in new[] { "TitleAnimation", "PlayButtonAnimation" })
		{
			Assert.True(Game.Get<Animation>(name).isPlaying);
			Assert.Equal(AnimationOrTween.Direction.Forward, Game.Get<ActiveAnimation>(name).direction);
		}
	}

	// Listed items equipped at start with a random quality and level in range, an unknown ID
	// warned of; a click equips a random item of the first database.
	[Fact]
	public void ItemsAreEquippedAtStartAndOnClick()
	{
		Game.Launch();
		InvEquipment equipment = Game.Get<InvEquipment>("Character");
		Assert.Equal(new[] { 1, 2 }, equipment.equipped.Select(item => item.baseItem.id));
		Assert.All(equipment.equipped, item => Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel));
		Host.Step();
		Assert.Null(Game.Get<EquipItems>("Character"));
		Game.Click("EquipRandomItem", "OnClick");
		Assert.Equal(3, equipment.equipped.Count);
		Assert.Contains(equipment.equipped[2].baseItem, InvDatabase.list[0].items);

		GameObject other = new GameObject("Other");
		other.AddComponent<EquipItems>().itemIDs = new[] { 2, 9 };
		Host.Step();
		Assert.Equal(1, Game.Count("Warning: Can't resolve the item ID of 9"));
		Assert.Single(other.GetComponent<InvEquipment>().equipped);
	}
}
