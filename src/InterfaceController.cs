/*
 * Runs the menu screens and routes every EasyButton release. The MenuState property chooses which
 * menu parent is active and starts ease-in animations, whose flags a call 0.5 s later clears.
 * OnButtonUp dispatches first on the gameplay state and then on the menu state. Main-menu buttons
 * start ease-out animations and make the actual screen change 1 s later through Invoke. Store
 * buttons start in-app purchases or spend coins through PersistenceController, and the intro's
 * skip button starts the game. OnEnable fetches the Animators, subscribes to button events and
 * resets to the main menu.
 */
using System;
using UnityEngine;

[AddComponentMenu("ToC/Controller/Interface")]
public class InterfaceController : MonoBehaviour {
	public GameplayController		gameController;

	private MenuState		menuState;			// Needed for property
	public  MenuState		MenuState {
		get{ return menuState; }
		// InGame has no case, so setting it only records the state and leaves the menu parents as
		// they are.
		set {
			switch(value) {
				case MenuState.MainMenu :
					parentMain.SetActive(true);
					parentStore.SetActive(false);
					parentSettings.SetActive(false);

					buttonPlayAnim.SetBool("shouldEaseLeftToRight", true);
					buttonStoreAnim.SetBool("shouldEaseRightToLeft", true);
					spriteHeaderAnim.SetBool("shouldEaseTopBack", true);

					// Clears the ease-in flags after 0.5 s; ResetAnimationMain also refreshes the
					// coin, wing and arrow counters.
					Invoke("ResetAnimationMain", 0.5f);
					break;
					
				// Store and Settings each hide only the main parent; returning through MainMenu
				// hides both of them.
				case MenuState.Store :
					parentMain.SetActive(false);
					parentStore.SetActive(true);

					buttonBackAnim.SetBool("shouldEaseRightToLeft", true);

					Invoke("ResetAnimationStore", 0.5f);
					break;

				case MenuState.Settings :
					parentMain.SetActive(false);
					parentSettings.SetActive(true);
					break;
			}
			
			menuState = value;
		}
	}

	public GameObject		parentMain;
	public GameObject		parentStore;
	public GameObject		parentSettings;
	
	public GameObject		buttonPlay;
	public GameObject		buttonStore;
	public GameObject		spriteHeader;
	public GameObject		buttonBackFromStore;

	public GameObject		spriteInGameHeader;
	public GameObject		spriteInGameScore;
	public GameObject		spriteInGameGem;

	private Animator		buttonPlayAnim;
	private Animator		buttonStoreAnim;
	private Animator		spriteHeaderAnim;
	private Animator		buttonBackAnim;
	
	private Animator		spriteInGameHeaderAnim;
	private Animator		spriteInGameScoreAnim;
	private Animator		spriteInGameGemAnim;

	public GoogleGameController googleGameController;
	public PersistenceController persistenceController;

	
	void Start () {
	}

	void OnEnable () {
		// Lookups repeat on every enable, and each referenced object needs an Animator, or the
		// later SetBool calls throw.
		buttonPlayAnim = buttonPlay.GetComponent<Animator>();
		buttonStoreAnim = buttonStore.GetComponent<Animator>();
		spriteHeaderAnim = spriteHeader.GetComponent<Animator>();
		buttonBackAnim = buttonBackFromStore.GetComponent<Animator>();

		spriteInGameHeaderAnim = spriteInGameHeader.GetComponent<Animator>();
		spriteInGameScoreAnim = spriteInGameScore.GetComponent<Animator>();
		spriteInGameGemAnim = spriteInGameGem.GetComponent<Animator>();

		// Paired with the removal in OnDisable and OnDestroy, so a disabled controller receives no
		// clicks and re-enabling does not add the handler twice.
		EasyButton.On_ButtonUp += OnButtonUp;

		// Forces the main-menu layout each time the object is enabled.
		MenuState = MenuState.MainMenu;
	}

	void OnDisable () {
		UnsubscribeEvent();
	}

	void OnDestroy () {
		UnsubscribeEvent();
	}

	void UnsubscribeEvent () {
		EasyButton.On_ButtonUp -= OnButtonUp;
	}

	void Update () {
		// Escape, which is also the Android back button, quits from any state.
		if(Input.GetKeyDown(KeyCode.Escape)) { 
			Application.Quit(); 
		}
	}
	
	void FixedUpdate () {
	}


