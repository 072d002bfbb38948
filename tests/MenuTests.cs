// Jobs 4 to 7: the main menu, the mode choice, the environments and the level choice.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Each test drives the menu with text commands ("call Object Method arg", "key", "wait") and reads
/// panels back as "shown" or "hidden". Tests run one at a time because they share the prefs and the
/// log.
/// </summary>
public class MenuTests
{
	[Fact]
	public void FirstStartGivesFiveDiamondsOnce ()
	{
		// Both starts get the same temporary file, so the second start reads back the prefs the
		// first one wrote.
		var file = Path.GetTempFileName ();
		Scenes.Start (file);
		Assert.Equal ("Canvas/MenuPanel/Diamonds: shown \"5\"", Show ("Canvas/MenuPanel/Diamonds"));
		PlayerPrefs.SetInt ("diamond", 3);
		PlayerPrefs.Save ();
		// The second start shows the saved 3 rather than 5, so the free diamonds are given only
		// once.
		Scenes.Start (file);
		Assert.Equal ("Canvas/MenuPanel/Diamonds: shown \"3\"", Show ("Canvas/MenuPanel/Diamonds"));
		File.Delete (file);
	}

	[Fact]
	public void StartClosesTheOpenSettingsThenShowsTheModes ()
	{
		Start ();
		var animator = Find<Animator> ("Canvas/MenuPanel");
		Do ("call MainScript Settings", "wait 0.7");
		Assert.Equal ("Settings", animator.state);
		// GameStart with Settings open first plays SettingsClose. The mode panel stays hidden
		// until the 0.7 s wait, and then the Settings button is interactable again.
		Do ("call MainScript GameStart");
		Assert.Equal ("SettingsClose", animator.state);
		Assert.Contains ("hidden", Show ("Canvas/ModePanel"));
		Do ("wait 0.7");
		Assert.Contains ("shown", Show ("Canvas/ModePanel"));
		Assert.Contains ("hidden", Show ("Canvas/MenuPanel"));
		Assert.True (Find<Button> ("Canvas/MenuPanel/Settings").interactable);
	}

	[Fact]
	public void EscapeOpensTheExitPanelOrStepsBack ()
	{
		Start ();
		Do ("key Escape");
		Assert.Contains ("shown", Show ("Canvas/ExitPanel"));
		Do ("wait 0.2");
		// 0.2 s after the exit panel opens, PlayNow's scale has moved off 1, so its pulse is
		// running.
		Assert.NotEqual (1f, GameObject.Find ("Canvas/ExitPanel/PlayNow").transform.localScale.x);
		// Escape closes whatever panel is open: first the exit panel, then the help panel opened
		// after it.
		Do ("key Escape", "call MainScript HelpButton", "key Escape");
		Assert.Contains ("hidden", Show ("Canvas/ExitPanel"));
		Assert.Contains ("hidden", Show ("Canvas/HelpPanel"));
		Do ("call MainScript Rateit", "key Escape", "key Escape");
		Assert.Contains ("hidden", Show ("Canvas/RateusPanel"));
		Do ("call MainScript AddDiamonds", "key Escape");
		Assert.Contains ("hidden", Show ("Canvas/PurchasePanel"));
		// From the environment picker, Escape steps back one screen at a time: to the mode panel,
		// then to the menu.
		Do ("call MainScript GameStart", "call ManageModes ModeSelection 1", "key Escape");
		Assert.Contains ("shown", Show ("Canvas/ModePanel"));
		Do ("key Escape");
		Assert.Contains ("shown", Show ("Canvas/MenuPanel"));
		NoExceptions ();
	}

