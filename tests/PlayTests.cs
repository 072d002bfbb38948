// Jobs 8 to 13: aiming and shooting, winning, losing and continuing, the friend hit, the time
// mode's countdown, and the in-game controls.
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test enters a level through Play.Level and plays it with press, drag, release and wait,
/// reading state from the bow's single instance.
/// </summary>
public class PlayTests
{
	static Bow TheBow => Bow.BowInstance;

	[Fact]
	public void HoldPullsAndZoomsDragAimsAndReleaseFiresTheArrow ()
	{
		Level (1);
		Assert.Equal ("Canvas/Details/Arcade/Arrows: shown \"Arrows : 5\"", Show ("Canvas/Details/Arcade/Arrows"));
		Do ("press", "wait 0.5");
		Assert.True (TheBow.isZooming);
		// A 200-pixel drag right during the hold sets power to 3000, narrows the view below 35 and
		// turns the bow 45 degrees about y. The arrow then leaves at speed 60.
		Do ("drag 200 0", "wait 0.5");
		Assert.Equal (3000, TheBow.power);
		Assert.True (TheBow.cam.fieldOfView < 35);
		Assert.Equal (45, GameObject.Find (BowObject).transform.localEulerAngles.y, 1);
		Do ("release", "wait 0.1");
		var arrow = GameObject.Find ("Arrow(Clone)");
		Assert.Equal (60, arrow.GetComponent<Rigidbody> ().velocity.magnitude, 0);
		// The player model hides while the arrow flies. It comes back, with one arrow fewer, once
		// the arrow is gone about 2 s later.
		Assert.Contains ("hidden", Show (BowObject + "/Bow/Player"));
		Do ("wait 2.1");
		Assert.False (arrow);
		Assert.Equal ("Canvas/Details/Arcade/Arrows: shown \"Arrows : 4\"", Show ("Canvas/Details/Arcade/Arrows"));
		Assert.Contains ("shown", Show (BowObject + "/Bow/Player"));
		Assert.Contains ("shown", Show ("FPSController/Canvas/Pause"));
		NoExceptions ();
	}

	[Fact]
	public void TheAnimatedGirlStopsWhileTheArrowFliesAndMovesAgainAfter ()
	{
		Level (1, 3, ("unlocklevels", 3));
		var girl = GameObject.Find ("Level3(Clone)/Britney").GetComponent<Animator> ();
		Assert.Equal ("UpDown", girl.state);
		Assert.Equal (4, Pref ("SplitApple"));
		// The friend's Animator is off while the arrow flies and on again after it.
		Do ("press", "wait 0.5", "drag 0 20", "release");
		Assert.False (girl.enabled);
		Do ("wait 2.1");
		Assert.True (girl.enabled);
		NoExceptions ();
	}

	[Fact]
	public void ATapShorterThanAFifthOfASecondFiresNothing ()
	{
		Level (1);
		// A press held only 0.1 s fires nothing and spends no arrow.
		Do ("press", "wait 0.1", "release", "wait 2");
		Assert.Null (GameObject.Find ("Arrow(Clone)"));
		Assert.Equal (5, TheBow.Arrows);
	}

	[Fact]
	public void AnArrowAimedAtAnAppleFliesSlowlyAndCountsItOnce ()
	{
		Level (1);
		// A shot with no drag is aimed at an apple. 0.02 s after release, time runs at a quarter
		// speed and the arrow carries the apple-holding child.
		Do ("press", "wait 0.5", "release", "wait 0.02");
		Assert.Equal (0.25f, Time.timeScale);
		Assert.Contains ("shown", Show ("Arrow(Clone)/ObjHoldMac"));
		Do ("wait 0.8");
		Assert.Equal ("Canvas/Details/Target/Targets: shown \"Targets : 1\"", Show ("Canvas/Details/Target/Targets"));
		Assert.Equal (1f, Time.timeScale);
		Do ("wait 0.1");
		Assert.Null (GameObject.Find ("Arrow(Clone)"));
		Do ("wait 2");
		// A second shot along the same line leaves SplitApple at 1, so an apple already hit is not
		// counted twice.
		Shoot ();
		Assert.Equal (1, Pref ("SplitApple"));
		NoExceptions ();
	}

