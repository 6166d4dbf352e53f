/*
 * Plays the level scene through Example's host and checks GameManager, UIManager and
 * PlayerSpawnPoint by the objects they leave active and the PlayerPrefs they write. Most tests
 * open scene 1 with SceneTest's Start, type commands with Run and read objects with Find, Get and
 * Active. Run's returned text holds what was printed, as the checks on "Loading scene" show.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void StartALevelFindsWhatSpawnsLate()
	{
		// Open is used instead of Start so UI(Clone) can be hidden before the first frame.
		Example.Open(1);
		GameObject ui = Find("UI(Clone)");
		// With its parent hidden, Joystick and Map are inactive in the hierarchy and cannot be
		// found by tag.
		ui.SetActive(false);
		Run("set Sound 0");
		Engine.Frame();
		GameManager manager = Get<GameManager>("GameManager");
		Assert.Equal("0", manager.Scoretext.GetComponent<Text>().text);
		Assert.Equal("", manager.Scoreanim.GetComponent<Text>().text);
		Assert.False(Active("AudioListener"));
		Assert.Equal("Camera2", manager.Camera[1].name);
		// Nothing is found while the UI is hidden.
		Assert.Null(manager.Joystick);
		ui.SetActive(true);
		// Two seconds (64 frames) after the UI shows, the manager is expected to have found both.
		Engine.Run(2);
		Assert.Equal("Joystick", manager.Joystick.name);
		Assert.Equal("Map", manager.Map.name);
		Assert.Same(ui, typeof(GameManager).GetField("UI", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager));
	}

	[Fact]
	public void ScoreAndKills()
	{
		Start(1);
		Run("GameManager Addscore", "GameManager AddEnemy");
		GameManager manager = Get<GameManager>("GameManager");
		// A range is checked because the amount added varies.
		Assert.InRange(manager.Score, 100, 399);
		Assert.Equal("" + manager.Score, Get<Text>("Score").text);
		Assert.Equal("+" + manager.Score, Get<Text>("Scoreanim").text);
		Assert.True(Get<Animator>("Scoreanim").enabled);
		Assert.Equal(1, manager.Enemieskilled);
		// Half a second is 16 frames, after which Scoreanim is expected hidden again.
		Engine.Run(0.5f);
		Assert.False(Active("Scoreanim"));
	}

	[Fact]
	public void PauseAndResume()
	{
		Start(1);
		Run("GameManager Pause");
		Assert.False(Active("Map") || Active("Joystick"));
		Assert.True(Active("Pausepanel"));
		Assert.Equal(0, Time.timeScale);
		Run("GameManager Resume");
		Assert.True(Active("Map") && Active("Joystick"));
		Assert.False(Active("Pausepanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ChangeCamera()
	{
		Start(1);
		Run("GameManager ChangeCamera");
		Assert.False(Active("Camera1"));
		Assert.True(Active("Camera2"));
		Run("GameManager ChangeCamera");
		Assert.True(Active("Camera1"));
		Assert.False(Active("Camera2"));
	}

	[Fact]
	public void WeaponIcon()
	{
		// The extra commands run after the scene opens; weaponMode is expected back at 0 once the
		// icon changes.
		Start(1, "set GameManager.Weaponname BaseballBat", "set GameManager.weaponMode 1");
		GameManager manager = Get<GameManager>("GameManager");
		Assert.Equal("BaseballBat", Get<Image>("Weapon").overrideSprite.name);
		Assert.Equal(0, manager.weaponMode);
		Run("set GameManager.weaponMode 2");
		Engine.Frame();
		Assert.Equal("Unarmed", Get<Image>("Weapon").overrideSprite.name);
		Assert.Equal(0, manager.weaponMode);
	}

	[Fact]
	public void LifeForAVideoWaitsForTheLifePanel()
	{
		Start(1);
		GameManager manager = Get<GameManager>("GameManager");
		GameObject player = Find("Player");
		player.SetActive(false);
		manager.Joystick.SetActive(false);
		manager.Map.SetActive(false);
		// isDead is static, so it is set by hand to stage a dead player.
		PlayerCombat.isDead = true;
		Run("GameManager Watchvideo", "UIManager ShowMenu LifePanel", "wait 2");
		Assert.False(Active("LifePanel") || PlayerCombat.isDead);
		Assert.True(player.activeSelf && manager.Joystick.activeSelf && manager.Map.activeSelf);
		// The player is expected at the spawn point's z of -5.
		Assert.Equal(-5, player.transform.position.z);
		// A rewardvdo of 2 means skipped, so no life is given and the key is expected cleared to
		// 0.
		Run("UIManager ShowMenu LifePanel", "set rewardvdo 2", "wait 2");
		Assert.True(Active("LifePanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("rewardvdo"));
	}

	[Fact]
	public void SkipShowsGameOver()
	{
		Start(1);
		string output = Run("UIManager ShowMenu LifePanel", "GameManager Skip");
		Assert.True(Active("GameOver"));
		Assert.False(Active("LifePanel"));
		Assert.Contains("interstitial", output);
	}

	[Fact]
	public void NextLevelStepsOnUntilReplacedByTheUnlockedOne()
	{
		(int, int) Next(int unlockedMode, int unlockedLevel, int mode, int level)
		{
			Start(1, "set Unlockedmode " + unlockedMode, "set UnlockedLevels " + unlockedLevel, "set Selectedmode " + mode, "set Selectedlevel " + level);
			Assert.Contains("Loading scene 1", Run("GameManager Next"));
			return (PlayerPrefs.GetInt("Selectedmode"), PlayerPrefs.GetInt("Selectedlevel"));
		}
		// From mode 3 level 2 with mode 3 level 4 unlocked, the level steps on to 3.
		Assert.Equal((3, 3), Next(3, 4, 3, 2));
		// Level 4 of mode 1 rolls over to level 0 of mode 2.
		Assert.Equal((2, 0), Next(3, 4, 1, 4));
		// At the unlocked level itself, the selection stays.
		Assert.Equal((3, 4), Next(3, 4, 3, 4));
		// Past the unlocked progress, the selection becomes the unlocked mode and level.
		Assert.Equal((1, 4), Next(1, 4, 0, 2));
		Assert.Equal((1, 2), Next(1, 2, 0, 0));
	}

	[Fact]
	public void RestartAndMainmenuClearDeath()
	{
		Start(1);
		GameObject ui = Find("UI(Clone)");
		PlayerCombat.isDead = true;
		Assert.Contains("Loading scene 1", Run("GameManager Restart"));
		// A destroyed GameObject compares equal to null through Object's ==, so the old UI reads
		// as gone.
		Assert.True(ui == null && Active("GameManager"));
		Assert.False(PlayerCombat.isDead);
		PlayerCombat.isDead = true;
		Assert.Contains("Loading scene 0", Run("GameManager Mainmenu"));
		Assert.False(PlayerCombat.isDead);
		Assert.True(Active("Mainmenu"));
	}
}
