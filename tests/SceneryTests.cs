// Jobs 17 to 21: sound and music, tweens, moving scenery, the loading bar, the text gradient.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class SceneryTests
{
	[Fact]
	public void EffectsAndMusicFollowTheSoundSetting ()
	{
		Start ();
		Do ("call MainScript HelpButton");
		// Before the sound is switched on, the help button plays nothing and the music object
		// stays hidden.
		Assert.False (Printed ("sound:"));
		Assert.Contains ("hidden", Show ("FirstScene/BGM"));
		Do ("call Sound SoundOnOff", "call FirstScene Pause_BGM", "call MainScript HelpButton");
		Assert.True (Printed ("sound: ButtonClick"));
		Assert.Contains ("shown", Show ("FirstScene/BGM"));
		Do ("call Sound SoundOnOff", "call FirstScene Pause_BGM");
		Assert.Contains ("hidden", Show ("FirstScene/BGM"));
	}

	[Fact]
	public void ShootingAndTheFriendsFallPlayTheirSounds ()
	{
		Level (1, 1, ("isEnableAppleShooterSound", 1));
		Shoot ();
		Shoot ("drag 0 20");
		// Of the three shots, the first hits an apple, the second misses high and the third hits
		// the friend. Every shot plays ArrowLeft, only the apple hit plays the target flight, and
		// the friend's fall plays GirlFall.
		Shoot ("drag 0 -25");
		Assert.Equal (3, Count ("sound: ArrowLeft"));
		Assert.Equal (2, Count ("sound: ArrowFlyWithoutTarget"));
		Assert.Equal (1, Count ("sound: ArrowFlyWithTarget"));
		Assert.Equal (1, Count ("sound: GirlFall"));
	}

	[Fact]
	public void NamedObjectsTweenFromTheirStartOnEnableAndOthersAreLeftAlone ()
	{
		Start ();
		var board = GameObject.Find ("Canvas/MenuPanel/Board").transform;
		var start = GameObject.Find ("Canvas/MenuPanel/Start").transform;
		// A name with no tween of its own leaves GUIAnimations' object at scale 1.
		var other = GameObject.Find ("Canvas/MenuPanel/Diamonds").AddComponent<GUIAnimations> ().transform;
		Do ("wait 1");
		Assert.Equal (0.9f, board.localScale.x, 3);
		Assert.Equal (0f, board.localEulerAngles.z, 1);
		Assert.Equal (1f, other.localScale.x);
		var scales = new System.Collections.Generic.List<float> ();
		for (int i = 0; i < 30; i++) { Do ("wait 0.1"); scales.Add (start.localScale.x); }
		Assert.All (scales, x => Assert.InRange (x, 0.95f, 1.0001f));
		// Over 3 s the Start button stays between 0.95 and 1, and its change turns direction at
		// least twice, so it pulses back and forth.
		Assert.True (Enumerable.Range (1, 28).Count (i => (scales [i] - scales [i - 1]) * (scales [i + 1] - scales [i]) < 0) >= 2);
		// Re-enabling the board snaps it back to its start: scale 0.2 and 180 degrees about z.
		board.gameObject.SetActive (false);
		board.gameObject.SetActive (true);
		Assert.Equal (0.2f, board.localScale.x, 3);
		Assert.Equal (180f, board.localEulerAngles.z, 1);
	}

	[Fact]
	public void TheExitPanelsImageAndLogoPulseAndShake ()
	{
		Start ();
		var playNow = GameObject.Find ("Canvas/ExitPanel/PlayNow");
		var logo = GameObject.Find ("Canvas/MenuPanel/logo").transform;
		Do ("key Escape", "wait 0.24");
		Assert.InRange (playNow.transform.localScale.x, 0.95f, 0.99f);
		Assert.NotEqual (0f, logo.localEulerAngles.x);
		Do ("wait 0.5");
		Assert.InRange (playNow.transform.localScale.x, 0.95f, 0.99f);
	}

	[Fact]
	public void RotateObjectTurnsNamedObjectsAtTheirRatesAndOthersFastAboutZ ()
	{
		Start ();
		var table = new GameObject ("Table").AddComponent<RotateObject> ().transform;
		var wheel = new GameObject ("Wheel").AddComponent<RotateObject> ().transform;
		var door = new GameObject ("ShelfDoor").AddComponent<RotateObject> ().transform;
		var parachute = new GameObject ("Parachute").AddComponent<RotateObject> ().transform;
		Do ("wait 1");
		// After 1 s, Table has turned 20 degrees and ShelfDoor 30 about y. The wheel has turned
		// 1000 degrees about z, which reads as 1000 mod 360 = 280.
		Assert.Equal (20, table.localEulerAngles.y, 0);
		Assert.Equal (30, door.localEulerAngles.y, 0);
		Assert.Equal (360 - 1000 % 360, 360 - wheel.localEulerAngles.z, 0);
		Assert.NotEqual (0, parachute.position.y);
		Assert.InRange (parachute.position.y, 0, 10);
		float y = parachute.position.y;
		Do ("wait 0.5");
		Assert.NotEqual (y, parachute.position.y);
	}

	[Fact]
	public void TheSkyboxTurnsWithTimeAndTheBackgroundFollowsThePointer ()
	{
		Start ();
		Do ("drag 640 360");
		// The skybox's rotation equals twice the elapsed time, and a drag to 640, 360 tilts the
		// background 5.5 degrees about x and y.
		Assert.Equal (Time.time * 2, RenderSettings.skybox.GetFloat ("_Rotation"), 3);
		var tilt = GameObject.Find ("BackgroundCanvas/Background").transform.localEulerAngles;
		Assert.Equal (5.5f, tilt.x, 2);
		Assert.Equal (5.5f, tilt.y, 2);
	}

	[Fact]
	public void TheRayIsDrawnFromTheCameraAlongItsView ()
	{
		Level (1);
		var camera = GameObject.Find (BowObject).transform;
		Assert.Equal (camera.position.x, Debug.lastRay [0].x, 3);
		Assert.Equal ((camera.forward * 50).z, Debug.lastRay [1].z, 3);
	}

	[Fact]
	public void LoadingBarFillsOverLoadingTimeAndShowsThePercent ()
	{
		Start (() => GoogleMobileAds.Api.AdRequest.AnswerSeconds = 10);
		Do ("wait 0.5");
		// After 0.5 s the bar is half full and the percent reads 50.
		Assert.Equal (0.5f, Find<Image> ("LoadingCanvas/LoadingBar").fillAmount, 2);
		Assert.Equal ("LoadingCanvas/Percent: shown \"50\"", Show ("LoadingCanvas/Percent"));
		NoExceptions ();
	}

	static Color[] Glyph (UITextGradient gradient)
	{
		// Four white vertices at half alpha form one glyph's quad, and their colours are read back
		// after the gradient runs.
		var mesh = new VertexHelper ();
		for (int i = 0; i < 4; i++) mesh.AddVert (new UIVertex { color = new Color (1, 1, 1, 0.5f) });
		gradient.ModifyMesh (mesh);
		var colors = new Color[4];
		for (int i = 0; i < 4; i++) { var v = new UIVertex (); mesh.PopulateUIVertex (ref v, i); colors [i] = v.color; }
		return colors;
	}

	static void Same (Color[] expected, Color[] actual) =>
		Assert.Equal (expected.Select (c => c.ToString ()), actual.Select (c => c.ToString ()));

	[Fact]
	public void TheGradientColoursEachGlyphByItsAngle ()
	{
		Start ();
		var gradient = Find<UITextGradient> ("Canvas/MenuPanel/Diamonds");
		var top = new Color (1, 1, 0, 0.5f);
		var bottom = new Color (1, 0, 0, 0.5f);
		// At the default angle, the first two vertices turn yellow and the last two red, keeping
		// the 0.5 alpha. At angle 0 the order becomes red, yellow, yellow, red. When disabled, the
		// gradient leaves the white as it was.
		Same (new [] { top, top, bottom, bottom }, Glyph (gradient));
		gradient.m_angle = 0;
		Same (new [] { bottom, top, top, bottom }, Glyph (gradient));
		gradient.enabled = false;
		Same (new [] { new Color (1, 1, 1, 0.5f) }, Glyph (gradient) [..1]);
	}
}