	[Fact]
	public void AllApplesHitWinsTheLevelAndUnlocksTheNext ()
	{
		Level (1);
		// Ads shown before the win are counted first, so only this win's interstitial is checked.
		int ads = Count ("interstitial shown");
		Shoot ();
		Shoot ("drag 10 0", 3);
		Assert.Contains ("shown", Show ("Canvas/LevelCompletionPanel"));
		Assert.Equal ("Canvas/LevelCompletionPanel/LevelUpText: shown \"Level 1 Completed\"", Show ("Canvas/LevelCompletionPanel/LevelUpText"));
		Assert.Contains ("shown", Show ("GameOver_ScrollView/Gameover/Won"));
		Assert.Equal (2, Pref ("unlocklevels"));
		Assert.Equal (ads + 1, Count ("interstitial shown"));
		// On a first win of the newest level, checklevelgemstatus raises the diamonds from 5 to 6.
		// With 2 levels unlocked, no rate panel appears.
		Do ("call " + BowObject + " checklevelgemstatus");
		Assert.Equal (6, Pref ("diamond"));
		Assert.Contains ("hidden", Show ("Canvas/RatePanel"));
		NoExceptions ();
	}

	[Fact]
	public void EveryLevelStartsWithItsApplesAndALaterOneIsWonByHittingThem ()
	{
		for (int level = 1; level <= 40; level++)
		{
			Level (1, level, ("unlocklevels", 40));
			// The objects tagged Player are the level's apples, as many as SplitApple.
			Assert.Equal (Pref ("SplitApple"), GameObject.FindGameObjectsWithTag ("Player").Length);
			Assert.Equal ($"Canvas/Details/Target/Targets: shown \"Targets : {Pref ("SplitApple")}\"", Show ("Canvas/Details/Target/Targets"));
			NoExceptions ();
		}
		Level (1, 7, ("unlocklevels", 7));
		Shoot ();
		Shoot ("drag 10 0");
		Shoot ("drag -20 0", 3);
		Assert.Equal ("Canvas/LevelCompletionPanel/LevelUpText: shown \"Level 7 Completed\"", Show ("Canvas/LevelCompletionPanel/LevelUpText"));
		// Level 7 is won with three shots, so the unlocked count goes from 7 to 8.
		Assert.Equal (8, Pref ("unlocklevels"));
	}

	[Fact]
	public void WinningAnOlderLevelUnlocksNothingAndGivesNoDiamond ()
	{
		Level (1, 1, ("unlocklevels", 3));
		Shoot ();
		Shoot ("drag 10 0", 3);
		Assert.Equal (3, Pref ("unlocklevels"));
		Do ("call " + BowObject + " checklevelgemstatus");
		Assert.Equal (5, Pref ("diamond"));
	}

	[Fact]
	public void RatePanelShowsAtAMilestoneUntilThePlayerRates ()
	{
		// With 5 levels unlocked, the win shows the rate panel instead of the game-over list.
		Level (1, 1, ("unlocklevels", 5));
		Shoot ();
		Shoot ("drag 10 0", 3);
		Assert.Contains ("shown", Show ("Canvas/RatePanel"));
		Assert.Contains ("hidden", Show ("GameOver_ScrollView"));
		Do ("call " + BowObject + " RateYes");
		Assert.Equal ("market://details?id=com.jaltedex.appleshootergirl", Application.lastURL);
		// After RateYes opened the store page, RateNo closes the panel, and the next win on a
		// retry shows no panel.
		Do ("call " + BowObject + " RateNo");
		Assert.Contains ("hidden", Show ("Canvas/RatePanel"));
		Assert.Contains ("shown", Show ("GameOver_ScrollView"));
		Do ("call GameButtons Retry", "wait 0.5");
		Shoot ();
		Shoot ("drag 10 0", 3);
		Assert.Contains ("hidden", Show ("Canvas/RatePanel"));
	}

