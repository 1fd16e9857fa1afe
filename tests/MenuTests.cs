using System.Linq;
using Soomla.Store;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MenuTests
{
	[Fact]
	public void MainMenuWritesDefaultsRegistersStoreAndHandlesDonationPanel()
	{
		Play p = new Play();
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.True(PlayerPrefs.GetBool("MusicOn") && PlayerPrefs.GetBool("SoundOn"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(new[] { "donate_1", "donate_2", "donate_5", "donate_10", "donate_20" }, SoomlaStore.Goods.Select(g => g.ItemId));
		Assert.Contains("open: DonationPanel", p.Do("click DonateQuad", "show"));
		Assert.Contains("open: \n", p.Do("key Escape", "show"));
		Assert.Contains("scene: Main_Menu", p.Do("click DonateQuad", "call DonationBackButtonClicked", "show"));
		Assert.False(p.host.quit);
		Assert.EndsWith("quit\n", p.Do("key Escape"));
	}

	[Fact]
	public void MenuQuadsOpenTheirScreensAndCreditsGoesBack()
	{
		Play p = new Play();
		Assert.Contains("scene: New", p.Do("click NewQuad"));
		Assert.Equal(1, Play.Int("Party"));
		Assert.Equal(2, Play.Int("CreateNewParty"));
		Assert.Contains("scene: Main_Menu", p.Do("key Escape"));
		Assert.Contains("scene: Load", p.Do("click LoadQuad"));
		Assert.Contains("scene: Credits", p.Do("key Escape", "click CreditsQuad"));
		Assert.Contains("scene: Main_Menu", p.Do("key Escape"));
		Assert.Contains("scene: Settings", p.Do("click SettingsQuad"));
		Assert.Contains("scene: Main_Menu", p.Do("click FrameXClose"));
		Assert.Contains("scene: Main_Menu", p.Do("click CreditsQuad", "call ReturnToMainMenu"));
	}

	[Fact]
	public void SettingsShowSaveAndResetKeepingSettings()
	{
		Play p = Play.Party("Ann");
		p.Do("key Escape");
		string shown = p.Do("click SettingsQuad", "show");
		Assert.Contains("MusicSlider: 0.6", shown);
		Assert.Contains("SoundToggle: True", shown);
		p.Do("set MusicSlider 0.25", "set SoundToggle false", "click BackQuad");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.False(PlayerPrefs.GetBool("SoundOn"));
		Assert.Contains("open: ResetWarningMessageBox", p.Do("click SettingsQuad", "click ResetQuad", "show"));
		p.Do("click NoButton");
		Assert.Equal(1, Play.Int("RealPartyNumberContor"));
		p.Do("click ResetQuad", "click YesButton");
		Assert.DoesNotContain("Party1_Name0", PlayerPrefs.Keys);
		Assert.Equal(0, Play.Int("RealPartyNumberContor"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("MusicVolume"));
		PlayerPrefs.Load();
		Assert.Equal(1, Play.Int("FirstTimeStartingGame"));
	}
}
