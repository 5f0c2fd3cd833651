// The host's part: builds the game's scenes in code from its own classes, with the names, tags,
// prefabs and fields the scripts look up, as the engine's editor would. Art is left out.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// MainMenu builds the menu; any other name, such as Retry's ep1lvl1, the gameplay scene.
	/// </summary>
	public static void Register ()
	{
		// Application.LoadLevel destroys every root object and then calls this builder, so
		// Register must run before the first LoadLevel.
		Runner.sceneBuilder = name =>
		{
			// The comparison is exact and case-sensitive, so "mainmenu" would build the gameplay
			// scene.
			if (name == "MainMenu")
				MainMenu();
			else
				GamePlay();
		};
	}

	/// <summary>
	/// Setting transform.parent keeps the world position, so a child made here keeps world (0,0,0),
	/// and its local position becomes the negative of the parent's world position; a parent still
	/// at the origin gives the child local (0,0,0).
	/// </summary>
	private static GameObject Make (string name, Transform parent = null, string tag = "Untagged")
	{
		var gameObject = new GameObject(name) { tag = tag };
		if (parent)
			gameObject.transform.parent = parent;
		return gameObject;
	}

	/// <summary>
	/// Returns its argument, so it can wrap Make inside an assignment, as in menu.TutorialPanel =
	/// Hidden(Make("TutorialPanel")).
	/// </summary>
	private static GameObject Hidden (GameObject gameObject)
	{
		gameObject.SetActive(false);
		return gameObject;
	}

	private static void Camera ()
	{
		// ScreenResolutionHandler's Awake reads these two values: a height of 2 × 384 = 768 world
		// units and a width of 768 × 1.5 = 1152.
		Camera camera = Make("Main Camera").AddComponent<Camera>();
		camera.orthographicSize = 384f;
		camera.aspect = 1.5f;
		camera.gameObject.AddComponent<ScreenResolutionHandler>();
	}

	public static void MainMenu ()
	{
		Camera();
		// BGAudio plays through its object's audio property, so it needs this AudioSource beside
		// it on the same object.
		Make("BGMusic").AddComponent<BGAudio>().gameObject.AddComponent<AudioSource>();
		Make("InAppHandler").AddComponent<InAppHandler>();
		Make("GameState", null, "GameState").AddComponent<GameState>();
		Make("mainmenubtns");
		Make("Logo").AddComponent<MainSceenObjectRotation>();
		Make("Play");
		Make("Smoke").AddComponent<Movement>();
		ParallexHandler menuRoad = Make("MenuRoad").AddComponent<ParallexHandler>();
		menuRoad.gameObject.AddComponent<Renderer>().material = new Material { name = "MenuRoad" };
		MoveAnimationHandler carIn = Make("MenuCar").AddComponent<MoveAnimationHandler>();
		carIn.animType = MoveAnimationHandler.AnimationType.MoveTo;
		carIn.considerX = MoveAnimationHandler.ConsiderX.Yes;
		carIn.movVector = new Vector3(0.25f, 0f, 0f);
		carIn.totalTime = 3f;
		carIn.gameObjsToMov = new GameObject[0];

		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		menu.gameObject.AddComponent<RewardHandler>();
		menu.TutorialPanel = Hidden(Make("TutorialPanel"));
		// ScaleDownAnim answers the onDonePressed message that Program sends to this panel: it
		// marks tutorial 1 as played and scales the panel away.
		menu.TutorialPanel.AddComponent<ScaleDownAnim>();
		menu.btnLeaderboard = Make("btnLeaderboard");
		// LeaderBoardHandler's close button re-enables this button's collider, so the button needs
		// one.
		menu.btnLeaderboard.AddComponent<Collider>();
		menu.leadboardHandlerScript = Hidden(Make("LeaderboardPanel")).AddComponent<LeaderBoardHandler>();
		// LeaderBoardHandler.Show and FriendsInvitationHandler.Show each write their lines through
		// GetComponent<TextMesh>, so each panel gets one.
		menu.leadboardHandlerScript.gameObject.AddComponent<TextMesh>();
		menu.fbHandlerScript = Hidden(Make("FriendsPanel")).AddComponent<FriendsInvitationHandler>();
		menu.fbHandlerScript.gameObject.AddComponent<TextMesh>();
	}

	public static void GamePlay ()
	{
		Camera();
		GameObject player = Make("PlayerCar", null, "Player");
		player.transform.localPosition = new Vector3(0f, 200f, 0f);
		Accelrometer steering = player.AddComponent<Accelrometer>();
		steering.audio1 = player.AddComponent<AudioSource>();
		steering.audio2 = player.AddComponent<AudioSource>();
		player.AddComponent<GamePlayer>();
		player.AddComponent<Collider>();
		player.AddComponent<tk2dSprite>();

		TutorialHandler tutorial = Make("TutorialHandler", null, "TutorialHandler").AddComponent<TutorialHandler>();
		// Only step 1's panel starts active; TutorialHandler.moveNext(2) activates index 1 and
		// hides the other three.
		tutorial.stepPanels = new[] { Make("TutorialPanelStep1"), Hidden(Make("TutorialPanelStep2")), Hidden(Make("TutorialPanelStep3")), Hidden(Make("TutorialPanelStep4")) };
		tutorial.stepPanels[0].AddComponent<ScaleDownAnim>();

		ParallaxHandler road = Make("Road").AddComponent<ParallaxHandler>();
		road.gameObject.AddComponent<Renderer>();
		road.SPEED = -1f;
		road.bg1 = new Material { name = "City" };
		road.bg2 = new Material { name = "Desert" };
		road.bg3 = new Material { name = "Snow" };
		road.carSpriteRenderer = player;
		road.button = Make("Pedal");
		road.button.AddComponent<tk2dSprite>();
		road.needleObj = Make("Needle");
		road.speedText = Make("SpeedText").AddComponent<TextMesh>();

		HUDScript hud = Make("HUD").AddComponent<HUDScript>();
		hud.enemiesText = Make("EnemiesText").AddComponent<TextMesh>();
		// Stays hidden until HUDScript.showLevelCompletePanel activates it.
		hud.levelCompletePanel = Hidden(Make("LevelCompletePanel"));

		GameplayScript game = Make("GamePlayManager").AddComponent<GameplayScript>();
		game.hud = hud;
		game.totalCoins = Make("CoinsText").AddComponent<TextMesh>();
		game.totalFuel = Make("FuelText").AddComponent<TextMesh>();
		game.hummingMissileCount = Make("MissileText").AddComponent<TextMesh>();
		game.enemyContainer = Make("Enemies");
		for (int i = 0; i < 3; i++)
		{
			// Each parked car is copied from a fresh enemy prefab with a score of 10.
			GameObject parked = (GameObject)Object.Instantiate(EnemyCar("ParkedCar" + i, 10));
			// Unity appends "(Clone)" to a copy's name, so the plain name is set again here.
			parked.name = "ParkedCar" + i;
			parked.transform.parent = game.enemyContainer.transform;
			// The parent is set first, so this position is relative to Enemies: x is -100, 0 and
			// 100 for i = 0, 1, 2, all at y 1400.
			parked.transform.localPosition = new Vector3(-100f + 100f * i, 1400f, 0f);
		}
		GamePlaySoundManager sounds = game.gameObject.AddComponent<GamePlaySoundManager>();
		sounds.pianoSounds = new AudioSource[14];
		for (int i = 0; i < sounds.pianoSounds.Length; i++)
			sounds.pianoSounds[i] = Make("Piano" + i, game.transform).AddComponent<AudioSource>();

		Make("Wall", null, "ConcreteWall").AddComponent<tk2dSprite>();
		Make("Glass", null, "ReflectingWall").AddComponent<tk2dSprite>();
		Make("StreetLight", null, "ReflectingWall").AddComponent<tk2dSprite>();
		Make("leftDoor", null, "ButtonWallDoor").AddComponent<tk2dSprite>();
		Make("rightDoor", null, "ButtonWallDoor").AddComponent<tk2dSprite>();
		MirrorScript mirror = Make("Mirror").AddComponent<MirrorScript>();
		mirror.gameObject.AddComponent<AudioSource>();
		mirror.Glass = Make("MirrorGlass", mirror.transform);
		mirror.particles = Hidden(Make("MirrorParticles", mirror.transform));
		mirror.particles.AddComponent<ParticleEmitter>();

		PowerUpHandler powerUps = Make("PowerUpHandler", null, "PowerUpHandler").AddComponent<PowerUpHandler>();
		// The star child and both components are added to the object Runner.Prefab returned, and
		// PowerUpHandler instantiates that object. With dropChance 50, a star drops when
		// Random.Range(0, 100) returns 0 to 49.
		powerUps.bonusStar = Runner.Prefab(Make("BonusStar"));
		powerUps.bonusStar.AddComponent<BonusStarHandler>();
		powerUps.bonusStar.AddComponent<AudioSource>();
		Make("star", powerUps.bonusStar.transform);

		EnemySpawnerScriptCSS spawner = Make("EnemySpawner", null, "EnemySpawnerManager").AddComponent<EnemySpawnerScriptCSS>();
		// Each spawned car takes this y, with an x between -150 and 150 from the spawner's
		// roadHalfWidth.
		spawner.transform.position = new Vector3(0f, 1000f, 0f);
		// A car's index in this array, 0 for red and 1 for blue, picks its list in enemyLists and
		// is passed to CarBO.setEnemyStats.
		spawner.enemyCars = new[] { EnemyCar("RedCar", 10), EnemyCar("BlueCar", 20) };
	}

	/// <summary>
	/// An enemy car prefab, out of the scene.
	/// </summary>
	public static GameObject EnemyCar (string name, int score)
	{
		// Tag "enemy" is what Program counts with FindGameObjectsWithTag, so both the parked
		// copies and the spawned cars are counted.
		GameObject car = Runner.Prefab(Make(name, null, "enemy"));
		CarBO carBO = car.AddComponent<CarBO>();
		car.AddComponent<EnemyBO>();
		car.AddComponent<BoxCollider2D>();
		carBO.speed = 150f;
		carBO.MaxHealth = 100;
		carBO.score = score;
		carBO.HitColorShade = new[] { new Color(1f, 1f, 1f, 1f), new Color(1f, 0f, 0f, 1f) };
		Make("car", car.transform).AddComponent<tk2dSprite>();
		carBO.healthBar = Make("healthBar", car.transform);
		carBO.healthBar.AddComponent<tk2dSprite>();
		// The blast and the score text start hidden; only the health bar and the coins child are
		// active.
		carBO.blast = Hidden(Make("blast", car.transform));
		carBO.scoresText = Hidden(Make("scoresText", car.transform)).AddComponent<TextMesh>();
		Make("coins", car.transform).AddComponent<CarCoinsHandler>().coinSize = 3;
		return car;
	}
}