	[Fact]
	public void OutOfArrowsOffersContinuesAtRisingCostsThenTheShopThenRetry ()
	{
		Level (1);
		for (int i = 0; i < 5; i++) Shoot ("drag 0 20");
		Do ("wait 1");
		Assert.Contains ("shown", Show ("Canvas/Continuebg"));
		Assert.Contains ("shown", Show ("Canvas/Continuebg/Text2"));
		// The first continue costs 1 diamond and gives 2 arrows, leaving 5 - 1 = 4. The second
		// costs 3, leaving 1. The third would cost 5, more than the 1 left, so the shop opens, and
		// closing it fails the level.
		Assert.Equal ("Canvas/Continuebg/DiamondContinue: shown \"1\"", Show ("Canvas/Continuebg/DiamondContinue"));
		Do ("call " + BowObject + " diamondclick");
		Assert.Equal (2, TheBow.Arrows);
		Assert.Equal (4, Pref ("diamond"));
		Shoot ("drag 0 20");
		Shoot ("drag 0 20");
		Do ("wait 1");
		Assert.Equal ("Canvas/Continuebg/DiamondContinue: shown \"3\"", Show ("Canvas/Continuebg/DiamondContinue"));
		Do ("call " + BowObject + " diamondclick");
		Assert.Equal (1, Pref ("diamond"));
		Shoot ("drag 0 20");
		Shoot ("drag 0 20");
		Do ("wait 1", "call " + BowObject + " diamondclick");
		Assert.Contains ("shown", Show ("Canvas/PurchaseShop"));
		Do ("call " + BowObject + " onclosebuttinclck");
		Assert.Equal ("Canvas/RetryPanel/LevelFailedText: shown \"Level 1 Failed\"", Show ("Canvas/RetryPanel/LevelFailedText"));
		NoExceptions ();
	}

	[Fact]
	public void ContinueCostsRiseOneThreeFiveNineFifteenTwentyFiveFifty ()
	{
		// Seven continues in a row cost 1 + 3 + 5 + 9 + 15 + 25 + 50 = 108 diamonds and give 2
		// arrows each, 14 on top of the 5.
		Level (1, 1, ("diamond", 200), ("DefaultFreeDiamonds", 1));
		var costs = new System.Collections.Generic.List<string> ();
		for (int i = 0; i < 7; i++)
		{
			TheBow.continuelevel ();
			costs.Add (TheBow.diamondcontinue.text);
			TheBow.diamondclick ();
		}
		Assert.Equal (new [] { "1", "3", "5", "9", "15", "25", "50" }, costs);
		Assert.Equal (200 - 108, Pref ("diamond"));
		Assert.Equal (5 + 14, TheBow.Arrows);
	}

	[Fact]
	public void HittingTheFriendMakesHerFallAndFailsTheLevel ()
	{
		Level (1);
		// Aiming 5 pixels down hits the friend. After 0.3 s she plays the fall, her collider is
		// off and her apple drops under gravity.
		Shoot ("drag 0 -5", 0.3f);
		var friend = GameObject.Find ("Level1(Clone)/Britney");
		Assert.Equal ("falling_back_death", friend.GetComponent<Animator> ().state);
		Assert.False (friend.GetComponent<CapsuleCollider> ().enabled);
		var apple = GameObject.Find ("Level1(Clone)/Apple1");
		Assert.False (apple.GetComponent<Rigidbody> ().isKinematic);
		float y = apple.transform.position.y;
		Do ("wait 0.3");
		Assert.True (apple.transform.position.y < y);
		// Aiming is disabled at once, but the retry panel waits for a further 1.2 s.
		Assert.False (GameObject.Find (BowObject).GetComponent<MoveCamera> ().enabled);
		Assert.Contains ("hidden", Show ("Canvas/RetryPanel"));
		Do ("wait 1.2");
		Assert.Contains ("shown", Show ("Canvas/RetryPanel"));
		Assert.Equal ("GameOver_ScrollView/Gameover/GameOverText: shown \"Level 1 Failed\"", Show ("GameOver_ScrollView/Gameover/GameOverText"));
		Assert.Equal ("GameOver_ScrollView/Gameover/DiamondText: shown \"Diamonds : 5\"", Show ("GameOver_ScrollView/Gameover/DiamondText"));
		NoExceptions ();
		// A scene that holds the game-over list hidden: the level fails all the same, and the interstitial comes.
		Level (1);
		GameObject.Find ("GameOver_ScrollView").SetActive (false);
		int ads = Count ("interstitial shown");
		Shoot ("drag 0 -5", 2);
		Assert.Contains ("shown", Show ("Canvas/RetryPanel"));
		Assert.Equal (ads + 1, Count ("interstitial shown"));
		NoExceptions ();
	}

