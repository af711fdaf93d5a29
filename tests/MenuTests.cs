/*
 * Covers the main menu and the level menu. MainMenu() builds scene 0 by hand around mainmenu, puts
 * yes and no under the hidden exit dialog, and runs one frame so Start readies the ads.
 * LevelMenu() stores LevelOpen before loading scene 2, because the menu reads and clamps that
 * value on its first frame. Taps, the back key and the platform setting then drive the buttons,
 * and the tests check loaded scenes, opened links, recorded ads and native calls.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest {
	/// <summary>Scene 0: the menu's buttons in a row before the camera, yes and no inside the
	/// hidden exit dialog.</summary>
	static Scene MainMenu() {
		Scene s = new Scene();
		s.MainCamera();
		mainmenu menu = s.Add<mainmenu>("MainCamera");
		string[] buttons = { "play", "moreapps", "PrivacyPolicy", "feedback", "exit", "yes", "no" };
		// Each button gets its own offset, 2 * i, so a tap on one cannot land on another.
		for (int i = 0; i < buttons.Length; i++) s.Button(buttons[i], 2 * i);
		menu.fb = s["feedback"];
		s["yes"].transform.parent = s["no"].transform.parent = s["dialogexit"].transform;
		s["dialogexit"].SetActive(false);
		Engine.Frame();
		return s;
	}

	static Scene LevelMenu(int levelOpen) {
		PlayerPrefs.SetInt("LevelOpen", levelOpen);
		Scene.Load(2);
		Scene s = Scene.LevelMenu();
		Engine.Frame();
		return s;
	}

	[Fact]
	public void MainMenuReadiesTheAdsAndShowsTheGameEndOneWhenBackFromAGame() {
		MainMenu();
		Assert.Equal(MoPubAds._bannerAdUnitId, MoPubAds.bannerAdUnitId);
		Assert.Equal(MoPubAdPosition.BottomCenter, MoPubAds.bannerPosition);
		// The three interstitials load in this order: game end, selection, then exit.
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId, MoPubAds._interstitialOnSelectionId, MoPubAds._interstitialOnGpExitId }, MoPubAds.loaded);
		Assert.True(MoPubAds.bannerShown);
		Assert.Empty(MoPubAds.shown);

		// With the flag set, a second menu build stands for a return from a game and shows the
		// game-end ad.
		mainmenu.isBackToMainMenu = true;
		MainMenu();
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
	}

	[Fact]
	public void PlayLoadsTheNextSceneAndMarksTheWayBack() {
		MainMenu().Tap("play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(mainmenu.isBackToMainMenu);
	}

	[Fact]
	public void LinksOpenTheStorePagePrivacyPolicyAndFeedbackMail() {
		Scene s = MainMenu();
		s.Tap("moreapps");
		s.Tap("PrivacyPolicy");
		s.Tap("feedback");
		Assert.Equal(3, Application.openedURLs.Count);
		// The three links open in tap order: the developer's store page, the privacy policy, then
		// a feedback mail.
		Assert.StartsWith("https://play.google.com/store/apps/developer", Application.openedURLs[0]);
		Assert.Equal("http://privacy-policy.example/", Application.openedURLs[1]);
		Assert.StartsWith("mailto:", Application.openedURLs[2]);
		Assert.Contains("subject=Feedback", Application.openedURLs[2]);
	}

	[Fact]
	public void ExitAsksFirstNoBringsEveryButtonBackYesQuits() {
		Scene s = MainMenu();
		string[] buttons = { "feedback", "exit", "play", "moreapps" };
		s.Tap("exit");
		// Exit shows the exit interstitial before it opens the dialog.
		Assert.Equal(new[] { MoPubAds._interstitialOnGpExitId }, MoPubAds.shown);
		Assert.True(s["dialogexit"].activeSelf);
		Assert.All(buttons, b => Assert.False(s[b].activeSelf));

		s.Tap("no");
		Assert.False(s["dialogexit"].activeSelf);
		Assert.All(buttons, b => Assert.True(s[b].activeSelf));
		Assert.False(Application.quitAsked);

		s.Tap("exit");
		s.Tap("yes");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void BackKeyShowsTheExitAdAndOnAndroidTheDialog() {
		Scene s = MainMenu();
		// On the Windows player, Escape shows the exit ad but opens no dialog.
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(new[] { MoPubAds._interstitialOnGpExitId }, MoPubAds.shown);
		Assert.False(s["dialogexit"].activeSelf);

		Application.platform = RuntimePlatform.Android;
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(s["dialogexit"].activeSelf);
		Assert.False(s["play"].activeSelf);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(6, 5)]
	public void LevelMenuOpensTheUnlockedTilesAndLockedOnesTakeNoTap(int stored, int open) {
		Scene s = LevelMenu(stored);
		// A stored 0 is raised to 1 and a stored 6 is lowered to 5, so LevelOpen stays within 1 to
		// 5.
		Assert.Equal(open, PlayerPrefs.GetInt("LevelOpen"));
		for (int i = 1; i <= 5; i++) {
			Assert.Equal(i <= open, s["level" + i].GetComponent<BoxCollider>().enabled);
			// Open tiles get a working collider and locked tiles a visible sprite, so the two are
			// always opposite.
			Assert.Equal(i > open, s["level" + i].GetComponent<SpriteRenderer>().enabled);
		}
		Assert.Equal(new[] { MoPubAds._interstitialOnSelectionId }, MoPubAds.loaded);
		Assert.Equal(new[] { MoPubAds._interstitialOnSelectionId }, MoPubAds.shown);
		if (open < 5) {
			// level5 is locked here, so the tap leaves scene 2 loaded and no loading screen
			// appears.
			s.Tap("level5");
			Assert.Equal(2, Application.loadedLevel);
			Assert.False(s["loading"].activeSelf);
		}
	}

	[Fact]
	public void LevelTileShowsLoadingPlaysBothSoundsAndLoadsItsScene() {
		Scene s = LevelMenu(5);
		LevelSelection menu = s["MainCamera"].GetComponent<LevelSelection>();
		s.Tap("level4");
		// The level4 tile loads scene 6.
		Assert.Equal(6, Application.loadedLevel);
		Assert.True(s["loading"].activeSelf);
		Assert.Equal(new[] { menu.bsound }, s["MainCamera"].GetComponent<AudioSource>().oneShots);
		// Two sounds play: bsound on the camera's source and button on the menu's own
		// audio_source.
		Assert.Equal(new[] { menu.button }, menu.audio_source.oneShots);
	}

	[Fact]
	public void BackLoadsTheSceneBeforeAndPlayTheStoredOne() {
		LevelMenu(1).Tap("backBtn");
		Assert.Equal(1, Application.loadedLevel);

		Scene s = LevelMenu(1);
		// playB loads the scene by the name stored under LevelName, not by index.
		PlayerPrefs.SetString("LevelName", "Level3");
		s.Tap("playB");
		Assert.False(s["miss_statement"].activeSelf);
		Assert.True(s["loading"].activeSelf);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void OnAndroidTheLevelMenuMakesTheNativeExitDialogAndBackLeaves() {
		Application.platform = RuntimePlatform.Android;
		LevelMenu(1);
		// On Android the level menu gets the native activity's instance and then asks it to create
		// its exit dialog.
		Assert.Equal(new[] { "com.unity.exitdialog.MainActivity.instance", "com.unity.exitdialog.MainActivity.CreateExitDialog" }, AndroidJavaObject.calls);
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}
}
