/*
 * Builds the game's scene in code: Build hands Wire to PlayerLoop.Load, and Wire creates each
 * object under the name that Program's commands and Status look up, adds its scripts and sets the
 * fields that link them. Small helpers stack the parts: Make creates and parents a GameObject,
 * Animated adds an Animator, Button adds an EasyButton to that, Counter adds an EffectManager
 * label, and Projectile makes an inactive object with EffectSettings. The menu pages, the intro,
 * running and dead screens, the player with its model, the camera and the touch input are built in
 * that order, and most controller links are set at the end.
 */
using UnityEngine;

/// <summary>
/// The engine's part of loading the game's scene: every object that the scripts use, named so
/// that the commands find them, with each field wired as the scene holds it.
/// </summary>
public static class Scene {
	public static void Build() {
		PlayerLoop.Load(Wire);
	}

	private static GameObject Make(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		// The parent setter keeps the world position, so a new child stays at the world origin
		// wherever its parent is; offsets are set afterwards, as for Target.
		if(parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>
	/// Buttons, headers and counters carry the Animators that InterfaceController reads.
	/// </summary>
	private static GameObject Animated(string name, GameObject parent) {
		GameObject go = Make(name, parent);
		go.AddComponent<Animator>();
		return go;
	}

	private static GameObject Button(string name, GameObject parent) {
		GameObject go = Animated(name, parent);
		go.AddComponent<EasyButton>();
		return go;
	}

	private static EffectManager Counter(string name, GameObject parent) {
		return Animated(name, parent).AddComponent<EffectManager>();
	}

	private static GameObject Projectile(string name, GameObject parent) {
		GameObject go = Make(name, parent);
		go.AddComponent<EffectSettings>();
		// Projectiles start inactive, so activeInHierarchy is false for them until something calls
		// SetActive(true).
		go.SetActive(false);
		return go;
	}

	private static void Wire() {
		GameObject game = Make("Game");
		GameplayController gameplay = game.AddComponent<GameplayController>();
		GyroscopeController gyroscope = game.AddComponent<GyroscopeController>();
		game.AddComponent<GoogleAdController>();
		game.AddComponent<GoogleAnalyticsController>();
		game.AddComponent<PurchaseController>();
		InterfaceController ui = Make("Interface").AddComponent<InterfaceController>();
		PersistenceController persistence = Make("Persistence").AddComponent<PersistenceController>();
		DungeonController dungeon = Make("Dungeon").AddComponent<DungeonController>();
		// Hazard, monster, speed and time grow from level to level, and only the third level sets
		// multiEnemy; IncreaseLevelDifficulty stops at index 2, the last.
		dungeon.levels = new LevelDifficulty[] {
			new LevelDifficulty { diffHazard = 0.2f, diffMonster = 0.1f, diffSpeed = 5f, diffTime = 30f },
			new LevelDifficulty { diffHazard = 0.3f, diffMonster = 0.2f, diffSpeed = 6f, diffTime = 45f },
			new LevelDifficulty { diffHazard = 0.4f, diffMonster = 0.3f, diffSpeed = 7f, diffTime = 60f, multiEnemy = true },
		};
		GoogleGameController google = Make("GooglePlay").AddComponent<GoogleGameController>();

		GameObject menu = Make("Menu");
		GameObject main = Make("Main", menu);
		ui.buttonPlay = Button("ButtonPlay", main);
		ui.buttonStore = Button("ButtonStore", main);
		// Buttons left out of the interface's fields are reached only by name, through
		// EasyButton's On_ButtonUp or the press command.
		Button("ButtonSettings", main);
		Button("ButtonGoogleSignIn", main);
		Button("ButtonGoogleLeaderboard", main);
		Button("ButtonGoogleAchievements", main);
		ui.spriteHeader = Animated("Header", main);
		GameObject store = Make("Store", menu);
		// Store and Settings each hold a ButtonBack; only the store's is wired to a field, and
		// press tells the two apart by which one is active.
		ui.buttonBackFromStore = Button("ButtonBack", store);
		Button("IAPcoinPackS", store);
		Button("IAPseasonPass", store);
		Button("BUYfireArrows", store);
		Button("BUYWings", store);
		GameObject settings = Make("Settings", menu);
		Button("ButtonBack", settings);
		// The coin, arrow and wing counters sit under Menu beside its pages, not on one, so they
		// stay active whichever page is shown while Menu is active.
		persistence.textFieldCoins = Counter("Coins", menu);
		persistence.textFieldArrows = Counter("Arrows", menu);
		persistence.textFieldWings = Counter("Wings", menu);
		GameObject intro = Make("Intro");
		Button("ButtonSkipTutorial", intro);
		GameObject running = Make("Running");
		ui.spriteInGameHeader = Animated("InGameHeader", running);
		gameplay.counterScore = Counter("Score", running);
		EffectManager gems = Counter("Gems", running);
		// The score and gem labels are also the interface's in-game score and gem sprites, so one
		// GameObject serves both roles.
		ui.spriteInGameScore = gameplay.counterScore.gameObject;
		ui.spriteInGameGem = gems.gameObject;
		GameObject dead = Make("Dead");

		GameObject player = Make("Player");
		PlayerController playerController = player.AddComponent<PlayerController>();
		GameObject model = Make("Model", player);
		// The model's state on layer 0 is set before any script runs, so its first
		// GetCurrentAnimatorStateInfo reports locomotion without a weapon.
		model.AddComponent<Animator>().Play("Base Layer.LocomotionWithoutWeapon", 0);
		// Trigger, collider and rigidbody sit on the Model child, which is why the touch command
		// sends OnTriggerEnter to Model rather than Player.
		LenaTriggerAndCollider trigger = model.AddComponent<LenaTriggerAndCollider>();
		model.AddComponent<BoxCollider>();
		model.AddComponent<Rigidbody>();
		playerController.lena = model;
		playerController.arrow = Projectile("Arrow", player);
		playerController.arrowFire = Projectile("FireArrow", player);
		playerController.target = Make("Target", player);
		// In the player's frame, Target sits 1 up and 20 along negative z.
		playerController.target.transform.localPosition = new Vector3(0f, 1f, -20f);
		// Projectiles and Monsters are root objects, so what is put under them does not move with
		// the player.
		playerController.arrowParent = Make("Projectiles");
		playerController.parentMonster = Make("Monsters");
		playerController.persistenceController = persistence;
		playerController.gameplayController = gameplay;
		trigger.persistenceController = persistence;
		trigger.lenamausController = playerController;
		trigger.gemCounter = gems;

		GameObject camera = Make("Camera");
		camera.transform.position = new Vector3(0f, 3f, -3f);
		FollowPlayer follow = camera.AddComponent<FollowPlayer>();
		follow.target = player.transform;
		// FollowPlayer starts disabled, so the camera stays at (0, 3, -3) until a script enables
		// it.
		follow.enabled = false;
		camera.AddComponent<CameraController>();
		Make("Touch").AddComponent<EasyTouch>();

		gameplay.interfaceController = ui;
		gameplay.persistenceController = persistence;
		gameplay.renderCamera = camera.AddComponent<Camera>();
		// None of the four state parents is deactivated in Wire, so all of them start active until
		// a script switches them.
		gameplay.tocParentMenu = menu;
		gameplay.tocParentIntro = intro;
		gameplay.tocParentRunning = running;
		gameplay.tocParentDead = dead;
		gameplay.playerController = player;
		gameplay.dungeonController = dungeon;
		gameplay.gameController = google;
		gyroscope.player = player;
		// The interface and gameplay controllers reference each other, one through gameController
		// and the other through interfaceController.
		ui.gameController = gameplay;
		ui.parentMain = main;
		ui.parentStore = store;
		ui.parentSettings = settings;
		ui.googleGameController = google;
		ui.persistenceController = persistence;
	}
}