	[Fact]
	public void TimeModeCountsDownWhileNoArrowFliesAndEndsAtZero ()
	{
		Level (2);
		Do ("wait 2");
		// About 2.5 s after entering mode 2 (0.5 s in Level plus 2 s), between 7 and 8 seconds are
		// left, and the text shows them rounded.
		Assert.InRange (TheBow.GamePlayTime, 7, 8);
		Assert.Equal (TheBow.PlayTimeText.text, System.Convert.ToInt32 (TheBow.GamePlayTime).ToString ());
		// While the arrow flies, the clock holds still for the whole second.
		Do ("press", "wait 0.5", "drag 0 20", "release", "wait 0.02");
		var left = Show ("Canvas/Details/Time/PlayTime");
		Do ("wait 1");
		Assert.Equal (left, Show ("Canvas/Details/Time/PlayTime"));
		Do ("wait 9");
		Assert.Equal ("Canvas/Details/Time/PlayTime: shown \"0\"", Show ("Canvas/Details/Time/PlayTime"));
		// At 0, the continue panel shows its time-mode text, and paying puts the clock back
		// between 14.5 and 15.
		Assert.Contains ("shown", Show ("Canvas/Continuebg/Text10"));
		Do ("call " + BowObject + " diamondclick");
		Assert.InRange (TheBow.GamePlayTime, 14.5f, 15);
		NoExceptions ();
	}

	[Fact]
	public void PauseResumeAndEscapeStopAndStartTheGame ()
	{
		Level (1);
		Do ("call " + BowObject + " Pause");
		Assert.Contains ("shown", Show ("Canvas/PausePanel"));
		Assert.Equal (0, Time.timeScale);
		Do ("call " + BowObject + " Resume");
		Assert.Contains ("hidden", Show ("Canvas/PausePanel"));
		Assert.Equal (1, Time.timeScale);
		Do ("key Escape");
		Assert.Contains ("shown", Show ("Canvas/PausePanel"));
		Do ("key Escape");
		Assert.Contains ("hidden", Show ("Canvas/PausePanel"));
		// Pause has no effect while an arrow is in flight.
		Do ("press", "wait 0.5", "release", "call " + BowObject + " Pause");
		Assert.Contains ("hidden", Show ("Canvas/PausePanel"));
	}

	[Theory]
	[InlineData ("GameButtons Retry", 2, false)]
	[InlineData ("GameButtons NextLevel", 1, false)]
	[InlineData ("GameButtons Home", 0, true)]
	[InlineData ("OnlyForPrefabs Retry", 2, true)]
	[InlineData ("OnlyForPrefabs NextLevel", 1, false)]
	[InlineData ("OnlyForPrefabs Home", 0, true)]
	[InlineData (BowObject + " Retry", 2, true)]
	[InlineData (BowObject + " NextLevel", 1, false)]
	[InlineData (BowObject + " Home", 0, true)]
	public void RetryNextLevelAndHomeLoadTheirScenesAtFullSpeed (string button, int scene, bool fromPause)
	{
		// With fromPause set, the button is pressed after Pause set timeScale to 0, and the new
		// scene must still run at 1.
		Level (1);
		if (fromPause) Do ("call " + BowObject + " Pause");
		Do ("call " + button, "wait 0.1");
		Assert.Equal (scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
		Assert.Equal (1, Time.timeScale);
		NoExceptions ();
	}
}
