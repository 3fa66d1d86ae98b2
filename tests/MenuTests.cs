using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	[Fact]
	public void MenuComesUpWithItsMusicAndCounters() {
		Assert.Equal(GameState.Menu, Game.GameState);
		Assert.Equal(MenuState.MainMenu, Menu.MenuState);
		Assert.Equal("MenuMain", SoundManager.currentMusic);
		// With a fresh save, all three counters start at 0.
		Assert.Contains("Coins 0  Arrows 0  Wings 0", Program.Status());
	}

	[Fact]
	public void SaveIsEncryptedAndASecondStartLoadsTheCounters() {
		Save.PpCoins = 7;
		Save.PpArrows = 3;
		Save.PpWings = 2;
		// The save file "toc" must not hold the key name in plain text.
		Assert.DoesNotContain("userCoins", File.ReadAllText(Path.Combine(dataPath, "toc")));
		Restart();
		Assert.Contains("Coins 7  Arrows 3  Wings 2", Program.Status());
		// An unreadable save must load as zero counters rather than stop the start.
		File.WriteAllText(Path.Combine(dataPath, "toc"), "garbage");
		Restart();
		Assert.Contains("Coins 0  Arrows 0  Wings 0", Program.Status());
	}

	[Fact]
	public void PlayLeadsToTheIntroAfterOneSecond() {
		// At 0.9 seconds the game is still in the menu; the intro comes at 1.0.
		Do("press ButtonPlay", "wait 0.9");
		Assert.Equal(GameState.Menu, Game.GameState);
		Do("wait 0.1");
		Assert.Equal(GameState.Intro, Game.GameState);
		Assert.Equal("Intro", SoundManager.currentMusic);
		Assert.False(Find("Menu").activeSelf);
	}

	[Theory]
	[InlineData(MenuState.Store)]
	[InlineData(MenuState.Settings)]
	public void AScreenOpensAndBackLeadsToTheMenu(MenuState screen) {
		// "ButtonStore" with "Store", and "ButtonSettings" with "Settings", rely on the scene's
		// names matching MenuState.
		Do("press Button" + screen, "wait 1");
		Assert.Equal(screen, Menu.MenuState);
		Assert.True(Find(screen.ToString()).activeSelf);
		Assert.False(Find("Main").activeSelf);
		// Both screens have a ButtonBack; "press" takes the active one.
		Do("press ButtonBack", "wait 1");
		Assert.Equal(MenuState.MainMenu, Menu.MenuState);
		Assert.False(Find(screen.ToString()).activeSelf);
	}

	[Fact]
	public void StoreSellsForCoinsAndRefusesWithTooFew() {
		Save.PpCoins = 3000;
		// 3000 less fire arrows and wings leaves 250, which is too few for a second pair of wings.
		// One purchase gives 3 wings and 50 arrows.
		Do("press ButtonStore", "wait 1", "press BUYfireArrows", "press BUYWings", "press BUYWings");
		Assert.Equal(250, Save.PpCoins);
		Assert.Equal(50, Save.PpArrows);
		Assert.Equal(3, Save.PpWings);
	}

	[Fact]
	public void PaidItemsGoToBillingAndAreRefusedUnpaid() {
		// Without PayNextPurchase, billing fails both purchases and logs each one with its product
		// id.
		Do("press ButtonStore", "wait 1", "press IAPcoinPackS", "press IAPseasonPass");
		Assert.Contains("purchaseFailedEvent: com.sybevel.toc.coins.s", log.ToString());
		Assert.Contains("purchaseFailedEvent: com.sybevel.toc.season", log.ToString());
		Assert.Equal(0, Save.PpCoins);
		Assert.False(Save.isAdFree);
	}

	[Fact]
	public void PlayGamesButtonsReachTheService() {
		Do("press ButtonGoogleSignIn", "press ButtonGoogleLeaderboard", "press ButtonGoogleAchievements");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("[Play Games] leaderboard", log.ToString());
		Assert.Contains("[Play Games] achievements", log.ToString());
	}

	[Fact]
	public void EscapeQuits() {
		Do("key Escape");
		Assert.True(Application.quitRequested);
	}
}
