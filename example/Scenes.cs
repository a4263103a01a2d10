// The host's scenes, built in code as the engine's editor would hold them: each script's public
// fields set as its names say. There is no art or sound: clips are named placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Kept in the same order as the rats array in Level, where index 0 is the black rat and 4 the
	/// diseased one; the PlayerCS and CatAI fields below are filled by these positions.
	/// </summary>
	static readonly string[] ratNames = { "BlackRat", "WhiteRat", "CartoonRat", "HairlessRat", "DiseasedRat" };

	public static void Register()
	{
		// Scene 0 is the menu and 1 is empty. Level n is scene n + 1, so Level3 is scene 4.
		Engine.AddScene(0, "Menu", Menu);
		Engine.AddScene(1, "Empty", () => { });
		for (int n = 1; n <= 9; n++)
		{
			// A copy is made on each pass because the lambdas would otherwise share n, and every
			// builder would run Level(10) once the loop ends.
			int level = n;
			Engine.AddScene(n + 1, "Level" + n, () => Level(level));
		}
	}

	/// <summary>
	/// While a scene builder runs, Engine.Wake does nothing, so no Awake runs until the whole scene
	/// is built and every field is set.
	/// </summary>
	static GameObject New(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject At(string name, float x, float z)
	{
		GameObject o = New(name);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	static Menu NewMenu(string name)
	{
		GameObject o = New(name);
		// The animator reports state Open while its isOpen bool is true. The CanvasGroup is what
		// Host.Tap checks to see whether the menu takes clicks.
		o.AddComponent<Animator>().AddState("isOpen", "Open");
		o.AddComponent<CanvasGroup>();
		return o.AddComponent<Menu>();
	}

	static void Menu()
	{
		GameObject manager = New("MenuManger");
		MenuManger menus = manager.AddComponent<MenuManger>();
		MenuEscape escape = manager.AddComponent<MenuEscape>();
		SoundOnOff sound = manager.AddComponent<SoundOnOff>();
		MouseSelection selection = manager.AddComponent<MouseSelection>();
		LevelsStatus status = manager.AddComponent<LevelsStatus>();
		Menu main = NewMenu("MainMenu"), rats = NewMenu("RatSelection"), levels = NewMenu("Levels"), settings = NewMenu("Settings");
		// Chained assignments give several scripts the very same Menu instances, so they all act
		// on one MainMenu, one Levels menu and so on.
		menus.CurrentMenu = escape.mainMenu = main;
		escape.menu = selection.menu = menus;
		escape.mouseSelectionMenu = rats;
		escape.levelsMenu = selection.levels = levels;
		escape.settings = settings;
		// The rat previews are inactive children of RatSelection.
		menus.blackrat = New("BlackRatPreview", rats.gameObject, false);
		menus.whiterat = New("WhiteRatPreview", rats.gameObject, false);
		menus.cartoonrat = New("CartoonRatPreview", rats.gameObject, false);
		menus.hairlessrat = New("HairlessRatPreview", rats.gameObject, false);
		menus.diseasedrat = New("DiseasedRatPreview", rats.gameObject, false);
		escape.rateUs = New("RateUsPanel", null, false);
		escape.rateUs.AddComponent<RateUs>().rateUs = escape.rateUs;
		escape.audSound = sound.audSound = New("MenuSound").AddComponent<AudioSource>();
		escape.audBackground = sound.audBackground = New("MenuMusic").AddComponent<AudioSource>();
		status.soundOn = sound.soundOn = New("SoundOn", settings.gameObject).AddComponent<Button>();
		status.soundOff = sound.soundOff = New("SoundOff", settings.gameObject).AddComponent<Button>();
		status.musicOn = sound.musicOn = New("MusicOn", settings.gameObject).AddComponent<Button>();
		status.musicOff = sound.musicOff = New("MusicOff", settings.gameObject).AddComponent<Button>();
		GameObject loading = New("LoadingImage", null, false);
		loading.AddComponent<Image>();
		// There are eight slots, for levels 2 to 9: level 1 has no lock and no Button. Level n
		// uses index n - 2, so Level5Button is LevelLock[3].
		status.LevelLock = new Button[8];
		status.LockImages = new GameObject[8];
		for (int n = 1; n <= 9; n++)
		{
			GameObject button = New("Level" + n + "Button", levels.gameObject);
			button.AddComponent<LoadLevel>();
			button.AddComponent<LoadSelectedLevel>().loadingImage = loading;
			if (n > 1)
			{
				status.LevelLock[n - 2] = button.AddComponent<Button>();
				status.LockImages[n - 2] = New("Level" + n + "Lock", button, false);
			}
			GameObject[] stars = new GameObject[3];
			for (int s = 0; s < 3; s++)
				stars[s] = New("Level" + n + "Star" + (s + 1), levels.gameObject, false);
			// LevelsStatus must declare public fields Level1Stars to Level9Stars. GetField gives
			// null for a missing name, and SetValue then throws.
			typeof(LevelsStatus).GetField("Level" + n + "Stars").SetValue(status, stars);
		}
	}

	static void Level(int level)
	{
		// Level 1 has 3 cheeses and Level 9 has 11; each rat's totalScore is set to the same
		// count.
		int cheeses = level + 2;
		GameObject player = New("Player");
		player.AddComponent<CharacterController>();
		PlayerCS playerCS = player.AddComponent<PlayerCS>();
		playerCS.speed = 0.2f;
		playerCS.gravity = 20f;
		playerCS.audSource = New("LevelSound").AddComponent<AudioSource>();
		playerCS.audbackGround = New("LevelMusic").AddComponent<AudioSource>();

		GameObject timer = New("Timer", null, false), score = New("Score", null, false);
		GameObject pauseMenu = New("PauseMenu", null, false), pause = New("PauseButton", null, false);
		pause.AddComponent<PauseUnPause>().p_menu = pauseMenu;
		GameObject miniMap = New("MiniMap", null, false), help = New("HelpButton", null, false);
		Help_Display helpDisplay = help.AddComponent<Help_Display>();
		helpDisplay.help_Info = New("HelpPanel", null, false);
		helpDisplay.miniMap = miniMap;
		GameObject run = New("RunButton", null, false);
		run.AddComponent<DoubleTap>().playerControl = player;
		Image catAttack = New("CatAttack", null, false).AddComponent<Image>();
		GameObject win = New("WinMenu", null, false), gameOver = New("GameOverMenu", null, false);
		// The win texts are active but sit under the inactive WinMenu. They stay inactive in the
		// hierarchy, and GameObject.Find misses them, until WinMenu is activated.
		Text winScore = New("WinScore", win).AddComponent<Text>(), winTime = New("WinTime", win).AddComponent<Text>();
		GameObject[] stars = { New("Star1", win, false), New("Star2", win, false), New("Star3", win, false) };
		New("NextButton", win).AddComponent<loadlevelnext>();
		Text warning = New("Warning", gameOver).AddComponent<Text>();
		GameObject info = New("InfoPanel");
		Info_Display infoDisplay = New("PlayButton", info).AddComponent<Info_Display>();
		infoDisplay.info_Panel = info;
		infoDisplay.Timer = timer;
		infoDisplay.ScoreBox = score;
		infoDisplay.pause_btn = pause;
		infoDisplay.mini_map = miniMap;
		infoDisplay.help_button = help;
		infoDisplay.doubleTap = run;

		Text cheeseText = score.AddComponent<Text>(), timerText = timer.AddComponent<Text>();
		GameObject[] rats = new GameObject[5];
		for (int r = 0; r < 5; r++)
		{
			// Each rat is an inactive child of Player tagged RatAnim. Each has its own
			// GameController, but all five share one set of win, game-over and HUD objects.
			GameObject rat = rats[r] = New(ratNames[r], player, false);
			rat.tag = "RatAnim";
			rat.AddComponent<Animator>();
			rat.AddComponent<JoystickCS>().moveArea = 50;
			GameController game = rat.AddComponent<GameController>();
			game.w_menu = win;
			game.g_menu = gameOver;
			game.warning = warning;
			game.scoreWin = winScore;
			game.time_Clock = winTime;
			game.pause_btn = pause;
			game.help_btn = help;
			game.Star1 = stars[0];
			game.Star2 = stars[1];
			game.Star3 = stars[2];
			game.cheeseText = cheeseText;
			game.timer = timerText;
			game.time = 90;
			game.totalScore = cheeses;
			game.catAttack = new AudioClip("cat attack");
			game.eatCheese = new AudioClip("eat cheese");
			game.trap = new AudioClip("trap");
			game.doubleTap = run;
			rat.AddComponent<Rigidbody>();
			rat.AddComponent<RatController>();
			rat.AddComponent<AudioSource>();
			rat.AddComponent<Collider>();
		}
		playerCS.rat = playerCS.joyStick = rats[0];
		playerCS.whiteRat = rats[1];
		playerCS.cartoonRat = rats[2];
		playerCS.hairlessRat = rats[3];
		playerCS.diseasedRat = rats[4];

		infoDisplay.obj = new CatAI[2];
		for (int c = 0; c < 2; c++)
		{
			// side mirrors the two patrols across x = 0. Cat1 starts at (6, 6), turns at (10, 6)
			// and reaches (10, 10), and its last endpoint is its start. Cat2 uses -6 and -10 for
			// x.
			float side = c == 0 ? 1 : -1;
			Transform start = At("Cat" + (c + 1) + "Start", 6 * side, 6).transform;
			Transform[] endpoints = { At("Cat" + (c + 1) + "Turn", 10 * side, 6).transform, At("Cat" + (c + 1) + "End", 10 * side, 10).transform, start };
			GameObject cat = NewCat("Cat" + (c + 1), 6 * side, 6);
			// The patrol cats start inactive, and infoDisplay.obj keeps their CatAI components.
			cat.SetActive(false);
			cat.AddComponent<AudioSource>().clip = new AudioClip("meow");
			cat.AddComponent<CatSounds>();
			CatAI ai = infoDisplay.obj[c] = cat.AddComponent<CatAI>();
			ai.startMarker = start;
			ai.endpoints = endpoints;
			ai.blackrat = rats[0];
			ai.whiteRat = rats[1];
			ai.cartoonRat = rats[2];
			ai.hairlessRat = rats[3];
			ai.diseasedRat = rats[4];
			ai.catAttack = catAttack;
		}
		// The chaser cat stays active from the start, at (0, -12).
		NewCat("ChaserCat", 0, -12).AddComponent<AIMove>();

		for (int k = 1; k <= cheeses; k++)
		{
			// Cheeses sit 1.5 apart at z = 3: with 3 cheeses, x is -0.75, 0.75 and 2.25. Each
			// cheese's icon is a child of the inactive MiniMap.
			Solid("Cheese" + k, "Cheese", 1.5f * k - 0.75f * cheeses, 3).AddComponent<bl_MiniMapItem>().icon = New("Cheese" + k + "Icon", miniMap);
		}
		Solid("Trap", "Bait", 3, -3);
		Solid("Home", "Home", 0, 8);
		New("Controls").AddComponent<VCThirdPersonController>().moveJoystick = New("MoveJoystick").AddComponent<Behaviour>();
	}

	static GameObject NewCat(string name, float x, float z)
	{
		// Cats are tagged Cat and get a collider and a NavMeshAgent at speed 1, in place of the
		// default 3.5.
		GameObject cat = Solid(name, "Cat", x, z);
		cat.AddComponent<NavMeshAgent>().speed = 1;
		cat.AddComponent<Animation>();
		return cat;
	}

	static GameObject Solid(string name, string tag, float x, float z)
	{
		// A tag, a floor position and an enabled Collider are what Host.Hit needs to run a rat
		// into the object.
		GameObject o = At(name, x, z);
		o.tag = tag;
		o.AddComponent<Collider>();
		return o;
	}
}
