// The player's acts, one a line: each sets the input and runs the frames it takes.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	public static void Do (string line)
	{
		// Empty entries are dropped, so any run of spaces separates words and a blank line returns
		// at once.
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Floats are read in the invariant culture, so "wait 0.5" parses the same whatever the
		// machine's locale.
		float F (int i) => float.Parse (w [i], CultureInfo.InvariantCulture);
		switch (w [0])
		{
			// The optional fourth word is the int argument: "call Level3 SelectLevel 3" finds
			// Level3 and walks up to Levels, whose levelmanager has SelectLevel.
			case "call": Engine.Frame (() => Call (w [1], w [2], w.Length > 3 ? int.Parse (w [3]) : (int?)null)); break;
			case "click": Engine.Frame (() => Click (w [1])); break;
			case "key": Input.SetKeyDown (Enum.Parse<KeyCode> (w [1])); Engine.Frame (); break;
			case "press": Input.SetMouse (true); Engine.Frame (); break;
			case "release": Input.SetMouse (false); Engine.Frame (); break;
			case "drag": Input.Move (F (1), F (2)); Engine.Frame (); break;
			case "wait": Engine.Run (F (1)); break;
			case "pause": Engine.Pause (true); break;
			case "resume": Engine.Pause (false); Engine.Frame (); break;
			// Only internetReachability changes here; the ad stub reads it when it answers a
			// request.
			case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
			case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
			case "show": Console.WriteLine (Show (w [1])); break;
			case "pref": Console.WriteLine (w [1] + " = " + PlayerPrefs.GetInt (w [1]) + " \"" + PlayerPrefs.GetString (w [1]) + "\""); break;
			default: Console.WriteLine ("unknown command: " + w [0]); break;
		}
	}

	/// <summary>A button press: the named public method on the object or the nearest parent that has it.</summary>
	static void Call (string path, string method, int? arg)
	{
		var go = Pressable (path);
		if (go == null) return;
		// The first component, from the object upward, with a public instance method of that name
		// wins, even if the call throws.
		for (var t = go.transform; t != null; t = t.parent)
			foreach (var c in t.gameObject.GetComponents<MonoBehaviour> ())
			{
				var m = c.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance);
				if (m == null) continue;
				// With no argument, null is passed for the parameters, which suits only a
				// parameterless method; an exception inside the method is printed and not thrown
				// on.
				try { m.Invoke (c, arg.HasValue ? new object[] { arg.Value } : null); }
				catch (TargetInvocationException e) { Engine.Print ("Exception in " + method + ": " + e.InnerException); }
				return;
			}
		Engine.Print (path + ": no method " + method);
	}

	/// <summary>A tap on the object's Button: its onClick listeners.</summary>
	static void Click (string path)
	{
		var go = Pressable (path);
		if (go == null) return;
		if (go.GetComponent<Button> () is Button b) b.onClick.Invoke ();
		else Engine.Print (path + ": no button");
	}

	/// <summary>The object, when it is on screen and its button, if any, can be pressed.</summary>
	static GameObject Pressable (string path)
	{
		var go = GameObject.Find (path);
		// A missing object and an inactive one are both reported as not on screen.
		if (go == null || !go.activeInHierarchy) Engine.Print (path + ": not on screen");
		else if (go.GetComponent<Button> () is Button b && !b.interactable) Engine.Print (path + ": not interactable");
		else return go;
		return null;
	}

	public static string Show (string path)
	{
		var parts = path.Split ('/');
		// Each object under Engine.roots named like the first part is tried in turn until the rest
		// of the path resolves child by child. Scene 2 has two objects named Canvas, and
		// "Canvas/PausePanel" resolves only from the root one.
		var go = Engine.roots.SelectMany (r => r.Hierarchy ()).Where (g => g.name == parts [0])
			.Select (g => parts.Skip (1).Aggregate (g.transform, (t, n) => t?.childCount > 0 ? Enumerable.Range (0, t.childCount).Select (t.GetChild).FirstOrDefault (c => c.gameObject.name == n) : null))
			.FirstOrDefault (t => t != null)?.gameObject;
		if (go == null) return path + ": not found";
		var text = go.GetComponent<Text> ();
		var image = go.GetComponent<Image> ();
		// Fill has two decimals in the invariant culture, e.g. "0.50".
		return path + ": " + (go.activeInHierarchy ? "shown" : "hidden") + (text != null ? " \"" + text.text + "\"" : "")
			+ (image != null ? " fill " + image.fillAmount.ToString ("F2", CultureInfo.InvariantCulture) : "");
	}
}