	[Fact]
	public void PlaymoreStaysAndNoQuitsUnlessAPanelIsOpen ()
	{
		Start ();
		Do ("key Escape", "call MainScript Playmore");
		Assert.Contains ("hidden", Show ("Canvas/ExitPanel"));
		// No with the help panel open only closes it. The second No, with no panel open, sets
		// Engine.quit.
		Do ("call MainScript HelpButton", "call MainScript No");
		Assert.False (Engine.quit);
		Assert.Contains ("hidden", Show ("Canvas/HelpPanel"));
		Do ("call MainScript No");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RateitAndTheCrossPromotionAdOpenTheirPages ()
	{
		Start ();
		Do ("call MainScript Rateit");
		Assert.Contains ("shown", Show ("Canvas/RateusPanel"));
		Do ("call MainScript OpenCrossPromoAd");
		Assert.Equal ("market://details?id=com.jaltedex.cookinggame", Application.lastURL);
	}

	[Fact]
	public void BoughtNoAdsAndUnlockAllButtonsAreHidden ()
	{
		// The before action writes the prefs ahead of the scene's start, so the first menu already
		// sees the no-ads purchase and all 40 levels unlocked.
		Start (() => { PlayerPrefs.SetInt ("AppleShooterGirlNoAds", 1); PlayerPrefs.SetInt ("unlocklevels", 40); });
		Assert.Contains ("hidden", Show ("Canvas/MenuPanel/NoAdsButton"));
		Assert.Contains ("hidden", Show ("Canvas/MenuPanel/UnlockAllLevels"));
		Assert.Contains ("hidden", Show ("Canvas/MenuPanel/Noads"));
		NoExceptions ();
	}

	[Fact]
	public void ModeChoiceIsSavedAndShowsTheEnvironments ()
	{
		Start ();
		Do ("call MainScript GameStart", "call ManageModes ModeSelection 2");
		Assert.Equal (2, Pref ("SelectedModeNo"));
		Assert.Contains ("shown", Show ("Canvas/Environ_Selection"));
		Assert.Contains ("hidden", Show ("BackgroundCanvas"));
	}

	[Fact]
	public void PickedEnvironmentOpensWithItsListAndBackReturnsToThePickerOnce ()
	{
		Start ();
		Do ("call MainScript GameStart", "call ManageModes ModeSelection 1", "call ManageEnvs SelectedEnv 2", "wait 0.1");
		Assert.Contains ("shown", Show ("World/Env2"));
		Assert.Contains ("hidden", Show ("World/Env1"));
		Assert.Contains ("shown", Show ("Levels/Env2LevelList"));
		Assert.Contains ("hidden", Show ("Levels/Env1LevelList"));
		Assert.Equal ("Sky2", RenderSettings.skybox.name);
		Do ("call ManageEnvs Back", "wait 0.1");
		Assert.Contains ("shown", Show ("Canvas/Environ_Selection"));
		Assert.Contains ("hidden", Show ("Canvas/MenuPanel"));
		// isUserComingBackFromLevels reads 0 after Back, so the return to the picker happens only
		// once.
		Assert.Equal (0, Pref ("isUserComingBackFromLevels"));
	}

	[Theory]
	[InlineData (12, 10, "Env1")]
	[InlineData (12, 13, "Env2")]
	[InlineData (25, 26, "Env3")]
	[InlineData (35, 36, "Env4")]
	public void NextLevelFromAGameOverOpensTheEnvironmentOfTheNextLevel (int level, int unlocked, string env)
	{
		// Level(1) plays level 1 of mode 1. The prefs written afterwards make the game over look
		// like one on the given level with the given count unlocked. For 12 with 13 unlocked,
		// level 13 lies in Env2, since (13 - 1) / 10 + 1 = 2 as in Play.Level. With only 10
		// unlocked, Env1 is expected.
		Level (1);
		PlayerPrefs.SetInt ("SelectedLevelIndex", level);
		PlayerPrefs.SetInt ("unlocklevels", unlocked);
		Do ("call GameButtons NextLevel", "wait 0.1");
		Assert.Contains ("shown", Show ("World/" + env));
		Assert.Equal (0, Pref ("UserClickedOnNextLevelFromGameOver"));
	}

	[Fact]
	public void GetSelectedIndexOpensTheEnvironmentAfterTheCurrentOne ()
	{
		Start (() => PlayerPrefs.SetInt ("currentselectedenv", 2));
		// Env3 is one past the 2 stored before start, even though Env1 was the environment picked
		// last.
		Do ("call ManageEnvs SelectedEnv 1", "call ManageEnvs GetSelectedIndex");
		Assert.Contains ("shown", Show ("World/Env3"));
		Assert.Contains ("shown", Show ("Levels/Env3LevelList"));
	}

	[Fact]
	public void OnlyUnlockedLevelsCanBeChosenAndChoosingStartsTheLevel ()
	{
		Start ();
		// With unlocklevels 1, Level2's button is not interactable, so choosing it only prints
		// that.
		Do ("call ManageEnvs SelectedEnv 1", "call Levels/Env1LevelList/Level2 SelectLevel 2");
		Assert.True (Printed ("Level2: not interactable"));
		Assert.Equal (1, Pref ("unlocklevels"));
		Do ("call Levels/Env1LevelList/Level1 SelectLevel 1", "wait 0.1");
		// Build index 2 is the scene a level plays in, and level 1 stores 2 apples to split.
		Assert.Equal (2, UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
		Assert.Equal (1, Pref ("SelectedLevelIndex"));
		Assert.Equal (2, Pref ("SplitApple"));
		NoExceptions ();
	}

	[Fact]
	public void UnlockAllBoughtOpensEveryLevel ()
	{
		Start ();
		// The first purchase attempt prints a failure. Bought then raises the store's success
		// event directly, and RefreshUnlockButtons makes level 40 interactable and hides the
		// unlock-all button.
		Do ("call ManageEnvs SelectedEnv 4", "call InApp_NoAds InitializeKey", "call ManageEnvs UnlockAllLevels", "wait 0.1");
		Assert.True (Printed ("purchase of com.jaltedex.appleshootergirlnew.unlockalllevels failed"));
		Bought ("unlockalllevels");
		Do ("call ManageEnvs RefreshUnlockButtons");
		Assert.True (Find<Button> ("Levels/Env4LevelList/Level40").interactable);
		Assert.Contains ("hidden", Show ("Levels/UnlockAll"));
		NoExceptions ();
	}
}
