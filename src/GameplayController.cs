/*
 * Drives the game's four states through the GameState property. For each handled state, its setter
 * activates only that state's UI parent, starts its music connection and runs entry work. Entering
 * Intro resets the per-game counters, entering Running raises dungeon difficulty, and entering
 * Dead disables the player and publishes the score. An interstitial ad is loaded at Start, may be
 * shown on entering Intro, and is replaced on entering Running. While Running, FixedUpdate counts
 * the score up once per physics step.
 */
using UnityEngine;
using GoogleMobileAds.Api;

[AddComponentMenu("ToC/Controller/Game")]
public class GameplayController : MonoBehaviour {
	public InterfaceController interfaceController;
	public PersistenceController persistenceController;
	public Camera renderCamera;

	private GameState		gameState;		// Needed for property
	public  GameState		GameState {
		get{ return gameState; }
		// The backing field is assigned only after the switch, so a value with no case still
		// changes the state but triggers no side effects.
		set {
			switch(value) {
				case GameState.Menu :
					tocParentMenu.SetActive(true);
					tocParentIntro.SetActive(false);
					tocParentRunning.SetActive(false);
					tocParentDead.SetActive(false);

					SoundManager.PlayConnection("MenuMain");
					break;

				case GameState.Intro :
					tocParentMenu.SetActive(false);
					tocParentIntro.SetActive(true);
					tocParentRunning.SetActive(false);
					tocParentDead.SetActive(false);

					if(interstitial != null) {
						if( interstitial.IsLoaded() ) {
							if(persistenceController.isAdFree == false) {
								// Weights are 0.2 for 1 and 0.8 for 0; only a draw of 1 shows the
								// loaded ad, and ad-free players never reach this draw.
								ProportionValue<int>[] spinChoices = new ProportionValue<int>[] {
									ProportionValue.Create(0.2f, 1),
									ProportionValue.Create(0.8f, 0)
								};
								int spinResult = ProportionValue.ChooseByRandom(spinChoices);
								if(spinResult == 1) {
									interstitial.Show();
								}
							}
						}
					}

					SoundManager.PlayConnection("Intro");

					// These per-game statistics are static on PersistenceController, so zeroing
					// them here makes each game count from its own Intro.
					PersistenceController.killedOrcs = 0;
					PersistenceController.killedGhosts = 0;
					PersistenceController.killedDragons = 0;
					PersistenceController.killedWerewolfs = 0;
					PersistenceController.scoredThisGame = 0;
					break;

				case GameState.Running :
					if(interstitial != null) {
						// The shown interstitial is destroyed on entering Running and a new one is
						// loaded for the next Intro.
						interstitial.Destroy();
						LoadInterstitial();
					}

					tocParentMenu.SetActive(false);
					tocParentIntro.SetActive(false);
					tocParentRunning.SetActive(true);
					tocParentDead.SetActive(false);

					SoundManager.PlayConnection("Running");

					// Runs on every entry into Running.
					dungeonController.IncreaseLevelDifficulty();
					break;

				case GameState.Dead :
					tocParentMenu.SetActive(false);
					tocParentIntro.SetActive(false);
					tocParentRunning.SetActive(false);
					tocParentDead.SetActive(true);

					// The player object is disabled before the final score is published.
					playerController.SetActive(false);

					// The published value is the count built up by FixedUpdate during Running.
					gameController.PublishHighscore(PersistenceController.scoredThisGame);

					SoundManager.PlayConnection("MenuDead");
					break;
			}
			
			gameState = value;
		}
	}

	public int		collectedGems;

	public GameObject		tocParentMenu;
	public GameObject		tocParentIntro;
	public GameObject		tocParentRunning;
	public GameObject		tocParentDead;

	public GameObject		playerController;

	public DungeonController	dungeonController;
	
	public EffectManager			counterScore;
	
	public GoogleGameController	gameController;
	
	public int gemsThisLevel;


	void Start () {
		SoundManager.SetIgnoreLevelLoad(true);
		SoundManager.SetVolumeMusic(0.3f);
		
		// Assigning the property rather than the field applies the menu layout and music at
		// startup.
		GameState = GameState.Menu;
		
		// The ad request starts only after Menu is set up; the Intro case handles an ad that is
		// null or not yet loaded.
		LoadInterstitial();
	}

	private void LoadInterstitial() {
		// Each call creates a new ad object and overwrites the field; the Running case destroys
		// the old one before calling this.
		interstitial = new InterstitialAd("AD_UNIT_ID_PLACEHOLDER");
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	void FixedUpdate () {
		switch( gameState ) {
			case GameState.Intro : 
				break;
				
			case GameState.Running :
				// Post-increment shows the value from before this step. The score rises by one per
				// physics step, which is 50 per second at Unity's default 0.02 s fixed step.
				counterScore.Text = PersistenceController.scoredThisGame++.ToString();
				break;
				
			case GameState.Dead : 
				break;
		}
	}

	
	/// <summary>
	/// Switches to Running first, then enables camera following and starts the in-game header,
	/// score and gem ease-in animations.
	/// </summary>
	public void FinishedEntryStartGame() {
		GameState = GameState.Running;

		renderCamera.GetComponent<FollowPlayer>().enabled = true;
		interfaceController.OnIntroStateFinished();
	}

	/// <summary>
	/// No range check is made, so a negative argument lowers collectedGems; gemsThisLevel is left
	/// unchanged.
	/// </summary>
	public void AddGems(int gems) {
		collectedGems += gems;
	}
	
	public GoogleMobileAds.Api.InterstitialAd interstitial;
}
