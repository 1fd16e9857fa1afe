/*
 * Builds parties through Play, buys shop stock and enters the dungeon, then drives the portrait
 * bar, portrait menu, inventory, skills and saving with clicks, double clicks, drags and key
 * presses. Several tests reach DungeonControllerScript through the host's controller both to read
 * the outcome and to set life, damage or inventory beforehand, so the next action meets a chosen
 * state.
 */
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class DungeonTests
{
	/// <summary>
	/// The cast holds only while the Dungeon scene is loaded, that is, after Enter or a load.
	/// </summary>
	static DungeonControllerScript Dungeon(Play p) { return (DungeonControllerScript)p.host.controller; }

	/// A party that bought these shop items (places 0-5 of the stock scrolled to its end, where
	/// 0 is the ring, 4 the potion and 5 the book) and entered the dungeon.
	static Play Enter(string[] names, params int[] places)
	{
		Play p = Play.Party(names);
		p.Do("click ShopButton", "drag InventoryShopBox -100", "drag InventoryShopBox -100");
		// Shop icons are numbered from 1, so place 0 (the ring) is clicked as InventoryShopItem1.
		foreach (int i in places) p.Do("click InventoryShopItem" + (i + 1), "click BuyButton");
		p.Do("click FrameXCloseShop", "click DungeonButton");
		return p;
	}

	[Fact]
	public void PortraitsAndTheSelectedMembersStatsShow()
	{
		Play p = Enter(new[] { "Ann", "Bob" });
		string shown = p.Show();
		Assert.Contains("scene: Dungeon", shown);
		Assert.Contains("NameStats: Ann", shown);
		Assert.Contains("PortraitStats2: Portraits0", shown);
		Assert.False(Play.Active("PortraitStats3"));
		// DamageMax is changed after entering, so the menu opened next reads the live player, not
		// the saved values.
		Dungeon(p).players[0].DamageMax = 5;
		shown = p.Do("click MainPortrait", "show");
		Assert.Contains("PortraitMenu", shown);
		Assert.Contains("DamageStats: Damage: 1 - 4", shown);
		Assert.DoesNotContain("PortraitMenu", p.Do("click FrameXClose", "show"));
	}

	[Fact]
	public void DraggingAPortraitOntoAnotherSwapsTheMembers()
	{
		Play p = Enter(new[] { "Ann", "Bob", "Cid" });
		// In both drags the selection ends on the slot dropped onto: Ann moves from 0 to 1 with
		// charNumber 1, then Cid moves into 1 and stays selected.
		p.Do("drag PortraitStats1 60 onto PortraitStats2");
		DungeonControllerScript d = Dungeon(p);
		Assert.Equal(new[] { "Bob", "Ann", "Cid" }, new[] { d.players[0].Name, d.players[1].Name, d.players[2].Name });
		Assert.Equal(1, d.charNumber);
		p.Do("drag PortraitStats3 -60 onto PortraitStats2");
		Assert.Equal(new[] { "Bob", "Cid", "Ann" }, new[] { d.players[0].Name, d.players[1].Name, d.players[2].Name });
		Assert.Equal(1, d.charNumber);
		Assert.Contains("NameStats: Cid", p.Show());
	}

	[Fact]
	public void ASwipePicksTheNextLivingMemberAndDoesNotOpenTheMenu()
	{
		Play p = Enter(new[] { "Ann", "Bob", "Cid" });
		DungeonControllerScript d = Dungeon(p);
		d.players[1].CurrentLife = 0;
		// A leftward swipe steps forward and skips the dead Bob, 0 to 2; the next wraps from 2 to
		// 0 and a rightward one wraps back to 2.
		p.Do("drag MainPortrait -50");
		Assert.Equal(2, d.charNumber);
		Assert.False(Play.Active("PortraitMenu"));
		p.Do("drag MainPortrait -50");
		Assert.Equal(0, d.charNumber);
		p.Do("drag MainPortrait 50");
		Assert.Equal(2, d.charNumber);
		Assert.Contains("NameStats: Cid", p.Show());
		d.players[0].CurrentLife = 0;
		// With Ann and Bob both dead, the backward search from 2 passes 1 and 0 and comes back to
		// Cid.
		p.Do("drag MainPortrait 50");
		Assert.Equal(2, d.charNumber);
	}

	[Fact]
	public void InventorySelectsScrollsEquipsDrinksReadsAndUnequips()
	{
		Play p = Enter(new[] { "Ann" }, 0, 0, 0, 4, 5, 2, 2);
		Player ann = Dungeon(p).players[0];
		p.Do("click MainPortrait");
		// Seven items in a window of six icons scroll it by one so that the last item, 6, is
		// selected; scrolling back to 0 pulls the selection to 5, the last icon shown.
		Assert.Equal(new[] { 7, 1, 6 }, new[] { ann.InventoryContor, ann.InventoryScrolledContor, ann.InventoryCurrentlySelected });
		p.Do("drag InventoryBox 100");
		Assert.Equal(new[] { 0, 5 }, new[] { ann.InventoryScrolledContor, ann.InventoryCurrentlySelected });
		// Bought in the order 0,0,0,4,5,2,2, index 3 is the potion; after drinking, the book
		// slides into index 3, so the same icon then reads.
		p.Do("click InventoryItem4", "click Info3DText");
		Assert.Contains("UnequipText: Drink", p.Show());
		p.Do("click UnequipButton");
		Assert.Equal(new[] { 10, 6 }, new[] { ann.Strength, ann.InventoryContor });
		p.Do("click InventoryItem4", "click Info3DText");
		Assert.Contains("UnequipText: Read", p.Show());
		p.Do("click UnequipButton");
		Assert.Equal(new[] { 10, 5 }, new[] { ann.Wisdom, ann.InventoryContor });
		p.Do("click InventoryItem1", "dclick InventoryItem1", "dclick InventoryItem1");
		// Two double clicks put a ring into each ring slot, 6 and 7, and a third finds both slots
		// full and asks which one to replace.
		Assert.Equal(new[] { 7, 7, 11 }, new[] { ann.EqupedItems[6].ID, ann.EqupedItems[7].ID, ann.Intelligence });
		Assert.Contains("Ring2Item: Armors7", p.Show());
		Assert.Contains("RingSelectionMessageBox", p.Do("dclick InventoryItem1", "show"));
		p.Do("click RingSlot1");
		// Replacing ring 1 trades one ring for another, so the count stays at 3; unequipping
		// afterwards empties slot 6 and returns it, giving 4.
		Assert.Equal(new[] { 7, 7, 11, 3 }, new[] { ann.EqupedItems[6].ID, ann.EqupedItems[7].ID, ann.Intelligence, ann.InventoryContor });
		p.Do("click Ring1Item");
		Assert.Contains("UnequipText: Unequip", p.Show());
		p.Do("click UnequipButton");
		Assert.Equal(new[] { 0, 10, 4 }, new[] { ann.EqupedItems[6].ID, ann.Intelligence, ann.InventoryContor });
		Assert.False(Play.Active("Ring1Item"));
	}

	[Fact]
	public void AnItemDraggedOntoAnotherPortraitMovesToThatMember()
	{
		Play p = Enter(new[] { "Ann", "Bob" }, 0, 0, 0, 3, 3, 4);
		DungeonControllerScript d = Dungeon(p);
		Player ann = d.players[0], bob = d.players[1];
		// Bob is given copies of Ann's six items so that the moved one lands at his index 6, past
		// a six-icon window.
		for (int i = 0; i < 6; i++) bob.Inventory[i] = ann.Inventory[i];
		bob.InventoryContor = 6;
		p.Do("click MainPortrait", "click InventoryItem3");
		Items given = ann.Inventory[ann.InventoryCurrentlySelected];
		p.Do("drag InventoryBox 0 100 onto PortraitStats2");
		// Ann drops from 6 to 5 and Bob rises to 7, scrolled by one with the received item
		// selected, as if picked last.
		Assert.Equal(new[] { 5, 7, 1, 6 }, new[] { ann.InventoryContor, bob.InventoryContor, bob.InventoryScrolledContor, bob.InventoryCurrentlySelected });
		Assert.Same(given, bob.Inventory[6]);
		Assert.Null(d.movingItem);
		// Given from the last icon of a scrolled window, the selection stays on the icons.
		for (int i = 5; i < 9; i++) ann.Inventory[i] = bob.Inventory[i - 5];
		ann.InventoryContor = 9;
		// With nine items, scrolling by one makes icon 6 show index 6.
		p.Do("drag InventoryBox -40", "click InventoryItem6");
		given = ann.Inventory[6];
		p.Do("drag InventoryBox 0 100 onto PortraitStats2");
		// Giving it leaves 8 items and resets the scroll to 0, with the selection on index 5, the
		// last icon.
		Assert.Equal(new[] { 8, 0, 5 }, new[] { ann.InventoryContor, ann.InventoryScrolledContor, ann.InventoryCurrentlySelected });
		Assert.Same(given, bob.Inventory[7]);
	}

	[Fact]
	public void AFixedSkillIsSelectedAndAPressedSkillCoolsDown()
	{
		Play p = Play.Party("Ann");
		p.Do("key Escape");
		// The two skills are written into the stored keys while on the menu, so the following load
		// gives Ann skills with a two-second cooldown.
		PlayerPrefs.SetInt("Party1_Char0_SkillContor", 2);
		for (int l = 0; l < 2; l++) {
			PlayerPrefs.SetInt("Party1_Char0_Skills" + l + "_Icon", l + 1);
			PlayerPrefs.SetString("Party1_Char0_Skills" + l + "_Name", "Skill " + l);
			PlayerPrefs.SetFloat("Party1_Char0_Skills" + l + "_Cd", 2f);
		}
		p.Do("click LoadQuad", "click party1Bar", "click LoadButton", "click DungeonButton", "click MainPortrait", "click SkillFixed2");
		// SkillFixed2 selects the zero-based skill 1.
		Assert.Equal(1, Dungeon(p).selectedSkill);
		Assert.Contains("SkillName3DText: Skill 1", p.Show());
		Assert.Contains("Skill1: SkillsMaterials0 (grey)", p.Do("click Skill1", "show"));
		Skill skill = Dungeon(p).players[0].Skills[0];
		Assert.True(skill.cdContorStarted);
		p.Do("click Skill1");
		// A second press during the cooldown still finds the two-second count falling, below 1.6;
		// 1.5 more seconds end it and clear the grey.
		Assert.True(skill.cdContor < 1.6f);
		Assert.Contains("Skill1: SkillsMaterials0\n", p.Do("wait 1.5", "show"));
		Assert.False(skill.cdContorStarted);
	}

	[Fact]
	public void EscapeSavesAndLoadingTheAPartyReturnsToTheDungeon()
	{
		Play p = Enter(new[] { "Ann", "Bob" }, 4);
		// The potion raises Ann's Strength to 10 before the swap moves her to slot 1, which is why
		// the saved Strength1 holds 10 and Name0 holds Bob.
		p.Do("click MainPortrait", "click InventoryItem1", "click Info3DText", "click UnequipButton", "drag PortraitStats1 60 onto PortraitStats2", "key Escape");
		Assert.Contains("scene: Main_Menu", p.Do("key Escape"));
		// Reloading discards unflushed values, so the checks below see only what Escape wrote to
		// the file.
		PlayerPrefs.Load();
		Assert.Equal("Bob", PlayerPrefs.GetString("Party1_Name0"));
		Assert.Equal(10, Play.Int("Party1_Strength1"));
		Assert.Contains("scene: Dungeon", p.Do("click LoadQuad", "click party1Bar", "click LoadButton"));
		// The selection saved at slot 1 after the swap comes back with the load, so Ann is shown.
		Assert.Contains("NameStats: Ann", p.Show());
	}
}
