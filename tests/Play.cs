// Runs the game as the example does: its scenes, its commands, and what the stand-ins printed.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Play
{
	public static void Start (Action before = null) => Scenes.Start (null, before);
	public static void Do (params string[] acts) { foreach (var a in acts) Commands.Do (a); }
	public static string Show (string path) => Commands.Show (path);
	public static int Pref (string key) => PlayerPrefs.GetInt (key);
	public static bool Printed (string text) => Engine.log.Any (l => l.Contains (text));
	public static T Find<T> (string path) where T : class => GameObject.Find (path).GetComponent<T> ();
	public static void NoExceptions () => Assert.DoesNotContain (Engine.log, l => l.StartsWith ("Exception"));
}
