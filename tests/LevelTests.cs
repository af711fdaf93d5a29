/*
 * Drives the delivery scenes through their intro, mission dialog, stops, hearts, lives, dialogs,
 * camera views and skins. Level() loads a scene and builds its delivery layout, and Playing() then
 * runs 9 s to get past the intro and presses Play. Most tests then push the player through trigger
 * entries with s.Enter. They advance time with Engine.Run and call GameDialogs buttons directly
 * instead of tapping them. Time matters: the intro hands over between 8.4 s and 8.6 s, and several
 * effects wait about 2 s, so the runs are sized just past those points.
 */
using UnityEngine;
using Xunit;

public class LevelTests : HostTest {
	static Scene Level(int scene) {
		Scene.Load(scene);
		return Scene.Delivery();
	}

	/// <summary>The scene after its intro, once the player has pressed Play on the mission.</summary>
	static Scene Playing(int scene) {
		Scene s = Level(scene);
		// 9 s is just past the intro's hand-over, which this file's first test pins between 8.4 s
		// and 8.6 s.
		Engine.Run(9);
		Dialogs(s).Btn_Play();
		return s;
	}

	static GameDialogs Dialogs(Scene s) { return s["MainCamera"].GetComponent<GameDialogs>(); }

	[Fact]
	public void TheIntroHandsOverToTheMissionAndBtnPlayStartsTheLevel() {
		Scene s = Level(3);
		// 8.4 s is still inside the intro, and the next 0.2 s crosses the hand-over.
		Engine.Run(8.4f);
		Assert.NotNull(GameObject.Find("introPerson"));
		Assert.False(s["mission"].activeSelf);
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("introPerson"));
		Assert.Equal(s["tar1"].transform.position, s["MainCamera"].transform.position);
		Assert.False(s["MainCamera"].GetComponent<TimeController>().enabled);
		Assert.False(s["Player"].GetComponent<Rotation>().enabled);
		Assert.False(s["controls"].activeSelf);
		Assert.True(s["mission"].activeSelf);

