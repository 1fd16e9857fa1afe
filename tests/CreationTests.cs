/*
 * Drives the character creation screens through Play by clicking, typing and pressing named
 * objects, then checks what the screens show and what is stored in PlayerPrefs. Each test builds
 * its own Play and reads results back either through Player or through the stored keys.
 */
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class CreationTests
{
	[Fact]
	public void CreatingAPartyStoresEveryChoice()
	{
		Play p = new Play();
		p.Do("click NewQuad", "type NameInputField Alia", "click FemaleQuad", "click PortraitLeft", "click GoodQuad");
		// One PortraitLeft shows Portraits11; after the later PortraitRight and race change the
		// stored portrait checked below is 6.
		Assert.Contains("Portrait: Portraits11", p.Show());
		p.Do("click PortraitRight", "click NextQuad", "click 2ElfQuad", "click NextQuad", "click IntelligencePlusQuad", "click NextQuad", "click SeekerQuad");
		// Adding a member moves the screens on to a second character.
		Assert.Contains("Second Char", p.Do("click AddNewCharQuad", "show"));
		p.Member("Bo", "5DwarfQuad", "EvilQuad");
		p.Do("click DoneQuad", "click YesConfirmationButton");
		// Player(1, 0) is compared with the choices made for Alia, the first member of party 1.
		Player alia = new Player(1, 0);
		Assert.Equal(new object[] { "Alia", "F", "Good", "Elf", 6, 5840, 400 }, new object[] { alia.Name, alia.Sex, alia.Alignment, alia.PlayerRace, alia.Portrait, alia.Age, alia.MaxAge });
		Assert.Equal(new[] { 7, 13, 12, 7, 9, 9 }, new[] { alia.Strength, alia.Intelligence, alia.Wisdom, alia.Constitution, alia.Charisma, alia.Dexterity });
		Assert.Equal(new object[] { 5, "Seeker", "", 154 }, new object[] { alia.DefaultGuild, alia.Guilds[5].Name, alia.Guilds[0].Name, alia.Guilds[5].XpNeededToLevelUp });
		Assert.Equal(new object[] { 1500f, 15, 4 }, new object[] { alia.Gold, alia.CurrentLife, alia.LifeGainedOnLevelUp });
		Assert.All(alia.EqupedItems, i => Assert.Equal(new object[] { 0, "None" }, new object[] { i.ID, i.Name }));
		Assert.Equal(0, alia.InventoryContor + alia.BankInventoryContor + alia.SkillsContor);
		// Two members give 1 here and four give 3 in the next test, so the key holds the index of
		// the last member rather than a count.
		Assert.Equal(1, Play.Int("Party1_CharacterNumber"));
		// Dwarves are not for an evil member, who stays Human.
		Assert.Equal("Human", PlayerPrefs.GetString("Party1_PlayerRace1"));
	}

	[Fact]
	public void TheFourthMemberCannotAddAFifth()
	{
		Play p = new Play();
		p.Do("click NewQuad");
		// Each pass names a member and steps past three pages; the fourth AddNewCharQuad leads to
		// the guild screen instead of a fifth name.
		for (int i = 0; i < 4; i++) p.Do("type NameInputField M" + i, "click NextQuad", "click NextQuad", "click NextQuad", "click AddNewCharQuad");
		Assert.Contains("scene: New4Guilds", p.Show());
		Assert.Equal(3, Play.Int("Party1_CharacterNumber"));
	}

	[Fact]
	public void BackingOutOfTheFirstMemberUndoesThePartyCounters()
	{
		Play p = Play.Party("Ann");
		// Escape leaves the first party for the main menu and NewQuad starts party 2, raising the
		// counter to 2; backing out before any member is kept restores it and both selections to
		// 1.
		p.Do("key Escape", "click NewQuad");
		Assert.Equal(2, Play.Int("RealPartyNumberContor"));
		Assert.Contains("scene: Main_Menu", p.Do("click BackQuad"));
		Assert.Equal(1, Play.Int("RealPartyNumberContor"));
		Assert.Equal(1, Play.Int("Party"));
		Assert.Equal(1, Play.Int("PartySelected"));
	}

	[Fact]
	public void StatsStayInsideTheRaceLimitsAndPoints()
	{
		Play p = new Play();
		p.Do("click NewQuad", "click NextQuad", "click NextQuad");
		for (int i = 0; i < 6; i++) p.Do("click StrengthMinusQuad");
		string shown = p.Show();
		Assert.Contains("StrengthNumber3DText:  4", shown);
		Assert.Contains("StrengthMinusNotAvailable", shown);
		Assert.Contains("Points: 10", shown);
		// Twelve clicks lower the points only from 10 to 3, so at least five of them changed
		// nothing once dexterity hit 18 and its plus was greyed.
		for (int i = 0; i < 12; i++) p.Do("click DexterityPlusQuad");
		shown = p.Show();
		Assert.Contains("DexterityNumber3DText: 18", shown);
		Assert.Contains("Points:  3", shown);
		Assert.Contains("DexterityPlusNotAvailable", shown);
	}

	[Fact]
	public void GuildsFollowRaceAndAlignment()
	{
		Play p = new Play();
		p.Do("click NewQuad", "click GoodQuad", "click NextQuad", "click 3GiantQuad", "click NextQuad", "click NextQuad");
		string open = p.Show();
		foreach (string g in new[] { "Ninja", "Druid", "Thief", "Mage", "Warlock" }) Assert.Contains(g + "NotAvailable", open);
		Assert.DoesNotContain("WarriorNotAvailable", open);
		// ThiefQuad is greyed for a good giant, so the choice is left to WarriorQuad, stored as
		// guild 1 with 6 life a level, against 4 for Alia's Seeker guild 5.
		p.Do("click ThiefQuad", "click WarriorQuad", "click DoneQuad", "click YesConfirmationButton");
		Assert.Equal(1, Play.Int("Party1_Char0_DefaultGuild"));
		Assert.Equal(6, Play.Int("Party1_Char0_LifeGainedOnLevelUp"));
	}
}
