/*
 * Checks the menu flow through screen commands: the splash delay, opening and closing screens,
 * pausing, GameStart choosing a jet and starting the spawners, the HUD labels, settings kept
 * across a Host.Clear restart, the scrolling title and the ad calls. Before its first bar, the
 * state string lists the open screens separated by commas, and the HUD text follows.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void SplashLoadsStartupAfterTwoAndAHalfSeconds() {
		Scenes.Splash();
		// At 150 steps the splash is still shown; by 152 the startup scene's main menu is open.
		Assert.Equal("splash", Run("wait 150"));
		Assert.StartsWith("MainMenuScreen |", Run("wait 2"));
	}

	[Fact]
	public void ButtonsShowAndHideTheScreens() {
		GameManager manager = Startup();
		Assert.StartsWith("CharacterSelectionScreen |", Run("OpenCharacterSelectionScreeen"));
		// With every screen closed, nothing comes before the bar.
		Assert.StartsWith(" |", Run("CloseCharacterSelectionScreen"));
		Assert.StartsWith("HUDScreen |", Run("OpenHudScreen"));
		Run("GameStart");
		Assert.StartsWith("MainMenuScreen |", Run("OpenMainMenuScreen"));
		// Returning to the main menu during a round hides the joystick and the terrain.
		Assert.False(manager.JOYSTICKGameObj.activeSelf || manager.Terrainobj.activeSelf);
		Assert.StartsWith("MainMenuScreen,GameOverScreen |", Run("GameStart", "GameEnd"));
		Assert.StartsWith("MainMenuScreen |", Run("CloseGameOverScreen"));
	}

	[Fact]
	public void PauseStandsTheGameStillUntilEscape() {
		Startup();
		string paused = Run("GameStart", "wait 100", "OpenPauseScreen");
		Assert.StartsWith("MainMenuScreen,PauseScreen |", paused);
		Transform enemy = GameObject.FindGameObjectsWithTag("enemy")[0].transform;
		float z = enemy.position.z;
		// While paused, 100 steps change neither the state string nor the plane's z.
		Assert.Equal(paused, Run("wait 100"));
		Assert.Equal(z, enemy.position.z);
		Assert.StartsWith("MainMenuScreen |", Run("ClosePauseScreen"));
		// After the screen closes, Escape and one step see the plane move to lower z; the Pause
		// command then stops it again.
		Run("keys Escape 1", "wait 1");
		Assert.True(enemy.position.z < z);
		z = enemy.position.z;
		Run("Pause", "wait 10");
		Assert.Equal(z, enemy.position.z);
	}

	[Fact]
	public void GameStartFliesTheChosenJetAndStartsTheSpawners() {
		GameManager manager = Startup();
		// CurrentSelectedjet 2 flies Jet3 and makes it the PlayerTransform.
		string state = Run("set CurrentSelectedjet 2", "GameStart", "wait 1");
		Assert.True(manager.Jet3.activeSelf && !manager.Jet1.activeSelf && !manager.Jet2.activeSelf);
		Assert.Same(manager.Jet3.transform, manager.PlayerTransform);
		Assert.True(manager.Terrainobj.activeSelf && manager.JOYSTICKGameObj.activeSelf);
		Assert.Contains("HUDScreen | ", state);
		Assert.Contains("Missile : 3 | Enemy : 0 | Score : 0 | Life : 100%", state);
		// Enemies appear within 71 steps of GameStart, and pickups within 311.
		Assert.DoesNotContain("enemies 0", Run("wait 70"));
		Assert.DoesNotContain("pickups 0", Run("wait 240"));
	}

	[Fact]
	public void HudLabelsReadTheRoundEveryFrame() {
		Startup();
		Run("GameStart", "set Score 7", "set EnemyKilled 4", "set MissilePoints 2", "set PlayerLife 55", "set HighScore 9");
		// Score appears twice, once among the HUD labels and again in a later one.
		Assert.Contains("|  Missile : 2 | Enemy : 4 | Score : 7 | Life : 55% | High Score : 9 | Score : 7 |", Run("wait 1"));
	}

	[Fact]
	public void SettingsSurviveARestartAndResetStartsTheRound() {
		Startup();
		Run("set HighScore 42", "set IsSoundOn 1", "set IsMusicOn 1", "set IsAdsRemove 1", "set IsJet2Purchased 1", "set IsJet3Purchased 1");
		// Host.Clear drops the world but not the saved settings, so the next Startup reads them
		// back.
		Host.Clear();
		GameManager manager = Startup();
		Assert.Equal(new[] { 42, 1, 1, 1, 1, 1 }, new[] { manager.HighScore, manager.IsSoundOn, manager.IsMusicOn, manager.IsAdsRemove, manager.IsJet2Purchased, manager.IsJet3Purchased });
		// Reset restores missiles, kills, score and life but keeps the high score.
		Run("set Score 5", "set PlayerLife 10", "set MissilePoints 0", "set EnemyKilled 4", "Reset");
		Assert.Contains("Missile : 3 | Enemy : 0 | Score : 0 | Life : 100% | High Score : 42", Run("wait 1"));
	}

	[Fact]
	public void TitleScrollsInToTheOrigin() {
		// Loads the startup scene directly, skipping the splash, so the title's scroll begins at
		// once.
		Scenes.Startup();
		Transform title = GameObject.Find("Title").transform;
		Run("wait 1");
		float start = title.position.y;
		Run("wait 30");
		// After 30 steps the title is partway down; by 131 steps it rests at the origin and its
		// scroller is disabled.
		Assert.InRange(title.position.y, 0.01f, start - 0.01f);
		Run("wait 100");
		Assert.True(title.position == Vector3.zero);
		Assert.False(title.gameObject.GetComponent<GUIScrollar>().enabled);
	}

	[Fact]
	public void AdsShowBannersAndTheFullScreenAdOnItsButton() {
		Startup();
		// Startup alone shows a bottom banner; an Ads component moves it to the top within one
		// step.
		Assert.Equal("bottom", GoogleAds.Instance().bannerPlace);
		Assert.True(GoogleAds.Instance().isBannerShown);
		new GameObject("Ads").AddComponent<Ads>();
		Run("wait 1");
		Assert.Equal("top", GoogleAds.Instance().bannerPlace);
		int shown = GoogleAds.Instance().interstitialsShown;
		// A click at (100, 100) leaves the interstitial count unchanged, while one at (250, 220)
		// raises it by one.
		Run("click 100 100");
		Assert.Equal(shown, GoogleAds.Instance().interstitialsShown);
		Run("click 250 220");
		Assert.Equal(shown + 1, GoogleAds.Instance().interstitialsShown);
	}
}