		// These are set to the wrong values on purpose so the asserts below show that Btn_Play
		// resets them.
		s["Player"].GetComponent<Rigidbody>().isKinematic = true;
		Time.timeScale = 0;
		Dialogs(s).Btn_Play();
		Assert.True(s["mission"].GetComponent<Missions>().isMissionTyping);
		Assert.False(s["mission"].activeSelf);
		Assert.True(s["MainCamera"].GetComponent<TimeController>().enabled);
		Assert.True(s["controls"].activeSelf);
		Assert.True(s["Player"].GetComponent<Rotation>().enabled);
		Assert.False(s["Player"].GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, Time.timeScale);
		Assert.False(TimeController.isGamePaused);
	}

	[Fact]
	public void SkipOnPlayShowsTheHudAndStartsTheVan() {
		// Scene 8 is built by hand with only the objects that skip touches, and the HUD starts
		// hidden so the tap must turn it on.
		Scene.Load(8);
		Scene s = new Scene();
		s["hdCamera"].AddComponent<Camera>();
		s.Add<skip>("hud");
		s.Button("play", 0);
		GameObject van = s["van"];
		van.AddComponent<Rotation>().enabled = false;
		van.AddComponent<Rigidbody>().isKinematic = true;
		s.MainCamera().AddComponent<TimeController>().enabled = false;
		string[] hud = { "time", "pause", "life1", "life2", "life3", "life4", "life5", "brake", "gear", "race" };
		foreach (string name in hud) s[name].SetActive(false);
		s.Tap("play");
		Assert.False(s["mission_statement"].activeSelf);
		Assert.All(hud, name => Assert.True(s[name].activeSelf));
		Assert.True(van.GetComponent<Rotation>().enabled);
		Assert.False(van.GetComponent<Rigidbody>().isKinematic);
		Assert.True(s["MainCamera"].GetComponent<TimeController>().enabled);
	}

	[Theory]
	[InlineData(3, 1)]
	[InlineData(4, 2)]
	[InlineData(6, 3)]
	[InlineData(7, 4)]
	public void EachSceneServesItsStopsInOrderAndSucceedsAfterItsLast(int scene, int stops) {
		Scene s = Playing(scene);
		// Starting from 1 shows that the final stop raises LevelOpen to scene - 1, which is 6 for
		// scene 7.
		PlayerPrefs.SetInt("LevelOpen", 1);
		GameObject player = s["Player"];
		GameObject arrow = s["arrow"];
		Behaviour[] pods = { arrow.GetComponent<TargetPod>(), arrow.GetComponent<TargetPod1>(), arrow.GetComponent<TargetPod2>(), arrow.GetComponent<TargetPod3>() };
		for (int stop = 1; stop <= stops; stop++) {
			// The first stop's sprites carry no suffix and later ones end in the stop number, so
			// stop 3 uses "waitingCustomerSprite3".
			string n = stop == 1 ? "" : stop.ToString();
			// The player must pass the stop's hurdle first, which brings up the waiting customer.
			s.Enter("Player", Scene.hurdles[stop - 1]);
			Assert.True(s["waitingCustomerSprite" + n].activeSelf);

			s.Enter("Player", "destination" + stop);
			Engine.Frame();
			// Stops 1 and 2 park the truck on their parkingRef markers, while stops 3 and 4 park
			// it on the destination itself.
			Vector3 park = s[(stop <= 2 ? "parkingRef" : "destination") + stop].transform.position;
			Assert.Equal(park.x, player.transform.position.x);
			Assert.Equal(park.z, player.transform.position.z);
			Assert.True(player.GetComponent<Rigidbody>().isKinematic);
			Assert.True(s["tapToDeliverSprite" + n].activeSelf);
			Assert.True(s["happyFace" + n].activeSelf);
			// Each delivery adds $100, so the second stop reads "$200".
			Assert.Equal("$" + 100 * stop, s["points"].GetComponent<TextMesh>().text);
			Assert.False(s["dest" + stop + "Follow"].activeSelf);
			if (stop < 4) Assert.True(s["dest" + (stop + 1) + "Follow"].activeSelf);

			Dialogs(s).Btn_TapToSell();
			Assert.False(s["destination" + stop].activeSelf);
			Assert.False(s["tapToDeliverSprite" + n].activeSelf);
			// Serving a stop opens the next destination only if the scene has more stops. Scene 4
			// opens destination2 after stop 1 but not destination3 after stop 2.
			if (stop < 4) Assert.Equal(stop < stops, s["destination" + (stop + 1)].activeSelf);
			// 2.1 s passes the delay before the arrow and controls come back, or before the
			// success dialog opens after the last stop.
			Engine.Run(2.1f);
			Assert.Equal(stop == stops, s["success"].activeSelf);
			if (stop < stops) {
				Assert.True(arrow.activeSelf);
				Assert.True(s["controls"].activeSelf);
				Assert.False(player.GetComponent<Rigidbody>().isKinematic);
				// After stop k only pods[k] is on: stop 1 hands over from TargetPod to TargetPod1.
				for (int i = 0; i < 4; i++) Assert.Equal(i == stop, pods[i].enabled);
				Vector3 next = s["destination" + (stop + 1)].transform.position - arrow.transform.position;
				// The arrow must face the next destination, so the unit vector towards it is
				// compared with the arrow's forward.
				AssertNear(next * (1 / next.magnitude), Forward(arrow));
			}
		}
		Assert.Equal(scene - 1, PlayerPrefs.GetInt("LevelOpen"));
	}

	[Theory]
	[InlineData(3)]
	[InlineData(6)]
	public void AnUnservedCustomerLosesAHeartEachFiveSecondsThenEndsTheGame(int scene) {
		Scene s = Playing(scene);
		s.Enter("Player", "waitingcustomerhurdle");
		// One heart goes every 5 s, so after 5.1 s heart1 is gone and heart2 remains.
		Engine.Run(5.1f);
		Assert.False(s["heart1"].activeSelf);
		Assert.True(s["heart2"].activeSelf);
		// At 20.3 s four hearts are gone and heart5 is left, with no game over yet.
		Engine.Run(15.2f);
		Assert.False(s["heart4"].activeSelf);
		Assert.True(s["heart5"].activeSelf);
		Assert.False(s["gameover"].activeSelf);

		// At 25.3 s the last heart goes, the customer turns sad and the destination's collider is
		// switched off.
		Engine.Run(5);
		Assert.False(s["heart5"].activeSelf);
		Assert.True(s["sadFace"].activeSelf);
		Assert.False(s["destination1"].GetComponent<BoxCollider>().enabled);
		// Scene 6 shows _unrealistic first, and gameover only follows after the 2.1 s run below.
		// The other scenes show gameover at once.
		Assert.Equal(scene == 6, s["_unrealistic"].activeSelf);
		Assert.Equal(scene != 6, s["gameover"].activeSelf);
		Engine.Run(2.1f);
		Assert.True(s["gameover"].activeSelf);
	}

	[Fact]
	public void AServedCustomerKeepsTheHeartsLeft() {
		Scene s = Playing(3);
		s.Enter("Player", "waitingcustomerhurdle");
		Engine.Run(5.1f);
		s.Enter("Player", "destination1");
		// Serving the customer stops the heart countdown, so 25 more seconds cost nothing beyond
		// the first heart.
		Engine.Run(25);
		Assert.False(s["heart1"].activeSelf);
		Assert.True(s["heart2"].activeSelf && s["heart5"].activeSelf);
		Assert.False(s["gameover"].activeSelf);
	}

	[Fact]
	public void KnocksCostALifeEachAndTheThirdEndsTheGame() {
		Scene s = Playing(3);
		// The road is tagged ground and entered first, so the truck is on the ground when it hits
		// the rock.
		s["road"].tag = "ground";
		s.Enter("Player", "road");
		s.Enter("Player", "waitingcustomerhurdle");
		for (int knocks = 1; knocks <= 3; knocks++) {
			Assert.False(s["gameover"].activeSelf);
			s.Enter("Player", "rock");
			// Each knock hides the highest life left: after the first, life1 and life2 stay and
			// life3 goes.
			for (int i = 1; i <= 3; i++) Assert.Equal(i <= 3 - knocks, s["life" + i].activeSelf);
		}
		Assert.True(s["gameover"].activeSelf);
	}

	[Fact]
	public void WoodEndsTheGameAtOnce() {
		Scene s = Playing(4);
		s["log"].tag = "wood";
		s.Enter("Player", "log");
		Assert.True(s["gameover"].activeSelf);
		// Game over shows the game-end interstitial exactly once.
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
	}

	[Fact]
	public void SuccessShowsTheTimeLeftRaisesTheLevelAndStopsTime() {
		TimeController.isGamePaused = true; // as the level before left it, so the intro is not timed
		Scene s = Playing(5);
		PlayerPrefs.SetInt("LevelOpen", 1);
		Engine.Run(10);
		GameDialogs dialogs = Dialogs(s);
		dialogs.Dia_Success();
		Assert.True(s["success"].activeSelf);
		// After 10 s of timed play the dialog reads "170 s". The intro did not count because the
		// game was paused when the scene started.
		Assert.Equal("170 s", s["time"].GetComponent<TextMesh>().text);
		Assert.Equal(50, PlayerPrefs.GetInt("points"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(new[] { dialogs.comp }, s["MainCamera"].GetComponent<AudioSource>().oneShots);
		Assert.Equal(0, Time.timeScale);
		Assert.True(TimeController.isGamePaused);
		Assert.False(s["Player"].GetComponent<Rotation>().enabled);
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
		Engine.Frame();
		Assert.Equal("$50", s["points"].GetComponent<TextMesh>().text);

		// With LevelOpen already above scene - 1 and points already stored, a second success
		// changes neither, so both values only ever rise.
		PlayerPrefs.SetInt("LevelOpen", 5);
		PlayerPrefs.SetInt("points", 300);
		dialogs.Dia_Success();
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(300, PlayerPrefs.GetInt("points"));
	}

	[Fact]
	public void NoOtherDialogOpensOnceOneHasHiddenTheControls() {
		Scene s = Playing(3);
		GameDialogs dialogs = Dialogs(s);
		// The failed dialog hides the controls, and the three calls below then show that no other
		// dialog can open over it. It also shows no ad.
		dialogs.Dia_Failed();
		Assert.True(s["failed"].activeSelf);
		Assert.Equal(new[] { dialogs.fail }, s["MainCamera"].GetComponent<AudioSource>().oneShots);
		Assert.Equal(0, Time.timeScale);
		dialogs.Dia_GameOver();
		dialogs.Dia_TimesUp();
		dialogs.Dia_Paused(true);
		Assert.False(s["gameover"].activeSelf || s["timesup"].activeSelf || s["paused"].activeSelf);
		Assert.Empty(MoPubAds.shown);
	}

	[Fact]
	public void BackKeyPausesOnAndroidFreezingTheLevelUntilResume() {
		Scene s = Playing(3);
		s.Enter("Player", "waitingcustomerhurdle");
		// 4 s stays under the 5 s heart interval, so heart1 is still on when the pause starts.
		Engine.Run(4);
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(s["paused"].activeSelf);

		Application.platform = RuntimePlatform.Android;
		// Escape pauses only on Android. The same key on the Windows player did nothing above.
		Input.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.True(s["paused"].activeSelf);
		Assert.True(MoPubAds.bannerShown);
		Assert.True(s["Player"].GetComponent<Rigidbody>().isKinematic);
		// 4 + 10 s would have cost heart1, so its survival shows the pause froze the heart timer.
		Engine.Run(10);
		Assert.True(s["heart1"].activeSelf);

		Dialogs(s).Btn_Resume();
		Assert.False(s["paused"].activeSelf);
		Assert.True(s["controls"].activeSelf);
		Assert.False(MoPubAds.bannerShown);
		Assert.False(s["Player"].GetComponent<Rigidbody>().isKinematic);
		// After resuming, 4 + 1.1 s crosses the 5 s mark and heart1 goes.
		Engine.Run(1.1f);
		Assert.False(s["heart1"].activeSelf);
	}

	[Fact]
	public void DialogButtonsLoadTheirScenes() {
		GameDialogs dialogs = Dialogs(Playing(4));
		dialogs.Btn_Next();
		Engine.Frame();
		Assert.Equal(5, Application.loadedLevel);
		// Restart reloads the level now loaded, which after Btn_Next is 5, not the 4 the dialogs
		// came from.
		dialogs.Btn_Restart();
		Engine.Frame();
		Assert.Equal(5, Application.loadedLevel);
		// Next and Restart together record a single game-end ad.
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
		dialogs.Btn_Main();
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheTimerCountsOnlyInPlayAndOpensTimesUpOnceAtTheLimit() {
		TimeController.isGamePaused = true;
		Scene s = Level(4);
		// The game starts paused, so the 9 s intro leaves the timer at 0.
		Engine.Run(9);
		Assert.Equal(0, TimeController.timeToCompleteLevel);
		Dialogs(s).Btn_Play();
		// 149 s in 0.1 s steps stays below the limit, and the next 1.2 s crosses it.
		Engine.Run(149, 0.1f);
		Assert.False(s["timesup"].activeSelf);
		Engine.Run(1.2f, 0.1f);
		Assert.True(s["timesup"].activeSelf);
		Assert.True(TimeController.isTimeOver);
		// One more second shows the times-up ad is not repeated.
		Engine.Run(1);
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
	}

	[Fact]
	public void CameraViewsCycleToggleTheInnerViewAndFollowTheNewTruck() {
		Scene s = Playing(4);
		GameDialogs dialogs = Dialogs(s);
		string[] outside = { "body", "tyres", "arrow", "backpart", "character", "deliveryPackage", "deliveryPackage2" };
		string[] outsideNew = { "body1", "tyres1", "arrow1", "backpart1", "character1", "newDeliveryPackage", "newDeliveryPackage2" };
		// Each press moves the camera to the next mount in the cycle tar3, tar4, tar5, and back to
		// tar1.
		foreach (string mount in new[] { "tar3", "tar4", "tar5", "tar1" }) AssertView(s, dialogs.Btn_Camera_Angles, mount);
		AssertView(s, dialogs.Btn_Inner_View, "tar2");
		Assert.True(s["dashboard"].activeSelf && s["innerView"].activeSelf);
		Assert.All(outside, name => Assert.False(s[name].activeSelf));
		AssertView(s, dialogs.Btn_Inner_View, "tar1");
		Assert.False(s["dashboard"].activeSelf || s["innerView"].activeSelf);
		Assert.All(outside, name => Assert.True(s[name].activeSelf));

		// Rewind swaps in the new truck with its own mounts: tar6 to tar10 for outside views and
		// tar11 for the inner view.
		AssertView(s, dialogs.Btn_Rewind, "tar6");
		Assert.True(s["newPlayer"].activeSelf && s["newTruckFollow"].activeSelf);
		Assert.False(s["oldPlayer"].activeSelf || s["truckFollow"].activeSelf || s["rewindBtn"].activeSelf);
		foreach (string mount in new[] { "tar8", "tar9", "tar10", "tar6" }) AssertView(s, dialogs.Btn_Camera_Angles, mount);
		AssertView(s, dialogs.Btn_Inner_View, "tar11");
		Assert.True(s["dashboard"].activeSelf && s["innerView1"].activeSelf);
		Assert.All(outsideNew, name => Assert.False(s[name].activeSelf));
		AssertView(s, dialogs.Btn_Inner_View, "tar6");
		Assert.All(outsideNew, name => Assert.True(s[name].activeSelf));

		// A stop served from the new truck moves its arrow on, and the inner view and back keeps
		// the delivered package off the truck.
		dialogs.Btn_TapToSell();
		Engine.Run(2.1f);
		Assert.False(s["arrow1"].GetComponent<TargetPod>().enabled);
		Assert.True(s["arrow1"].GetComponent<TargetPod1>().enabled);
		dialogs.Btn_Inner_View();
		dialogs.Btn_Inner_View();
		Assert.False(s["newDeliveryPackage"].activeSelf);
		Assert.True(s["newDeliveryPackage2"].activeSelf);
	}

	static void AssertView(Scene s, System.Action button, string mount) {
		button();
		// One frame lets the camera reach the chosen mount before its position is compared.
		Engine.Frame();
		Assert.Equal(s[mount].transform.position, s["MainCamera"].transform.position);
	}

	[Theory]
	[InlineData(0, "texture3")]
	[InlineData(1, "texture1")]
	[InlineData(2, "texture2")]
	[InlineData(3, null)]
	public void TheStoredIndexPicksTheTruckSkin(int index, string texture) {
		PlayerPrefs.SetInt("index", index);
		Scene s = Level(3);
		Texture own = new Texture();
		// Both body materials get a texture of the test's own, so index 3, which picks no skin,
		// can be seen to leave them alone.
		s["body"].renderer.materials[0].mainTexture = s["body2"].renderer.materials[0].mainTexture = own;
		Engine.Frame();
		// The named public field of GameDialogs is read by reflection, so index 1 expects the
		// object held in texture1.
		object expected = texture == null ? own : typeof(GameDialogs).GetField(texture).GetValue(Dialogs(s));
		Assert.Same(expected, s["body"].renderer.materials[0].mainTexture);
		Assert.Same(expected, s["body2"].renderer.materials[0].mainTexture);
	}

	[Theory]
	[InlineData(3, 1)]
	[InlineData(4, 2)]
	[InlineData(6, 3)]
	[InlineData(7, 4)]
	public void TheScenesCustomersAnimateAtHalfSpeed(int scene, int customers) {
		Scene s = Level(scene);
		Engine.Frame();
		// Only the scene's own customers, customer1 up to the given count, are slowed to 0.5. The
		// rest keep speed 1.
		for (int i = 1; i <= 4; i++) Assert.Equal(i <= customers ? 0.5f : 1f, s["customer" + i].animation["Take 001"].speed);
	}

	[Fact]
	public void TheWaitingCustomerButtonNudgesTheSpriteUpAndBack() {
		Scene s = Playing(3);
		s.Enter("Player", "waitingcustomerhurdle");
		Transform sprite = s["waitingCustomerSprite"].transform;
		Dialogs(s).Btn_WaitingCustomer();
		// The first press raises the sprite to y 0.5, and the second puts it back at 0.
		Assert.Equal(0.5f, sprite.position.y, 3);
		Dialogs(s).Btn_WaitingCustomer();
		Assert.Equal(0f, sprite.position.y, 3);
	}

	[Fact]
	public void SteeringTurnsTheTruckByTheInputUntilTheIntroTurnsItOff() {
		Scene s = Level(3);
		Input.SetAxis("Horizontal", 1);
		Engine.Run(1);
		// Full right input for 1 s turns the truck 60°, so its forward becomes (sin 60°, 0, cos
		// 60°).
		AssertNear(new Vector3(0.866f, 0, 0.5f), Forward(s["Player"]));
		// By 9 s the intro has switched Rotation off, so the last second leaves the rotation
		// unchanged.
		Engine.Run(8);
		Quaternion stopped = s["Player"].transform.rotation;
		Engine.Run(1);
		Assert.Equal(stopped, s["Player"].transform.rotation);
	}
}
