/*
 * Wraps Unity's Social API backed by Google Play Games. Start activates Play Games as
 * Social.Active, which the casts in the leaderboard, achievement and score methods rely on.
 * Sign-in and score reports ignore the success flag passed to their callbacks.
 */
using UnityEngine;

public class GoogleGameController : MonoBehaviour {
	void Start () {
		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	void Update () {	
	}

	public void GoogleSignIn() {
		Social.localUser.Authenticate((bool success) => {
		});
	}
	
	public void GoogleLeaderboardsShow() {
		((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowLeaderboardUI ("LEADERBOARD_HIGHSCORE_ID_PLACEHOLDER");
	}
	
	public void GoogleAchievementsShow() {
		((GooglePlayGames.PlayGamesPlatform) Social.Active).ShowAchievementsUI ();
	}
	
	public void PublishHighscore(long score) {
		((GooglePlayGames.PlayGamesPlatform) Social.Active).ReportScore(score, "LEADERBOARD_HIGHSCORE_ID_PLACEHOLDER", (bool success) => {
		});
	}
}
