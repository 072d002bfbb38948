// Runs the game as the example does: its scenes, its commands, and what the stand-ins printed.
using System;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Play
{
	public const string BowObject = "FPSController/FirstPersonCharacter";

	public static void Start (Action before = null) => Scenes.Start (null, before);
	public static void Do (params string[] acts) { foreach (var a in acts) Commands.Do (a); }
	public static string Show (string path) => Commands.Show (path);
	public static int Pref (string key) => PlayerPrefs.GetInt (key);
	public static bool Printed (string text) => Engine.log.Any (l => l.Contains (text));
	public static int Count (string text) => Engine.log.Count (l => l.Contains (text));
	public static T Find<T> (string path) where T : class => GameObject.Find (path).GetComponent<T> ();
	public static void NoExceptions () => Assert.DoesNotContain (Engine.log, l => l.StartsWith ("Exception"));

	/// <summary>From the menu into a level of the mode; prefs, when given, are set on the device first.</summary>
	public static void Level (int mode, int level = 1, params (string key, int value)[] prefs)
	{
		Start (() => { foreach (var (k, v) in prefs) PlayerPrefs.SetInt (k, v); });
		int env = (level - 1) / 10 + 1;
		Do ("call MainScript GameStart", "call ManageModes ModeSelection " + mode, "call ManageEnvs SelectedEnv " + env,
			$"call Levels/Env{env}LevelList/Level{level} SelectLevel {level}", "wait 0.5");
	}

	/// <summary>Hold, aim by the drag, let go and wait for the bow to come back.</summary>
	public static void Shoot (string drag = "drag 0 0", float after = 2)
	{
		Do ("press", "wait 0.5", drag, "wait 0.5", "release", "wait " + after);
	}

	/// <summary>The billing plug-in's event raised as the store would, by test code alone.</summary>
	public static void Store (string eventName, params object[] args) =>
		((Delegate)typeof (GoogleIABManager).GetField (eventName, BindingFlags.Static | BindingFlags.NonPublic).GetValue (null))?.DynamicInvoke (args);

	public static void Bought (string product) => Store ("purchaseSucceededEvent", new GooglePurchase { productId = "com.jaltedex.appleshootergirlnew." + product });
}
