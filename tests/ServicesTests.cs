// Jobs 1 to 3 and 14 to 16: the launch ad, the banner, the interstitial, purchases, the cross
// promotion and the social and rating links.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using GoogleMobileAds.Api;
using Prime31;
using SkiaSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ServicesTests
{
	/// <summary>
	/// Passed to Start as its setup by the launch-ad tests that want the slower answer time;
	/// AdRequest.AnswerSeconds is set to 1.5 before the game runs, while TheTimeoutClosesTheCanvas
	/// sets 30 instead.
	/// </summary>
	static void SlowAds () => AdRequest.AnswerSeconds = 1.5f;

	[Fact]
	public void LaunchAdIsShownOnceItLoadsBehindTheLoadingCanvas ()
	{
		Start (SlowAds);
		// Right after start the loading canvas must be up, since the launch ad is still being
		// requested.
		Assert.Contains ("shown", Show ("LoadingCanvas"));
		Do ("wait 0.6");
		// After 0.6 seconds the interstitial is expected to be shown, the canvas hidden and the
		// launch-ad state Completed.
		Assert.True (Printed ("interstitial shown"));
		Assert.Contains ("hidden", Show ("LoadingCanvas"));
		Assert.Equal (GameStartup.State.Completed, GameStartup.instance.launchAdState);
		// Goes from the menu into an environment and back, then waits; the single "interstitial
		// loaded" asserted next shows that coming back to the menu does not request a second
		// launch ad.
		Do ("call MainScript GameStart", "call ManageModes ModeSelection 1", "call ManageEnvs SelectedEnv 1", "call ManageEnvs Back", "wait 2");
		Assert.Equal (1, Count ("interstitial loaded"));
		Assert.Contains ("hidden", Show ("LoadingCanvas"));
		NoExceptions ();
	}

	[Theory]
	[InlineData (false, 0)]
	[InlineData (true, 1)]
	public void OfflineOrWithNoAdsTheCanvasGoesAtOnceAndNothingIsAsked (bool online, int noAds)
	{
		// The two rows cover being offline without a purchase and being online after buying no
		// ads; in both, the canvas must be hidden from the start.
		Start (() => {
			if (!online) Application.internetReachability = NetworkReachability.NotReachable;
			PlayerPrefs.SetInt ("AppleShooterGirlNoAds", noAds);
		});
		Assert.Contains ("hidden", Show ("LoadingCanvas"));
		// Coming online between pause and resume must still not start a request, and no line
		// containing "interstitial" may be printed at all.
		Do ("pause", "online", "resume", "wait 2");
		Assert.Contains ("hidden", Show ("LoadingCanvas"));
		Assert.False (Printed ("interstitial"));
		NoExceptions ();
	}

	[Fact]
	public void AFailedRequestClosesTheCanvas ()
	{
		Start (SlowAds);
		// The connection drops while the 1.5-second request is still pending, so the request fails
		// before it can answer.
		Do ("offline", "wait 0.6");
		Assert.True (Printed ("interstitial failed to load"));
		Assert.Contains ("hidden", Show ("LoadingCanvas"));
		Assert.Equal (GameStartup.State.Failed, GameStartup.instance.launchAdState);
	}

	[Fact]
	public void PausedWhileRequestingDropsTheRequestAndAsksAgainOnReturn ()
	{
		Start (SlowAds);
		// Pausing during the request hides the canvas, and the following second must pass without
		// any load being printed.
		Do ("pause");
		Assert.Contains ("hidden", Show ("LoadingCanvas"));
		Do ("wait 1");
		Assert.False (Printed ("interstitial loaded"));
		// Resuming shows the canvas again and asks anew; after 1.6 more seconds exactly one
		// interstitial has been shown.
		Do ("resume");
		Assert.Contains ("shown", Show ("LoadingCanvas"));
		Do ("wait 1.6");
		Assert.Equal (1, Count ("interstitial shown"));
		NoExceptions ();
	}

	[Fact]
	public void TheTimeoutClosesTheCanvas ()
	{
		Start (() => AdRequest.AnswerSeconds = 30);
		// With a 30-second answer time, the canvas is still shown at 13.9 seconds and hidden by
		// 14.1, so the timeout falls between them.
		Do ("wait 13.9");
		Assert.Contains ("shown", Show ("LoadingCanvas"));
		Do ("wait 0.2");
		Assert.Contains ("hidden", Show ("LoadingCanvas"));
		// At 13.9 + 0.2 + 16 = 30.1 seconds the request's answer time has passed, yet no load may
		// be printed.
		Do ("wait 16");
		Assert.False (Printed ("interstitial loaded"));
		NoExceptions ();
	}

	[Fact]
	public void BannerShowsAtTheBottomUnlessAdsWereBoughtAndGoesWithItsScene ()
	{
		Start ();
		Assert.True (Printed ("banner shown at Bottom"));
		Do ("call ManageEnvs SelectedEnv 1");
		Assert.True (Printed ("banner removed"));
		// A second start with the no-ads pref already set to 1 must print no banner line at all.
		Start (() => PlayerPrefs.SetInt ("AppleShooterGirlNoAds", 1));
		Do ("wait 1");
		Assert.False (Printed ("banner"));
	}

	[Fact]
	public void InterstitialBetweenLevelsIsLeftOutOnceAdsAreBought ()
	{
		Level (1);
		// The interstitials counted so far are the baseline, so the level's own ad is checked as
		// exactly one more.
		int ads = Count ("interstitial shown");
		Shoot ("drag 0 -5", 2);
		Assert.Equal (ads + 1, Count ("interstitial shown"));
		// The pref is set during play, so the retried level, shot the same way, must not add
		// another interstitial.
		PlayerPrefs.SetInt ("AppleShooterGirlNoAds", 1);
		Do ("call GameButtons Retry", "wait 1");
		Shoot ("drag 0 -5", 2);
		Assert.Equal (ads + 1, Count ("interstitial shown"));
	}

	[Fact]
	public void TheStoreAnswersUnpaidSoAPurchaseGrantsNothing ()
	{
		Start ();
		// The store reports billing as unavailable, so both purchases below fail and the diamonds
		// stay at the starting 5 while the no-ads pref stays 0.
		Assert.True (Printed ("billing: set up: billing is not available"));
		Do ("call MainScript AddDiamonds", "call InApp_NoAds buy100gems", "call MainScript NoAds", "wait 0.1");
		Assert.True (Printed ("purchase of com.jaltedex.appleshootergirlnew.100diamonds failed"));
		Assert.True (Printed ("purchase of com.jaltedex.appleshootergirlnew.noads failed"));
		Assert.Equal (5, Pref ("diamond"));
		Assert.Equal (0, Pref ("AppleShooterGirlNoAds"));
	}

	[Fact]
	public void NoAdsBoughtInTheMenuHidesItsButtonsAndStopsTheAds ()
	{
		Start ();
		Bought ("noads");
		Assert.Equal (1, Pref ("AppleShooterGirlNoAds"));
		Assert.Contains ("hidden", Show ("Canvas/MenuPanel/NoAdsButton"));
		Do ("key Escape");
		Assert.Contains ("hidden", Show ("Canvas/ExitPanel/ExitNoAds"));
		Do ("call ManageEnvs SelectedEnv 1", "wait 1");
		// Only the banner from startup is counted; entering an environment after the purchase
		// shows none.
		Assert.Equal (1, Count ("banner shown"));
		NoExceptions ();
	}

	[Fact]
	public void DiamondsBoughtAddToTheCountAndItsText ()
	{
		const string product = "100diamonds";
		const int diamonds = 100;
		Start ();
		Bought (product);
		// The menu text must read 5 + 100 = 105 straight after the purchase is reported.
		Assert.Equal ("Canvas/MenuPanel/Diamonds: shown \"" + (5 + diamonds) + "\"", Show ("Canvas/MenuPanel/Diamonds"));
		Level (1);
		// The second purchase is started from inside level 1; afterwards the pref and the bow's
		// diamond text are both expected to read 105, and psuccess to be set.
		Do ("call InApp_NoAds InitializeKey", "call InApp_NoAds buy15gems", "wait 0.1");
		Bought (product);
		Assert.Equal (5 + diamonds, Pref ("diamond"));
		Assert.Equal ((5 + diamonds).ToString (), Bow.BowInstance.diamondtext.text);
		Assert.True (Bow.BowInstance.psuccess);
		NoExceptions ();
	}

	[Fact]
	public void PricesAreKeptWhenTheStoreListsThem ()
	{
		Start ();
		// An inventory answer with no owned purchases and two listed products; each price is
		// expected under its own pref key, with ProductPriceInitializedStatus set to 1.
		Store ("queryInventorySucceededEvent", new List<GooglePurchase> (), new List<GoogleSkuInfo> {
			new GoogleSkuInfo { productId = "com.jaltedex.appleshootergirlnew.noads", price = "$0.99" },
			new GoogleSkuInfo { productId = "com.jaltedex.appleshootergirlnew.unlockalllevels", price = "$2.99" } });
		Assert.Equal ("$0.99", PlayerPrefs.GetString ("APPLECoinsLocalizedPriceFor_NoAds"));
		Assert.Equal ("$2.99", PlayerPrefs.GetString ("APPLEDiamondsLocalizedPriceFor_unlock"));
		Assert.Equal (1, Pref ("ProductPriceInitializedStatus"));
	}

	static byte[] WebPIcon ()
	{
		// A 16 by 12 red bitmap encoded as WebP at quality 80; the cross-promotion test checks for
		// width 16 to tell that a loaded sprite came from these bytes.
		using var bitmap = new SKBitmap (16, 12);
		bitmap.Erase (SKColors.Red);
		return SKImage.FromBitmap (bitmap).Encode (SKEncodedImageFormat.Webp, 80).ToArray ();
	}

	// Serves the game list and its icons on this machine while the test runs.
	static HttpListener Serve (string url, string json)
	{
		var server = new HttpListener ();
		server.Prefixes.Add (url);
		server.Start ();
		var icon = WebPIcon ();
		// Answers each request on a background task: paths ending in ".webp" get the icon, every
		// other path gets the JSON body.
		Task.Run (() => {
			while (server.IsListening)
			{
				// Once the test disposes the listener, GetContext throws; the empty catch swallows
				// this and the loop ends because IsListening is then false.
				try {
					var c = server.GetContext ();
					var body = c.Request.Url.AbsolutePath.EndsWith (".webp") ? icon : System.Text.Encoding.UTF8.GetBytes (json);
					c.Response.OutputStream.Write (body);
					c.Response.Close ();
				} catch (Exception) { }
			}
		});
		return server;
	}

	[Theory]
	[InlineData ("gamequit", "bird golf note")]
	[InlineData ("gameover", "chess")]
	public void OnlineTheListMakesButtonsForGamesNotInstalled (string tag, string games)
	{
		const string url = "http://127.0.0.1:8766/";
		// Builds one list entry whose icon URL points back at this server.
		string Entry (string name) => $"{{\"app_name\":\"{name}\",\"app_package\":\"com.other.{name}\",\"icon_url\":\"{url}{name}.webp\"}}";
		// The quit list holds bird, cars, golf and note, whose icon URL is switched to ".txt" so
		// the server answers it with JSON instead of an image; the game-over list holds only
		// chess.
		using var server = Serve (url, $"{{\"game_quit_games\":[{Entry ("bird")},{Entry ("cars")},{Entry ("golf")},{Entry ("note").Replace (".webp", ".txt")}],\"game_over_games\":[{Entry ("chess")}]}}");
		// Marking cars as installed leaves bird, golf and note as the expected quit buttons.
		Start (() => AndroidJavaObject.installedPackages.Add ("com.other.cars"));
		var promotion = GameObject.Find ("Canvas/ExitPanel/CrossPromotion");
		// The tag picks which list in the JSON the panel uses, as the two InlineData rows show.
		promotion.tag = tag;
		promotion.GetComponent<CrossPromotionNew> ().ANDROID_JSON_URL = url + "list.JSON";
		Do ("key Escape");
		var clock = Stopwatch.StartNew ();
		while (clock.ElapsedMilliseconds < 20000 && GameObject.FindGameObjectsWithTag ("prototype").Length < games.Split (' ').Length) Do ("wait 0.1");
		// A further half second of real time and one more frame give the icon downloads time to
		// finish after the buttons appear.
		System.Threading.Thread.Sleep (500);
		Do ("wait 0.1");
		var buttons = GameObject.FindGameObjectsWithTag ("prototype");
		Assert.Equal (games, string.Join (" ", buttons.Select (b => b.transform.GetChild (1).GetComponent<Text> ().text).OrderBy (n => n)));
		var icons = buttons.Select (b => b.transform.GetChild (0).GetComponent<Image> ().sprite).ToArray ();
		Assert.Equal (16, icons.First (i => i != null).texture.width);
		// Only the quit list contains note, whose icon is not an image, so a missing sprite is
		// expected just in that case.
		Assert.Equal (tag == "gamequit", icons.Contains (null));
		Assert.Equal (buttons.Length, GameObject.Find ("Canvas/ExitPanel/CrossPromotion/Content").transform.childCount);
		Do ("click Canvas/ExitPanel/CrossPromotion/Content/GameButton(Clone)");
		// The name is read from the quoted text in Show's output, and the opened market link must
		// carry the matching package.
		Assert.Equal ("market://details?id=com.other." + Show ("Canvas/ExitPanel/CrossPromotion/Content/GameButton(Clone)/Name").Split ('"') [1], Application.lastURL);
		NoExceptions ();
	}

	[Fact]
	public void OfflineTheEightBundledGamesAreShown ()
	{
		Start (() => Application.internetReachability = NetworkReachability.NotReachable);
		Do ("key Escape");
		var buttons = GameObject.FindGameObjectsWithTag ("prototype");
		// Offline, eight bundled games must appear at once with the loading indicator hidden.
		Assert.Equal (8, buttons.Length);
		Assert.Contains ("hidden", Show ("Canvas/ExitPanel/CrossPromotion/Loading"));
		buttons [1].GetComponent<Button> ().onClick.Invoke ();
		Assert.Equal ("market://details?id=com.jaltedex.unblockthief", Application.lastURL);
		Assert.Equal ("unblockthief", buttons [1].transform.GetChild (1).GetComponent<Text> ().text);
		// Closing and reopening the exit panel must leave eight buttons, not add another set.
		Do ("key Escape", "key Escape");
		Assert.Equal (8, GameObject.FindGameObjectsWithTag ("prototype").Length);
		Do ("call Canvas/ExitPanel/CrossPromotion NoAds", "wait 0.1");
		Assert.True (Printed ("purchase of com.jaltedex.appleshootergirlnew.noads failed"));
	}

	static string RunExample (string input, string prefs = "")
	{
		// Runs example.dll beside the test assembly under dotnet, with the prefs path as its
		// argument; closing standard input ends the command script.
		var start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "example.dll") + " " + prefs) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using var example = Process.Start (start);
		example.StandardInput.Write (input);
		example.StandardInput.Close ();
		Assert.True (example.WaitForExit (60000));
		return example.StandardOutput.ReadToEnd ();
	}

	[Fact]
	public void TheExampleGoesFromTheMenuIntoLevelOneAndBackAndKeepsTheProgress ()
	{
		// A temporary file acts as the prefs store across two runs, so the second run reads what
		// the first one saved.
		var prefs = Path.GetTempFileName ();
		var output = RunExample ("call MainScript GameStart\ncall ManageModes ModeSelection 1\ncall ManageEnvs SelectedEnv 1\n"
			+ "call Levels/Env1LevelList/Level1 SelectLevel 1\npress\nwait 1\nrelease\nwait 2\nshow Canvas/Details/Target/Targets\ncall GameButtons Home\n", prefs);
		Assert.Contains ("scene 2 loaded", output);
		Assert.Contains ("Targets : 1", output);
		Assert.DoesNotContain ("Exception", output);
		// The second run only reads the pref, which shows that the level choice outlived the first
		// process.
		Assert.Contains ("SelectedLevelIndex = 1", RunExample ("pref SelectedLevelIndex\n", prefs));
		File.Delete (prefs);
	}

	[Fact]
	public void QuitApplicationEndsTheProgram ()
	{
		// Offline, so the exit panel uses its bundled list; after QuitApplication the final "show
		// Canvas" must print nothing shown.
		var output = RunExample ("offline\nkey Escape\ncall Canvas/ExitPanel/CrossPromotion QuitApplication\nshow Canvas\n");
		Assert.Contains ("quit", output);
		Assert.DoesNotContain ("Canvas: shown", output);
	}

	[Theory]
	[InlineData (true, "twitter://user?user_id=100000000000000002", "fb://page/100000000000001")]
	[InlineData (false, "http://www.telvovex.example/go/twitter_games", "https://www.facebook.com/Jaltedex-popular-games-100000000000001/")]
	public void SocialButtonsOpenTheAppWhenInstalledElseTheWebPage (bool installed, string twitter, string facebook)
	{
		// With both apps installed the buttons are expected to open app URIs; otherwise they open
		// web pages, while the rating link is the same in both rows.
		Start (() => { if (installed) AndroidJavaObject.installedPackages.AddRange (new [] { "com.twitter.android", "com.facebook.katana" }); });
		Do ("call FacebookAndTwitter Twitter");
		Assert.Equal (twitter, Application.lastURL);
		Do ("call FacebookAndTwitter FacebookLike");
		Assert.Equal (facebook, Application.lastURL);
		Do ("call FacebookAndTwitter rateusbutton");
		Assert.Equal ("https://play.google.com/store/apps/details?id=com.jaltedex.unblockthief&hl=en", Application.lastURL);
	}
}
