// The engine's own part: the scenes the scripts expect (0 the menu, 1 the level lists, 2 the
// game) and the prefabs, holding just the objects the scripts look up or bind, named as the code
// names them, with the public fields a scene would set. Art is left out.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start stores the three scene builders in Engine.scenes by scene number and registers the forty
/// level prefabs. Each builder makes its scene from root objects and wires each script's public
/// fields to the objects made just before it.
/// </summary>
public static class Scenes
{
	/// <summary>The cross promotion's game list: a server on this machine.</summary>
	public const string PromotionUrl = "http://127.0.0.1:8765/gamepromotion.JSON";

	/// <summary>Starts afresh with the prefs of this file (none: in memory), builds scene 0 and runs a
	/// second; before, when given, sets the device up first.</summary>
	public static void Start (string prefsFile = null, Action before = null)
	{
		// Reset comes first, the prefs file is chosen next, and before runs after that and ahead
		// of Engine.Start, so whatever it sets is in place when scene 0 is built.
		Engine.Reset ();
		if (prefsFile != null) PlayerPrefs.UseFile (prefsFile);
		before?.Invoke ();
		Engine.scenes [0] = Menu;
		Engine.scenes [1] = LevelLists;
		Engine.scenes [2] = Game;
		// Prefabs runs before Engine.Start, so Level1 to Level40 are registered before scene 0 is
		// built.
		Prefabs ();
		Engine.Start ();
		Engine.Run (1);
	}

