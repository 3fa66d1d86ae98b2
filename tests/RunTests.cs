using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : SceneTest {
	[Theory]
	[InlineData("press ButtonSkipTutorial")]
	[InlineData("send Game FinishedEntryStartGame")]
	public void IntroEndStartsTheRun(string command) {
		Do("press ButtonPlay", "wait 1", command, "wait 1");
		Assert.Equal(GameState.Running, Game.GameState);
		Assert.True(Find("Camera").GetComponent<FollowPlayer>().enabled);
		Assert.True(int.Parse(Find("Score").GetComponent<EffectManager>().Text) > 40);
		Assert.True(Position("Player").z < -4f);
		Assert.True(Position("Camera").z < -6f);
		Assert.True(Game.interstitial.IsLoaded());
	}

	[Fact]
	public void SwipesChangeLanesAndStopAtTheOuterOnes() {
		StartRun();
		Do("swipe 100 0 0 0", "wait 0.5", "swipe 100 0 0 0", "wait 0.5");
		Assert.Equal(1.5f, Position("Player").x);
		Do("swipe 0 0 100 0", "wait 0.5", "swipe 0 0 100 0", "wait 0.5", "swipe 0 0 100 0", "wait 0.5");
		Assert.Equal(-1.5f, Position("Player").x);
		// A reversing swipe 0.05 s after the first must still leave the player in the outer lane
		// at -1.5.
		Do("swipe 100 0 0 0", "wait 0.05", "swipe 0 0 100 0", "wait 0.5");
		Assert.Equal(-1.5f, Position("Player").x);
	}

	[Fact]
	public void UpFiresAFireArrowAtTheNearestMonsterAhead() {
		Save.PpArrows = 2;
		StartRun();
		float z = Position("Player").z;
		// The target must be the orc three units ahead in lane 0, not the ones behind, half a unit
		// ahead or in lane 2.
		Do("spawn Orc 0 " + (z + 5f), "spawn Orc 0 " + (z - 0.5f), "spawn Orc 2 " + (z - 8f), "spawn Orc 0 " + (z - 3f), "swipe 0 0 0 100");
		GameObject shot = Find("FireArrow(Clone)");
		Assert.Equal(z - 3f, shot.GetComponent<EffectSettings>().Target.transform.position.z);
		// One shot uses one of the two stocked fire arrows.
		Assert.Equal(1, Save.PpArrows);
	}

	[Fact]
	public void DownFiresAPlainArrowAtTheTarget() {
		StartRun();
		Do("swipe 0 100 0 0");
		Assert.Same(Find("Target"), Find("Arrow(Clone)").GetComponent<EffectSettings>().Target);
	}

	[Fact]
	public void FireArrowsNeedStock() {
		StartRun();
		Do("swipe 0 0 0 100");
		Assert.Empty(Find("Projectiles").transform.Cast<Transform>());
	}

	[Theory]
	[InlineData(0, "Base Layer.Wound")]
	[InlineData(1, "Shooting.Attack1")]
	public void NoShotOutsideLocomotionOrDuringAShot(int layer, string state) {
		Save.PpArrows = 2;
		StartRun();
		Find("Model").GetComponent<Animator>().Play(state, layer);
		// The 0.1 s wait lets the forced animator state take effect before the swipes.
		Do("wait 0.1", "swipe 0 0 0 100", "swipe 0 100 0 0");
		Assert.Empty(Find("Projectiles").transform.Cast<Transform>());
		Assert.Equal(2, Save.PpArrows);
	}

	[Fact]
	public void PickupsCountAndAreSavedOtherTagsAreIgnored() {
		StartRun();
		Do("touch Coin", "touch Coin", "touch Arrows", "touch Tree");
		// The two-space separators are part of the expected status text.
		Assert.Contains("Coins 2  Arrows 1  Wings 0", Program.Status());
		Assert.Equal("2", Find("Gems").GetComponent<EffectManager>().Text);
		Assert.Equal(GameState.Running, Game.GameState);
		// After a restart the counts must come back from the save.
		Restart();
		Assert.Contains("Coins 2  Arrows 1", Program.Status());
	}

	[Theory]
	[InlineData("Hazard")]
	[InlineData("Monster")]
	public void AHazardOrAMonsterEndsTheRun(string tag) {
		StartRun();
		Do("touch " + tag);
		Assert.Equal(GameState.Dead, Game.GameState);
		Assert.True(Find("Dead").activeSelf);
		Assert.False(Find("Player").activeSelf);
	}

	[Fact]
	public void MonstersMoveInTheirOwnWaysAndAreGoneAfter20Seconds() {
		Do("spawn Orc 0 -10", "spawn Dragon 0 -20", "spawn Ghost 0 -30", "spawn Werewolf 0 -40", "spawn PowerUp 0 -50", "wait 3");
		Assert.Equal(-4.5f, Position("Orc").x, 1);
		Assert.True(Position("Dragon").x < -4f && Position("Dragon").y > 0f);
		Assert.InRange(Position("Ghost").x, -1f, 1f);
		Assert.InRange(Position("Werewolf").y, 1f, 1.5f);
		Assert.Equal(150f, Find("PowerUp").transform.rotation.eulerAngles.y, 0);
		// 3 s plus 17.1 s gives 20.1 s, just past the 20-second lifetime.
		Do("wait 17.1");
		Assert.Empty(Find("Monsters").transform.Cast<Transform>());
	}
}
