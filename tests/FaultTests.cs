using UnityEngine;
using Xunit;

public class FaultTests : SceneTest {
	[Fact]
	public void ThePriceItselfIsEnough() {
		// 2750 is exactly both prices together: in MenuTests, 3000 less the same two buys leaves
		// 250.
		Save.PpCoins = 2750;
		// The one-second wait lets the Store screen become active, because "press" finds only
		// active buttons.
		Do("press ButtonStore", "wait 1", "press BUYWings", "press BUYfireArrows");
		Assert.Equal(0, Save.PpCoins);
		Assert.Equal(3, Save.PpWings);
		Assert.Equal(50, Save.PpArrows);
	}

	[Fact]
	public void ACoinAchievementUnlocksAtItsNumber() {
		Do("press ButtonGoogleSignIn");
		// The coins are set after sign-in and are exactly at the achievement's number when the
		// achievements are shown.
		Save.PpCoins = 250;
		Do("press ButtonGoogleAchievements");
		Assert.Contains("ACHIEVEMENT_COINS_250_ID_PLACEHOLDER 100%", log.ToString());
	}

	[Fact]
	public void APaidCoinPackPaysOut() {
		// The billing stub pays only the next purchase and then turns unpaid again.
		OnePF.OpenIAB.PayNextPurchase();
		Do("press ButtonStore", "wait 1", "press IAPcoinPackS");
		Assert.Equal(5000, Save.PpCoins);
	}

	[Fact]
	public void APaidSeasonPassIsKeptAcrossStarts() {
		OnePF.OpenIAB.PayNextPurchase();
		Do("press ButtonStore", "wait 1", "press IAPseasonPass");
		// Restart builds the scene again, so the flag can only come from what was saved.
		Restart();
		Assert.True(Save.isAdFree);
	}

	[Fact]
	public void EachCameraTurnTurns() {
		Do("send Camera RotateCameraToAngle 90", "wait 2.5", "send Camera RotateCameraToAngle 90", "wait 2.5");
		// Two 90-degree turns make 180. A precision of 0 compares after rounding to whole degrees.
		Assert.Equal(180f, Find("Camera").transform.rotation.eulerAngles.y, 0);
	}

	[Fact]
	public void TheRunsScoreReachesTheLeaderboard() {
		Do("press ButtonGoogleSignIn");
		StartRun();
		Do("touch Hazard", "send GooglePlay GoogleLeaderboardsShow");
		Assert.Contains("leaderboard LEADERBOARD_HIGHSCORE_ID_PLACEHOLDER: " + PersistenceController.scoredThisGame, log.ToString());
	}

	[Fact]
	public void AddGemsAddsThem() {
		// 2 plus 3 gives 5.
		Do("send Game AddGems 2", "send Game AddGems 3");
		Assert.Equal(5, Game.collectedGems);
	}

	[Theory]
	[InlineData(typeof(Ghost))]
	[InlineData(typeof(Werewolf))]
	public void MonstersNameThemselvesWhenPartsAreMissing(System.Type type) {
		// The object has no collider, so after one short wait the monster script should log its
		// own type name.
		new GameObject("Bare").AddComponent(type);
		Do("wait 0.1");
		Assert.Contains(type.Name + " - Monster must have an box collider attached", log.ToString());
	}
}
