// The three scenes of the game in build order, built in code on the stand-in Unity engine (there are
// no .unity files): only what the scripts look up. Sprites and clips are blank placeholders with
// names.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order of these calls is the build order: Splash becomes index 0, which Engine.Launch
	/// loads, and a level asked for by name is looked up among these three names.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("Level", Level);
	}

	static void Splash()
	{
		Fade();
		// Each scene makes its own GlobalVariables, SoundManager and the like, because loading a
		// scene destroys every object whose root is not kept before the next one is built.
		Make("GlobalVariables", 0, 0).AddComponent<GlobalVariables>();
		Make("Splash", 0, 0).AddComponent<DontDestroyOnLoad>();
		Make("UnityAnalytics", 0, 0).AddComponent<UnityAnalyticsIntegration>();
	}

	static void MainMenu()
	{
		Fade();
		Make("GlobalVariables", 0, 0).AddComponent<GlobalVariables>();
		Sounds();
		Make("BannerAndInterstitial", 0, 0).AddComponent<BannerAndInterstitial>();

		// Tagged MainCamera so that Camera.main finds it; with a 480×800 screen and a size of 5,
		// it sees x from -3 to 3 and y from -5 to 5 around the origin.
		var camera = Make("Main Camera", 0, 0, null, "MainCamera");
		camera.AddComponent<Camera>();
		var menu = camera.AddComponent<MainCameraButtonsMainMenu>();
		// Each button gets a 1×1 box collider, which is what a press through an enabled camera is
		// tested against before OnMouseDown is sent to the object.
		menu.statisticsButton = Button("StatisticsButton", -2, -3);
		menu.playButton = Button("PlayButton", 0, -1);
		menu.musicButton = Button("Music", 0, -3);
		menu.soundButton = Button("Sound", 2, -3);
		menu.musicOn = Art("musicOn");
		menu.musicOff = Art("musicOff");
		menu.soundOn = Art("soundOn");
		menu.soundOff = Art("soundOff");

		// Make takes world coordinates even for children: the statistics texts sit at y 3, 2.5 and
		// 2 in the world, not offset by the holder's 2.5, and they follow the holder when it moves
		// later.
		var holder = Make("MainMenuScoreHolder", 0, 2.5f);
		Clips(holder, Clip("MainMenuStatisticsHolderAnimation", 0.5f), Clip("MainMenuScoreHolderFadeout", 0.5f));
		menu.MainMenuScoreHolder = holder;
		menu.MainMenuStatisticsJumps = Make("MainMenuStatisticsJumps", 0, 3, holder).AddComponent<TextMesh>();
		menu.MainMenuStatisticsTime = Make("MainMenuStatisticsTime", 0, 2.5f, holder).AddComponent<TextMesh>();
		menu.MainMenuStatisticsFalls = Make("MainMenuStatisticsFalls", 0, 2, holder).AddComponent<TextMesh>();
		var exit = Button("ExitButton", 2, 4, holder);
		var close = exit.AddComponent<ButtonsCameraButtonsMainMenu>();
		close.buttonsCamera = camera.GetComponent<Camera>();
		close.MainMenuScoreHolder = holder;
		close.exitButton = exit;
		close.soundButton = menu.soundButton;
		close.musicButton = menu.musicButton;
		close.statisticsButton = menu.statisticsButton;
		close.playButton = menu.playButton;

		var rays = Make("TittleRays", 0, 4);
		Clips(rays, Clip("TittleRaysAnimation"), Clip("TittleAnimationRotation"));
		var jelly = Make("TittleHappyJelly", 0, 4);
		// When this clip ends, its Animation sends TriggerAnimation2 as a message to every script
		// on the jelly, here the MainMenuTittleAnimationController added next; the rabbit's clip
		// works the same way.
		Clips(jelly, Clip("TittleHappyJellyAnimation", 1f, "TriggerAnimation2"), Clip("MainMenuTittleScaleLoop"));
		jelly.AddComponent<MainMenuTittleAnimationController>();
		var title = Make("Tittle", 0, 4).AddComponent<PiggyMainMenuTittleAnimationScript>();
		title.tittleRays = rays;
		title.tittleHappyJelly = jelly;
		var rabbit = Make("Rabbit", -2, 1);
		// Only the rabbit plays automatically: Engine.Enter starts its default clip, the first one
		// passed, as the scene's objects enter, just before their Awake.
		Clips(rabbit, Clip("MainMenuRabbitAnimation", 1f, "TriggerAnimation2"), Clip("MainMenuRabbitFloatAnimation")).playAutomatically = true;
		rabbit.AddComponent<MainMenuRabbitAnimationController>();
	}

	static void Level()
	{
		Fade();
		Sounds();

		// The buttons camera is made before the player, so that a press on pause is read before a
		// jump; it looks at the popups, away from the play area.
		var buttonsCamera = Make("ButtonsCamera", -35, 0);
		// At x = -35 with a half width of 5 × 0.6 = 3, this camera sees x from -38 to -32, so the
		// popups placed around it stay outside the main camera's -3 to 3.
		buttonsCamera.AddComponent<Camera>();
		var buttons = buttonsCamera.AddComponent<ButtonsCameraButtonsLevel>();
		buttons.pauseButton = Make("PauseButtonHolder", -33, 4);
		buttons.pauseButton.AddComponent<CircleCollider2D>();
		var pause = Make("PauseMenuPopupAnimationHolder", -35, 2);
		var pauseAnimator = pause.AddComponent<Animator>();
		// Unscaled time makes this Animator add 0.02 s a frame whatever Time.timeScale is, so each
		// 0.5 s clip ends after 25 frames even at a timeScale of 0; the end of UnpauseGame then
		// sends UnpauseGame to UnpauseGamePopup.
		pauseAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
		pauseAnimator.AddState(Clip("PauseGame", 0.5f));
		pauseAnimator.AddState(Clip("UnpauseGame", 0.5f, "UnpauseGame"));
		pause.AddComponent<UnpauseGamePopup>();
		buttons.continueButton = Button("PauseContinue", -36.5f, 2, pause);
		buttons.homeButtonPause = Button("PauseHome", -33.5f, 2, pause);
		buttons.soundButton = Button("PauseSound", -36.5f, 0.5f, pause).GetComponent<SpriteRenderer>();
		buttons.musicButton = Button("PauseMusic", -33.5f, 0.5f, pause).GetComponent<SpriteRenderer>();
		Make("PauseHighscoreText", -35, 3, pause).AddComponent<TextMesh>();
		buttons.musicOn = Art("musicOn");
		buttons.musicOff = Art("musicOff");
		buttons.soundOn = Art("soundOn");
		buttons.soundOff = Art("soundOff");
		var gameOver = Make("GameOverPopupAnimationHolder", -35, -2);
		Clips(gameOver, Clip("GameOverPopupAnimation", 0.5f));
		buttons.homeButtonGameOver = Button("HomeButton", -36.5f, -2.5f, gameOver);
		buttons.retryButtonGameOver = Button("RetryButton", -33.5f, -2.5f, gameOver);
		Make("ScoreMenu", -35, -1.5f, gameOver).AddComponent<TextMesh>();
		Make("HighscoreMenu", -35, -3, gameOver).AddComponent<TextMesh>();
		var end = Make("EndGameAnimationHolder", -35, -4.2f);
		Clips(end, Clip("EndGameAnimation"));
		Button("EndGameDays", -35, -4.2f, end).AddComponent<EndGameDaysClick>();

		var camera = Make("Main Camera", 0, 0, null, "MainCamera");
		camera.AddComponent<Camera>();
		var track = camera.AddComponent<CameraTrackPlayer>();
		track.minXAndY = new Vector2(0, 0);
		track.maxXAndY = new Vector2(0, 100000);

		var manager = Make("LevelManager", 0, 0).AddComponent<LevelManager>();
		manager.score = Make("Score", -1, 4.5f);
		manager.score.AddComponent<Text>();
		manager.scoreHours = Make("ScoreHours", 1, 4.5f);
		manager.scoreHours.AddComponent<Text>();

		// The GroundCheck child sits 0.2 below the player's centre and moves along when the
		// player's transform moves, which Program.Land relies on to put the feet on a platform;
		// jumpForce 10 is also the downward speed Land gives.
		var player = Make("Player", 0, -3.8f, null, "Player");
		player.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		player.AddComponent<PlayerControlls>().jumpForce = 10;
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody2D>();
		Box(player, 1, 1);
		var groundCheck = Make("GroundCheck", 0, -4, player, "GroundCheck");
		Box(groundCheck, 1, 0.5f).isTrigger = true;
		groundCheck.AddComponent<GroundCheck>();
		Box(Make("Ground", 0, -4.2f), 8, 1);
		var death = Make("DeathCollider", 0, -12, null, "DeathCollider");
		Box(death, 20, 2).isTrigger = true;
		death.AddComponent<DeathCollider>();
		foreach (var name in new[] { "BubbleParticle", "ExplodeParticle", "ChangeCharacterParticle", "Fireworks", "Fireworks2" })
			Make(name, 0, 0).AddComponent<ParticleSystem>();

		var background = Background();
		// Background() runs twice: the first copy stays in the scene, the second is taken out by
		// Engine.Prefab, so it gets no Awake, Start or Update and no Find or tag search sees it,
		// and it serves as the template.
		var backgroundPrefab = Engine.Prefab(Background());
		background.GetComponent<BackgroundChanger>().background = backgroundPrefab;
		backgroundPrefab.GetComponent<BackgroundChanger>().background = backgroundPrefab;
		// Built like the background prefab and likewise removed from the scene, so only copies
		// made from it take part in the level.
		manager.platform = Engine.Prefab(Platform());
	}

	static GameObject Background()
	{
		var background = Make("Background", 0, 0, null, "Background");
		background.AddComponent<SetBackground>();
		Clips(background, Clip("DayToNight", 0.1f));
		Box(background, 20, 86.1f).isTrigger = true;
		background.AddComponent<BackgroundChanger>();
		return background;
	}

	static GameObject Platform()
	{
		var platform = Make("Platform", 0, 0, null, "Platform");
		var mover = platform.AddComponent<PlatformMoverController>();
		mover.platformSprite = platform.AddComponent<SpriteRenderer>();
		mover.platformTypeOne = Art("platform1");
		mover.platformTypeTwo = Art("platform2");
		mover.platformTypeThree = Art("platform3");
		mover.platformTypeFour = Art("platform4");
		mover.platformTypeFive = Art("platform5");
		mover.platformTypeSix = Art("platform6");
		mover.platformTypeSeven = Art("platform7");
		mover.platformTypeEight = Art("platform8");
		mover.platformTypeNine = Art("platform9");
		mover.platformTypeTen = Art("platform10");
		mover.platformTypeEleven = Art("platform11");
		mover.platformTypeTwelve = Art("platform12");
		mover.platform = platform;
		Box(platform, 4.5f, 0.5f);
		// Destroy here is a message name, not Object.Destroy: at the clip's end, Engine.Send calls
		// a method named Destroy only if a script on the platform declares one.
		Clips(platform, Clip("PlatformDisappear", 0.5f, "Destroy"));
		return platform;
	}

	static void Fade()
	{
		// The holder's Animator has no states, so a Play on it only prints a line and leaves
		// nothing playing.
		Make("AnimationHolder", 0, 0, Make("FadeTranstitionHolder", 0, 0)).AddComponent<Animator>();
	}

	/// <summary>SoundManager and the audio objects it looks up, as objects of each scene.</summary>
	static void Sounds()
	{
		Make("SoundManager", 0, 0).AddComponent<SoundManager>();
		foreach (var name in new[] { "JumpSound", "GameOverSound", "DayNightChangeSound", "NightDayChangeSound", "PausePopupSound", "ClosePopupSound", "ButtonSound", "LongStandingOnPlatform", "BackgroundAudio" })
			Make(name, 0, 0).AddComponent<AudioSource>();
	}

	/// <summary>
	/// x and y are world coordinates whether or not a parent is given, because Transform.position
	/// sets the world position; z is always 0.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
	{
		var made = new GameObject(name);
		made.tag = tag;
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		var button = Make(name, x, y, parent);
		Box(button, 1, 1);
		button.AddComponent<SpriteRenderer>();
		return button;
	}

	static BoxCollider2D Box(GameObject on, float width, float height)
	{
		var box = on.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	static Sprite Art(string name)
	{
		// Every call makes a new Sprite, so the musicOn of the menu and the musicOn of the level
		// are distinct objects that only share a name.
		return new Sprite { name = name };
	}

	static AnimationClip Clip(string name, float length = 1f, string endEvent = null)
	{
		// Lengths default to 1 s, which is 50 frames of 0.02 s at a timeScale of 1.
		return new AnimationClip(name, length, endEvent);
	}

	/// <summary>An Animation with these clips, the first one its default.</summary>
	static Animation Clips(GameObject on, params AnimationClip[] clips)
	{
		// clips must hold at least one clip, or clips[0] throws; each clip is added under its own
		// name, so Play(name) finds it.
		var animation = on.AddComponent<Animation>();
		animation.clip = clips[0];
		foreach (var clip in clips)
			animation.AddClip(clip, clip.name);
		return animation;
	}
}
