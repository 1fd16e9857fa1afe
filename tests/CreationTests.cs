using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class CreationTests
{
	[Fact]
	public void CreatingAPartyStoresEveryChoice()
	{
		Play p = new Play();
		p.Do("click NewQuad", "type NameInputField Alia", "click FemaleQuad", "click PortraitLeft", "click GoodQuad");
		Assert.Contains("Portrait: Portraits11", p.Show());
		p.Do("click PortraitRight", "click NextQuad", "click 2ElfQuad", "click NextQuad", "click IntelligencePlusQuad", "click NextQuad", "click SeekerQuad");
		Assert.Contains("Second Char", p.Do("click AddNewCharQuad", "show"));
		p.Member("Bo", "5DwarfQuad", "EvilQuad");
		Assert.Contains("NotAvailable", p.Show());
		p.Do("click DoneQuad", "click YesConfirmationButton");
		Assert.Equal("Alia", PlayerPrefs.GetString("Party1_Name0"));
		Assert.Equal("F", PlayerPrefs.GetString("Party1_Sex0"));
		Assert.Equal(6, Play.Int("Party1_Portrait0"));
		Assert.Equal("Good", PlayerPrefs.GetString("Party1_Alignment0"));
		Assert.Equal("Elf", PlayerPrefs.GetString("Party1_PlayerRace0"));
		Assert.Equal(13, Play.Int("Party1_Intelligence0"));
		Assert.Equal(5, Play.Int("Party1_Char0_DefaultGuild"));
		Assert.Equal("Seeker", PlayerPrefs.GetString("Party1_Char0_GuildName5"));
		Assert.Equal(1, Play.Int("Party1_CharacterNumber"));
		Assert.Equal("Human", PlayerPrefs.GetString("Party1_PlayerRace1"));
	}

	[Fact]
	public void TheFourthMemberCannotAddAFifth()
	{
		Play p = new Play();
		p.Do("click NewQuad");
		for (int i = 0; i < 4; i++) p.Do("type NameInputField M" + i, "click NextQuad", "click NextQuad", "click NextQuad", "click AddNewCharQuad");
		Assert.Contains("scene: New4Guilds", p.Show());
		Assert.Equal(3, Play.Int("Party1_CharacterNumber"));
	}

	[Fact]
	public void BackingOutOfTheFirstMemberUndoesThePartyCounters()
	{
		Play p = Play.Party("Ann");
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
		p.Do("click ThiefQuad", "click WarriorQuad", "click DoneQuad", "click YesConfirmationButton");
		Assert.Equal(1, Play.Int("Party1_Char0_DefaultGuild"));
		Assert.Equal(6, Play.Int("Party1_Char0_LifeGainedOnLevelUp"));
	}
}