	/// <summary>
	/// Objects are active unless active is false. The panels made with false, such as ExitPanel and
	/// ModePanel, start hidden together with all their children.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, bool active = true, string tag = null)
	{
		var go = new GameObject (name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent (parent.transform);
		go.activeSelf = active;
		return go;
	}

	/// <summary>
	/// The component is returned so that a builder can both set its fields and hand it on, as Label
	/// does with the Text.
	/// </summary>
	static T Add<T> (GameObject go, Action<T> set = null) where T : Component, new()
	{
		var c = go.AddComponent<T> ();
		set?.Invoke (c);
		return c;
	}

	static Text Label (string name, GameObject parent, string text = "", bool active = true) => Add<Text> (Go (name, parent, active), t => t.text = text);
	static AudioSource Audio (string name, GameObject parent) => Add<AudioSource> (Go (name, parent), a => a.clip = new AudioClip { name = name });
	static GameObject Animated (string name, GameObject parent, bool active = true) { var go = Go (name, parent, active); Add<GUIAnimations> (go); return go; }
	/// <summary>
	/// Each call makes four new materials, so both ManageEnvs and the game's Bow get their own
	/// array, in order Sky1 to Sky4, one per environment.
	/// </summary>
	static Material[] Skies () => new [] { new Material ("Sky1"), new Material ("Sky2"), new Material ("Sky3"), new Material ("Sky4") };

	/// <summary>
	/// Both scene 0 and scene 2 call this, so each scene has its own Sound object. Sound.Instance
	/// points to the one whose Awake ran last.
	/// </summary>
	static void Sound ()
	{
		var go = Go ("Sound");
		Add<Sound> (go, s => {
			s.ButtonClick = Audio ("ButtonClick", go);
			s.ArrowLeftSound = Audio ("ArrowLeft", go);
			s.ArrowWithTarget = Audio ("ArrowFlyWithTarget", go);
			s.ArrowWithoutTarget = Audio ("ArrowFlyWithoutTarget", go);
			s.GirlFall = Audio ("GirlFall", go);
		});
	}

	static void Menu ()
	{
		RenderSettings.skybox = new Material ("MenuSky");
		var camera = Go ("Main Camera", tag: "MainCamera");
		Add<Camera> (camera);
		Add<RotateSkyBox> (camera);

		var loading = Go ("LoadingCanvas");
		// The bar image and the percent label are children of the loading canvas, which
		// GameStartup is also given.
		Add<LoadBar> (loading, l => { l.LoadingTime = 3; l.LoadingBar = Add<Image> (Go ("LoadingBar", loading)); l.Percent = Label ("Percent", loading); });
		Add<GameStartup> (Go ("GameStartup"), g => {
			g.LaunchAdUnitId = "ca-app-pub-0000000000000000/0000000001";
			g.NoAdsPlayerPreference = "AppleShooterGirlNoAds";
			g.LoadingCanvas = loading;
		});
		Add<BannerAds> (Go ("BannerAds"));
		Sound ();
		var music = Go ("FirstScene");
		Add<FirstScene> (music, f => f.First_BGM = Audio ("BGM", music).gameObject);

		var background = Go ("BackgroundCanvas");
		Add<CircularMotion> (Go ("Background", background));
		var bgEnviron = Go ("BGEnviron");
		var canvas = Go ("Canvas");
		var menu = Go ("MenuPanel", canvas);
		Add<Animator> (menu, a => a.enabled = false);
		var board = Animated ("Board", menu);
		Animated ("Start", menu);
		var settings = Animated ("Settings", menu);
		Add<Button> (settings);
		var diamonds = Label ("Diamonds", menu);
		// Angle 90 gives RotationDir (0, 1). LocalPositionMatrix then maps a point's y to (y -
		// centre) / height + 0.5, so the gradient position runs from 0 at the label's bottom to 1
		// at its top.
		Add<UITextGradient> (diamonds.gameObject, g => { g.m_angle = 90; g.m_color1 = new Color (1, 1, 0); g.m_color2 = new Color (1, 0, 0); });
		var noAds = Go ("NoAdsButton", menu);
		Go ("Noads", menu);
		var unlockAll = Go ("UnlockAllLevels", menu);
		var logo = Go ("logo", menu);

		// ExitPanel starts hidden. Its CrossPromotion child is tagged "gamequit" and holds the
		// Content and Loading objects that the promotion is given.
		var exit = Go ("ExitPanel", canvas, false);
		var playNow = Go ("PlayNow", exit);
		var promo = Go ("CrossPromotion", exit, tag: "gamequit");
		var content = Go ("Content", promo);
		var loadingIcon = Go ("Loading", promo);
		var exitNoAds = Go ("ExitNoAds", exit);
		// The button prefab is tagged "prototype" and has an Image child Icon and a Text child
		// Name. It is handed to CrossPromotionNew together with the objects above.
		var button = Engine.Prefab (() => {
			var b = Go ("GameButton", tag: "prototype");
			Add<Button> (b);
			Add<Image> (Go ("Icon", b));
			Add<Text> (Go ("Name", b));
			return b;
		});
		string[] packages = { "com.jaltedex.cookinggame", "com.jaltedex.unblockthief", "com.jaltedex.archery", "com.jaltedex.racing",
			"com.jaltedex.puzzle", "com.jaltedex.bubble", "com.jaltedex.parking", "com.jaltedex.runner" };
		Add<CrossPromotionNew> (promo, c => {
			c.button = button; c.content = content; c.loading = loadingIcon; c.noAdsButton = exitNoAds;
			// Sprites and text file names follow the package order, so index i of each belongs to
			// the same game.
			c.GameImages = packages.Select (p => new Sprite { name = p }).ToArray ();
			// Substring(13) cuts the 13-character prefix that every package here shares, dot
			// included, leaving the last segment, e.g. "archery".
			c.textfiles = packages.Select (p => p.Substring (13)).ToArray ();
			c.ANDROID_JSON_URL = PromotionUrl;
		});

		// The remaining menu panels all start hidden and are given to MainScript, ManageModes and
		// LevelPageBack below.
		var modes = Go ("ModePanel", canvas, false);
		var arcadeText = Go ("ArcadeText", modes);
		var timeText = Go ("TimeText", modes);
		var envs = Go ("Environ_Selection", canvas, false);
		Animated ("BackButton", envs);
		var help = Go ("HelpPanel", canvas, false);
		var purchase = Go ("PurchasePanel", canvas, false);
		var rateUs = Go ("RateusPanel", canvas, false);

		Add<MainScript> (Go ("MainScript"), m => {
			m.Board = board; m.MenuPanel = menu; m.ExitPanel = exit; m.ModePanel = modes; m.EnvPanel = envs;
			m.HelpPanel = help; m.PurchasePanel = purchase; m.totaldaimonds = diamonds.gameObject; m.SettingButton = settings;
			m.noAdsButton = noAds; m.unlockAllLevelsButton = unlockAll; m.BGEnviron = bgEnviron; m.BackgroundCanvas = background;
			m.PlaynowImage = playNow; m.logo = logo; m.RateusPanel = rateUs;
		});
		Add<ManageModes> (Go ("ManageModes"), m => {
			m.ArcadeTextPanel = arcadeText; m.TimeTextPanel = timeText; m.ModeSelPanel = modes; m.EnvSelPanel = envs; m.BackgroundCanvas = background;
		});
		// The menu's Environments parent is inactive, so the level lists and environments that
		// EnvManager makes under it are hidden too. The menu's UnlockAllLevels object becomes
		// UnlockAllButton.
		EnvManager (Go ("Environments", active: false), unlockAll);
		Add<LevelPageBack> (Go ("LevelPageBack"), l => { l.MenuPanel = menu; l.Environ_Selection = envs; l.BackgroundCanvas = background; });
		Add<InApp_NoAds> (Go ("InApp_NoAds"));
		Add<FacebookAndTwitter> (Go ("FacebookAndTwitter"));
	}

	// ManageEnvs with the four environments and their level lists, under the given parent.
	static ManageEnvs EnvManager (GameObject parent, GameObject unlockAll, GameObject[] lists = null)
	{
		// Without lists, four plain level-list objects are made under the parent; scene 1 passes
		// its own animated ones instead.
		lists ??= Enumerable.Range (1, 4).Select (i => Go ("Env" + i + "LevelList", parent)).ToArray ();
		var envs = Enumerable.Range (1, 4).Select (i => Go ("Env" + i, parent)).ToArray ();
		// ManageEnvs gets a root object of its own rather than one under the parent, so it stays
		// active when the parent is inactive.
		return Add<ManageEnvs> (Go ("ManageEnvs"), m => {
			m.Env1 = envs [0]; m.Env2 = envs [1]; m.Env3 = envs [2]; m.Env4 = envs [3];
			m.Env1LevelList = lists [0]; m.Env2LevelList = lists [1]; m.Env3LevelList = lists [2]; m.Env4LevelList = lists [3];
			m.changeSkyBox = Skies ();
			m.UnlockAllButton = unlockAll;
		});
	}

	static void LevelLists ()
	{
		Add<Camera> (Go ("Main Camera", tag: "MainCamera"));
		var levels = Go ("Levels");
		var lists = Enumerable.Range (1, 4).Select (i => Animated ("Env" + i + "LevelList", levels)).ToArray ();
		// Forty buttons, ten to a list: (n - 1) / 10 puts Level1 to Level10 in list 0, and Level25
		// in list 24 / 10 = 2, Env3LevelList.
		var buttons = Enumerable.Range (1, 40).Select (n => Add<Button> (Go ("Level" + n, lists [(n - 1) / 10]))).ToArray ();
		// The buttons stay in level order, which levelmanager needs: button i is interactable only
		// while i is below "unlocklevels", so with 3 unlocked, Level1 to Level3 can be chosen.
		Add<levelmanager> (levels, l => l.LevelButtons = buttons);
		// Here ManageEnvs gets scene 1's animated lists, its Env objects go under a new World
		// root, and UnlockAll is a child of Levels.
		EnvManager (Go ("World"), Go ("UnlockAll", levels), lists);
		Add<InApp_NoAds> (Go ("InApp_NoAds"));
	}

	static void Game ()
	{
		var fps = Go ("FPSController");
		// The character is tagged MainCamera and carries the Camera and the BoxCollider that Bow
		// takes as cam and origin.
		var character = Go ("FirstPersonCharacter", fps, tag: "MainCamera");
		var camera = Add<Camera> (character);
		var body = Add<BoxCollider> (character);
		Add<MoveCamera> (character);
		// RaycastShootComplete on Bow finds the character's Camera through GetComponentInParent,
		// so Bow has to stay under the character.
		var bow = Go ("Bow", character);
		Add<RaycastShootComplete> (bow);
		Add<RayViewerComplete> (bow);
		var player = Go ("Player", bow);
		Go ("Snow", character, false);
		// This Canvas under FPSController shares its name with the root Canvas below; only the
		// root one holds the game's panels.
		var fpsCanvas = Go ("Canvas", fps);
		Go ("Pause", fpsCanvas);

		var canvas = Go ("Canvas");
		var details = Animated ("Details", canvas);
		var arcade = Go ("Arcade", details);
		Label ("Arrows", arcade);
		var time = Go ("Time", details);
		var playTime = Label ("PlayTime", time);
		Label ("Targets", Go ("Target", details));
		var pointer = Go ("TargetPointer", canvas);
		var namesake = Go ("NamesakeArrow", canvas);
		var pressAndHold = Go ("PressAndHold", canvas, false);
		var pause = Go ("PausePanel", canvas, false);
		var retry = Go ("RetryPanel", canvas, false);
		var failed = Label ("LevelFailedText", retry);
		var cont = Animated ("Continuebg", canvas, false);
		var text2 = Go ("Text2", cont);
		var text10 = Go ("Text10", cont);
		var diamondContinue = Label ("DiamondContinue", cont);
		var watchVideo = Animated ("WatchVideo", cont);
		var shop = Go ("PurchaseShop", canvas, false);
		var lowGems = Go ("LowGemPopup", canvas, false);
		var complete = Go ("LevelCompletionPanel", canvas, false);
		var levelUp = Label ("LevelUpText", complete);
		var rateUs = Go ("RateusPanel", canvas, false);
		var rate = Go ("RatePanel", canvas, false);
		// This DiamondText, under the root Canvas, is the one Bow gets; another DiamondText sits
		// under Gameover.
		var diamondText = Label ("DiamondText", canvas);
		var total = Label ("TotalDiamonds", canvas);
		Go ("NoAdsButton", canvas);
		var scroll = Go ("GameOver_ScrollView");
		var gameOver = Go ("Gameover", scroll);
		Go ("Won", gameOver, false);
		Go ("Fail", gameOver, false);
		Label ("GameOverText", gameOver);
		Label ("DiamondText", gameOver);
		var environ4 = Go ("Environ4", active: false);

		// The arrow prefab is a Rigidbody with an ObjHoldMac child and a child collider scaled to
		// 0.1 on each axis, both given to its Arrow script with a flyTime of 2. SplitApple reacts
		// only to an object named "Arrow(Clone)".
		var arrow = Engine.Prefab (() => {
			var a = Go ("Arrow");
			Add<Rigidbody> (a);
			var hold = Go ("ObjHoldMac", a);
			var collider = Add<BoxCollider> (Go ("Collider", a));
			collider.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
			Add<Arrow> (a, s => { s.flyTime = 2; s.childCollider = collider; s.ObjHoldMac = hold; });
			return a;
		});
		// Bow gets its own sky array, the character's BoxCollider as origin and its Camera as cam;
		// most other fields are the panels and labels made above.
		Add<Bow> (character, b => {
			b.changeSkyBox = Skies (); b.origin = body; b.arrow = arrow; b.TargetPointer = pointer; b.namesakeArrow = namesake;
			b.GameDetails = details; b.ArcadeBoard = arcade; b.TimeBoard = time; b.LevelCompletionPanel = complete;
			b.PausePanel = pause; b.RetryPanel = retry; b.continuepanel = cont; b.Text2 = text2; b.Text10 = text10;
			b.PurchaseShop = shop; b.lowgempopup = lowGems; b.diamondtext = diamondText; b.diamondcontinue = diamondContinue;
			b.totladiamondvalue = total; b.PlayTimeText = playTime; b.maxPower = 3000; b.powerIncreaseRate = 100;
			b.Environ4 = environ4; b.LevelUpText = levelUp; b.LevelFailedText = failed; b.Player = player;
			b.PressAndHoldButton = pressAndHold; b.RateusPanel = rateUs; b.RatePanel = rate; b.WatchVideo = watchVideo;
			b.GameOver_ScrollView = scroll; b.cam = camera;
		});
		Add<GameAdds> (Go ("GameAdds"));
		Add<GameButtons> (Go ("GameButtons"));
		Add<OnlyForPrefabs> (Go ("OnlyForPrefabs"));
		Add<InApp_NoAds> (Go ("InApp_NoAds"));
		Sound ();
		Add<BannerAds> (Go ("BannerAds"));
	}

	// Each level where Bow puts the player (eye, yaw), with as many apples as Bow counts for it and
	// the parts Bow finds in it by path: animated ones (Animator) and rotating ones (RotateObject).
	static void Prefabs ()
	{
		// The last two arguments are space-separated paths under the level. Level 7 passes an
		// empty animated string, so its only part is the rotating Table.
		Level (1, new Vector3 (-20.75f, 2.51f, 13.04f), 95f, 2);
		Level (2, new Vector3 (-11.31f, 2.29f, -2.18f), 116.115f, 3);
		Level (3, new Vector3 (-23.8f, 2.12f, 21.4f), 55.926f, 4);
		Level (4, new Vector3 (-1.56f, 2.02f, -1.53f), 159.379f, 4, "Cube");
		Level (5, new Vector3 (12.2f, 2.47f, 1.63f), 159.379f, 5, "Britney/UniCycle", "SeeSawBig/Arm01");
		Level (6, new Vector3 (7f, 1.7f, 49.4f), 175.783f, 6, "GameObject/Lev6");
		Level (7, new Vector3 (-11.49f, 2.11f, -30.32f), 63.919f, 3, "", "Table");
		Level (8, new Vector3 (-5.4f, 1.71f, 18.68f), -0.582f, 6, "Britney1 Britney2 Britney2/UniCycle");
		Level (9, new Vector3 (-3f, 1.86f, 29.1f), 147.172f, 3, "GameObject/Vehicle");
		Level (10, new Vector3 (-18.26f, 2.08f, -0.72f), 88.28201f, 8, "Britney1 Britney1/UniCycle Britney2");
		Level (11, new Vector3 (30f, 1.5f, -8f), -90f, 9, "SlidingShelf Britney/UniCycle Britney1 Britney1/UniCycle");
		Level (12, new Vector3 (30f, 1.5f, -8f), -90f, 7, "SlidingOnAir/AirVeh Barrels", "SeeSawBig/Arm01");
		Level (13, new Vector3 (30f, 1.5f, -8f), -74.5f, 11, "GameObject/Lev6", "Capsule/Sphere");
		Level (14, new Vector3 (30f, 2f, -14f), -90f, 11, "DroneIn/drone5");
		Level (15, new Vector3 (30f, 2f, -12f), -90f, 20, "Britney1 SetIn/set1");
		Level (16, new Vector3 (37f, 1.5f, -8f), -90f, 13, "Ladder/Traincart02 ShelfStand01/DoorOnly02 SlidingShelf1 SlidingShelf2");
		Level (17, new Vector3 (37f, 2.2f, -10f), -98f, 14, "SlidingOnAir/AirVeh RotatingCylinder RotatingCylinder1 GameObject/RestChair GameObject/RestChair/Britney Britney/UniCycle", "RotatingCylinder/CircularPlatform01 RotatingCylinder1/CircularPlatform01");
		Level (18, new Vector3 (37f, 2.2f, -5f), -90f, 14, "Table/Britney SeeSawSmall/Arm01 Para/Parachuterl GameObject/Vehicle", "Table");
		Level (19, new Vector3 (37f, 2.2f, -12f), -90f, 17, "WeighMachine WeighMachine/Wheel/Hanger/Britney1 WeighMachine/Wheel/Hanger/Britney2", "Rotate1 RotateCylinder");
		Level (20, new Vector3 (37f, 2f, -12f), -90f, 14, "GameObject/Lev6");
		Level (21, new Vector3 (-40f, 1.6f, 4f), 35f, 9, "Ladder/Traincart02 Ladder1/Traincart02 Ladder2/Traincart02");
		Level (22, new Vector3 (-36f, 1.6f, 11.5f), 62.8f, 8, "SeeSawSmall/Arm01");
		Level (23, new Vector3 (-38f, 1.6f, -10f), -13.5f, 10, "GameObject/Vehicle GameObject1/Vehicle WeighMachine WeighMachine/Wheel/Hanger/Britney1 WeighMachine/Wheel/Hanger/Britney2");
		Level (24, new Vector3 (-50.3f, 1.6f, 19.7f), 70f, 12, "ChairHolder/RestChair Para/Parachuterl ChairHolder/RestChair/Britney", "Sphere SeeSawBig/Arm01 SeeSawBig/Arm02");
		Level (25, new Vector3 (-49.4f, 1.6f, 23.3f), -160f, 15, "GameObject/drone5 CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney1 CylinderForCharacter/RotatingCylinder/CircularPlatform/Britney2", "CylinderForCharacter/RotatingCylinder/CircularPlatform");
		Level (26, new Vector3 (-50.7f, 1.6f, -9.3f), 20.9f, 14, "SlidingOnAir/AirVeh SlidingOnAir/AirVeh/Rotate Ladder/Traincart02 Ladder1/Traincart02", "SlidingOnAir/AirVeh/Rotate/CircularPlatform01");
		Level (27, new Vector3 (-50.8f, 1.6f, -9.2f), 20.9f, 21, "Baloons Britney/UniCycle Britney1 Britney1/UniCycle", "Table/Sphere");
		Level (28, new Vector3 (-30f, 1.6f, 24.5f), 120f, 20, "SwingChair/ChairBase ShelfStand01/DoorOnly02 ShelfStand02/DoorOnly02 SwingChair/ChairBase/Britney1 SwingChair/ChairBase/Britney2");
		Level (29, new Vector3 (47f, 1.2f, -42.6f), -57.42f, 19, "DoorShelf1/DoorOnly1/Platform1 DoorShelf1/DoorOnly1/Platform2 DoorShelf1/DoorOnly1/Platform3 DoorShelf2/DoorOnly1/Platform1 DoorShelf2/DoorOnly1/Platform2 DoorShelf2/DoorOnly1/Platform3 DoorShelf3/DoorOnly1/Platform1 DoorShelf3/DoorOnly1/Platform2 DoorShelf3/DoorOnly1/Platform3 Britney/UniCycle", "Rotate1");
		Level (30, new Vector3 (-46.9f, 1.5f, 7.6f), -308f, 14, "GameObject/Parachuterl SlidingShelf01 SlidingShelf02", "SeeSawBig/Arm01 SeeSawBig/Arm02 Sphere");
		Level (31, new Vector3 (-18f, 1.2f, 35.7f), -223.3f, 16, "DroneIn/Drone01 Britney1 Britney2", "Capsule/Sphere");
		Level (32, new Vector3 (-35f, 1.2f, 4.5f), 45f, 20, "SeeSawSmall/Arm01 Baloons", "RotateCylinder");
		Level (33, new Vector3 (-24.5f, 1.2f, 20f), 117f, 17, "SeeSawSmall/Arm01 Cubes Britney1 Britney2 Britney2/UniCycle", "RotatingCylinder/CircularPlatform01");
		Level (34, new Vector3 (-40f, 1.6f, 15.3f), 189.5f, 21, "SlidingOnAir/AirVeh GameObject/Vehicle Barrels", "Sphere SeeSawBig/Arm01 SeeSawBig/Arm02 Capsule/Sphere");
		Level (35, new Vector3 (-32.5f, 2f, 4.5f), -150f, 20, "Britney/UniCycle GameObject/drone5 SeeSawBig/Arm02", "SeeSawBig/Arm01");
		Level (36, new Vector3 (-35f, 1.6f, 27.2f), 90f, 23, "DoorShelf1/DoorOnly1/Platform1 DoorShelf1/DoorOnly1/Platform2 DoorShelf1/DoorOnly1/Platform3 ShelfStand01/DoorOnly02 GameObject/RestChair GameObject/RestChair/ChairBase01/Britney", "Rotate1 Rotate2");
		Level (37, new Vector3 (-37.5f, 1.6f, 30f), 90f, 23, "DroneIn/Drone01 Barrels", "Cylinder/RotatingCylinder02/CircularPlatform01 SeeSawBig1/Arm01 SeeSawBig1/Arm02 SeeSawBig2/Arm01 SeeSawBig2/Arm02");
		Level (38, new Vector3 (-35f, 1.6f, 9.5f), 55f, 24, "DroneIn/drone5 Barrels SlidingOnAir/AirVeh SlidingOnAir/AirVeh/Rotate", "Table/Sphere");
		Level (39, new Vector3 (-36.5f, 1.8f, -11.7f), -4.23f, 21, "SetIn/set1 Cubes GameObject/GameObject GameObject/GameObject/Britney");
		Level (40, new Vector3 (-40f, 1.5f, 9f), 54f, 29, "Baloons Ladder1/Traincart01 Ladder2/Traincart01 GameObject/drone5", "SeeSawBig/Arm01 SeeSawBig/Arm02 SeeSawBig1/Arm01 SeeSawBig1/Arm02");
	}

	// A level the example plays: its friend 10 m in front of the player, an apple on her head at the
	// height of the player's eyes and the others 6 degrees apart beside it, nine to a row, each
	// further row 6 degrees higher.
	static void Level (int number, Vector3 eye, float yaw, int apples, string animated = "", string rotating = "")
	{
		// Turning (0, 0, 10) by yaw + degrees about y points 10 m out. The x rotation of -6 per
		// row tilts it upward, since in Unity a negative x rotation lifts the forward axis.
		Vector3 Ahead (float degrees, int row = 0) => eye + Quaternion.Euler (-6 * row, yaw + degrees, 0) * new Vector3 (0, 0, 10);
		// Each level prefab is stored in Engine.prefabs under its name, "Level1" to "Level40".
		Engine.prefabs ["Level" + number] = Engine.Prefab (() => {
			var level = Go ("Level" + number);
			var friend = Go ("Britney", level);
			friend.transform.position = Ahead (0) + new Vector3 (0, -1.2f, 0);
			friend.transform.localScale = new Vector3 (0.5f, 1.8f, 0.5f);
			Add<Animator> (friend);
			Add<CapsuleCollider> (friend);
			Add<KilledFriend> (friend, k => k.Hero = friend);
			for (int i = 0; i < apples; i++)
			{
				// Apples carry the tag "Player", which RaycastShootComplete's aim test looks for,
				// and are named from Apple1 upward.
				var apple = Go ("Apple" + (i + 1), level, tag: "Player");
				// Column 0 is the middle; odd columns go right and even ones left, 6 degrees per
				// pair. E.g. i = 3: (3 + 1) / 2 = 2, odd, so +12 degrees. i = 4: 5 / 2 = 2, even,
				// so -12. i = 10: column 1, row 1, so +6 one row up.
				int column = i % 9;
				apple.transform.position = Ahead (6 * ((column + 1) / 2) * (column % 2 == 1 ? 1 : -1), i / 9);
				apple.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
				Add<Rigidbody> (apple, r => r.isKinematic = true);
				Add<BoxCollider> (apple);
				Add<SplitApple> (apple);
			}
			// Animated and rotating paths are walked alike from the level down, each part reusing
			// a child of that name or making it. So "SeeSawBig/Arm01" and "SeeSawBig/Arm02" share
			// one SeeSawBig, and "Britney/UniCycle" hangs under the friend.
			foreach (var path in (animated + " " + rotating).Split (' ', StringSplitOptions.RemoveEmptyEntries))
			{
				var part = path.Split ('/').Aggregate (level, (parent, name) =>
					Enumerable.Range (0, parent.transform.childCount).Select (c => parent.transform.GetChild (c).gameObject).FirstOrDefault (c => c.name == name) ?? Go (name, parent));
				// A path named in rotating gets RotateObject, and any other gets an Animator
				// unless it already has one. In level 18, "Table/Britney" makes Table first, and
				// the later rotating "Table" gives that same object RotateObject.
				if (rotating.Split (' ').Contains (path)) Add<RotateObject> (part);
				else if (part.GetComponent<Animator> () == null) Add<Animator> (part);
			}
			return level;
		});
	}
}
