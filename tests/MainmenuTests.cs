/*
 * Plays the main menu scene through Example's host. Each test opens scene 0 with SceneTest's
 * Start, optionally with PlayerPrefs set first, then taps Mainmenu methods with Run. The checks
 * read which objects are active, the texts, the sprites and the saved PlayerPrefs. Output from Run
 * is searched for lines the menu prints, such as scene loads, interstitial ads and opened links.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainmenuTests : SceneTest
{
	[Fact]
	public void OpenTheMenu()
	{
		// Character 2 is selected but never bought, so only character 0 is expected to come out
		// unlocked.
		Start(0, "set Character 2", "set coins 50", "set Sound 0", "set Music 1");
		Assert.Equal(1, PlayerPrefs.GetInt("characterunlocked0"));
		Assert.Equal(0, PlayerPrefs.GetInt("characterunlocked2"));
		Assert.Equal("50", Get<Text>("Coins").text);
		Assert.Equal("SoundOff", Get<Image>("Soundbtn").sprite.name);
		Assert.False(Get<AudioListener>("Main Camera").enabled);
		// Title is expected already at Titlepos's y of 3, since a move lands on its end point at
		// once here.
		Assert.Equal(3, Find("Title").transform.position.y);
		Assert.True(Active("ExplosionMobile"));
		// Three seconds is 96 frames, enough for the explosion to hide and the music object to
		// show.
		Engine.Run(3);
		Assert.False(Active("ExplosionMobile"));
		Assert.True(Active("Music"));
	}

	[Fact]
	public void BrowseCharacters()
	{
		Start(0, "set Character 1");
		Run("Mainmenu play");
		// With Character 1 saved, the panel opens on Spy, who is locked, so the buy button shows.
		Assert.True(Active("CharacterPanel") && Active("Spy") && Active("Buybtn"));
		Run("Mainmenu charvalue 0");
		Assert.False(Active("Spy") || Active("Buybtn"));
		Assert.True(Active("Rookie") && Active("Selectbtn"));
		Run("Mainmenu charvalue 2");
		Assert.Equal("Coins : 1000", Get<Text>("Price").text);
		Assert.Equal("Commando", Get<Text>("Charactername").text);
		Assert.Equal("Strong and steady.", Get<Text>("Characterinfo").text);
	}

	[Fact]
	public void BuyACharacterWithEnoughCoinsOnly()
	{
		Start(0, "set coins 600");
		Run("Mainmenu play", "Mainmenu charvalue 1", "Mainmenu buycharacter");
		// 600 coins less Spy's 500 leaves 100.
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("characterunlocked1"));
		Assert.True(Active("Selectbtn"));
		// Commando costs 1000, more than the 100 left, so the error shows and nothing is spent.
		Run("Mainmenu charvalue 2", "Mainmenu buycharacter");
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.True(Active("Errortext") && Active("Buybtn"));
		Engine.Run(2);
		Assert.False(Active("Errortext"));
		Run("Mainmenu buycharacter", "Mainmenu charactererrorclose");
		Assert.False(Active("Errortext"));
		Assert.True(Active("Characters"));
	}

	[Fact]
	public void ChooseTheCharacterUnlocksLevelsUpToTheUnlockedOne()
	{
		Start(0, "set Unlockedmode 1", "set UnlockedLevels 2");
		string output = Run("Mainmenu play", "Mainmenu charvalue 1", "Mainmenu characterselect");
		Assert.Equal(1, PlayerPrefs.GetInt("Character"));
		Assert.True(Active("LevelPanel"));
		for (int i = 0; i < 20; i++)
		{
			// With mode 1 and level 2 unlocked, buttons 0 to 7 are enabled and the rest show their
			// lock.
			Assert.Equal(i <= 7, Get<Button>("Level" + i).enabled);
			Assert.Equal(i > 7, Find("Level" + i).transform.GetChild(0).gameObject.activeSelf);
		}
		Assert.Contains("interstitial", output);
	}

	[Fact]
	public void PickModeAndLevel()
	{
		Start(0);
		// Both numbers reach the methods as ints, since Do parses a third word that is a number.
		string output = Run("Mainmenu Modebtn 2", "Mainmenu Levelbtn 3");
		Assert.Equal(2, PlayerPrefs.GetInt("Selectedmode"));
		Assert.Equal(3, PlayerPrefs.GetInt("Selectedlevel"));
		Assert.Contains("Loading scene 1", output);
		Assert.True(Active("GameManager"));
	}

	[Fact]
	public void BackAndSettingsPanels()
	{
		Start(0);
		Run("Mainmenu play", "Mainmenu backcharacter");
		Assert.False(Active("CharacterPanel") || Active("Characters"));
		Run("Mainmenu Setting");
		Assert.True(Active("SettingPanel"));
		Run("Mainmenu backSetting");
		Assert.False(Active("SettingPanel"));
		Run("Mainmenu Setting", "Mainmenu backmode");
		Assert.False(Active("SettingPanel"));
		Assert.True(Active("Characters"));
		Run("Mainmenu characterselect", "Mainmenu backlevel");
		Assert.False(Active("LevelPanel"));
	}

	[Fact]
	public void SoundToggleSwitchesSoundAndMusic()
	{
		Start(0);
		Run("Mainmenu Sound");
		// One tap from the fresh state turns both Sound and Music to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound") + PlayerPrefs.GetInt("Music"));
		Assert.False(Active("Music") || Get<AudioListener>("Main Camera").enabled);
		Assert.Equal("SoundOff", Get<Image>("Soundbtn").sprite.name);
		Run("Mainmenu Sound");
		Assert.Equal(2, PlayerPrefs.GetInt("Sound") + PlayerPrefs.GetInt("Music"));
		Assert.True(Active("Music") && Get<AudioListener>("Main Camera").enabled);
		Assert.Equal("SoundOn", Get<Image>("Soundbtn").sprite.name);
	}

	[Fact]
	public void WatchedVideoGivesCoinsSkippedGivesNone()
	{
		Start(0, "set coins 10");
		Run("Mainmenu Watchvideo");
		// A finished video adds 300 to the 10 coins.
		Assert.Equal(310, PlayerPrefs.GetInt("coins"));
		// A skipped result adds nothing and the key is expected cleared to 0.
		Run("set rewardvdo 2", "wait 0.1");
		Assert.Equal(310, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("rewardvdo"));
	}

	[Fact]
	public void Links()
	{
		Start(0);
		string output = Run("Mainmenu More", "Mainmenu Rateus", "Mainmenu Leaderboard");
		// More is expected to open the developer's store page.
		Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example+Publisher", output);
		Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.examplepublisher.", output);
		Assert.Contains("Leaderboard shown", output);
	}

	[Fact]
	public void BackKeyOpensAndClosesTheExitDialog()
	{
		Start(0);
		Run("key Escape");
		Assert.True(Active("ExitPanel"));
		Run("key Escape");
		Assert.False(Active("ExitPanel"));
		// noexit closes the dialog without quitting.
		Run("key Escape", "Mainmenu noexit");
		Assert.False(Active("ExitPanel") || Engine.Quit);
		Run("Mainmenu yesexit");
		// yesexit calls Application.Quit, which sets Engine.Quit and would end Main's loop.
		Assert.True(Engine.Quit);
	}
}