	private void OnButtonUp(string buttonName) {
		// Presses during Running or Dead match no case, but the click sound at the end still
		// plays.
		switch(gameController.GameState) {
			case GameState.Menu :
				switch( menuState ) {
					case MenuState.MainMenu :
						if( buttonName.CompareTo("ButtonPlay") == 0) {
							buttonPlayAnim.SetBool("shouldEaseRight", true);
							buttonStoreAnim.SetBool("shouldEaseLeft", true);
							spriteHeaderAnim.SetBool("shouldEaseTop", true);

							// The state change waits 1 s so the ease-out animation can play first.
							Invoke("OnEnterIntro", 1f);

						} else if(buttonName.CompareTo("ButtonSettings") == 0) {
							buttonPlayAnim.SetBool("shouldEaseLeft", true);
							buttonStoreAnim.SetBool("shouldEaseLeft", true);
							spriteHeaderAnim.SetBool("shouldEaseTop", true);

							Invoke("OnEnterSettings", 1f);

						} else if(buttonName.CompareTo("ButtonStore") == 0) {
							buttonPlayAnim.SetBool("shouldEaseLeft", true);
							buttonStoreAnim.SetBool("shouldEaseRight", true);
							spriteHeaderAnim.SetBool("shouldEaseTop", true);

							Invoke("OnEnterStore", 1f);

						} else if(buttonName.CompareTo("ButtonGoogleSignIn") == 0) {
							googleGameController.GoogleSignIn();

						} else if(buttonName.CompareTo("ButtonGoogleLeaderboard") == 0) {
							googleGameController.GoogleLeaderboardsShow();

						} else if(buttonName.CompareTo("ButtonGoogleAchievements") == 0) {
							googleGameController.GoogleAchievementsShow();
						}
						break;
						
					case MenuState.Store :
						if(buttonName.CompareTo("ButtonBack") == 0) {
							buttonBackAnim.SetBool("shouldEaseRight", true);

							Invoke("OnEnterMain", 1f);

						} else if(buttonName.CompareTo("IAPcoinPackS") == 0) {
							// A purchase starts only after OpenIAB has reported billing as
							// supported; the reward is granted later, in PersistenceController's
							// consume callback.
							if(persistenceController._isInitialized) {
								OnePF.OpenIAB.purchaseProduct("com.sybevel.toc.coins.s");
							}
							
						} else if(buttonName.CompareTo("IAPseasonPass") == 0) {
							if(persistenceController._isInitialized) {
								OnePF.OpenIAB.purchaseProduct("com.sybevel.toc.season");
							}

						} else if(buttonName.CompareTo("BUYfireArrows") == 0) {
							// Each PpCoins/PpArrows assignment saves to disk, so one purchase
							// writes twice.
							if(persistenceController.PpCoins >= 1250) {
								// For example, 1300 coins become 50 and 50 arrows are added; at
								// 1249 coins the check fails and nothing changes.
								persistenceController.PpCoins -= 1250;
								persistenceController.PpArrows += 50;
							}
							
						} else if(buttonName.CompareTo("BUYWings") == 0) {
							// Wings cost 1500 coins for 3 and follow the same check-then-spend
							// pattern.
							if(persistenceController.PpCoins >= 1500) {
								persistenceController.PpCoins -= 1500;
								persistenceController.PpWings += 3;
							}
						}
						break;

					case MenuState.Settings :
						if(buttonName.CompareTo("ButtonBack") == 0) {
							// Leaving Settings plays no ease-out but still waits 1 s.
							Invoke("OnEnterMain", 1f);
						}
						break;
				}
				break;

			case GameState.Intro : 
				if( buttonName.CompareTo("ButtonSkipTutorial") == 0) {
					gameController.FinishedEntryStartGame();
				}
				break;
		}

		SoundManager.PlaySFX("Click");
	}
	
	/// <summary>
	/// Setting InGame first leaves the menu layout untouched; entering Intro then hides the menu
	/// parent on the gameplay side.
	/// </summary>
	private void OnEnterIntro() {
		MenuState = MenuState.InGame;
		gameController.GameState = GameState.Intro;
	}
	
	private void OnEnterMain() {
		MenuState = MenuState.MainMenu;
	}
	
	private void OnEnterStore() {
		MenuState = MenuState.Store;
	}

	private void OnEnterSettings() {
		MenuState = MenuState.Settings;
	}
	
	private void ResetAnimationMain() {
		buttonPlayAnim.SetBool("shouldEaseLeftToRight", false);
		buttonStoreAnim.SetBool("shouldEaseRightToLeft", false);
		spriteHeaderAnim.SetBool("shouldEaseTopBack", false);

		// The counters refresh only once the main menu has eased back in.
		persistenceController.updateDisplay();
	}
	
	private void ResetAnimationStore() {
		buttonBackAnim.SetBool("shouldEaseRightToLeft", false);
	}

	/// <summary>
	/// Called by GameplayController after switching to Running, to start the in-game header, score
	/// and gem animations.
	/// </summary>
	public void OnIntroStateFinished() {
		spriteInGameHeaderAnim.SetBool("shouldEaseIngame", true);
		spriteInGameScoreAnim.SetBool("shouldEaseText", true);
		spriteInGameGemAnim.SetBool("shouldEaseText", true);
	}
}
