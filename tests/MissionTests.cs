/*
 * Drives a level scene's manage, GamePoint, PauseSetting, drop, drop1 and loader_script through
 * Host.Run time steps and messages sent with SendMessage. It then checks UI state, PlayerPrefs
 * keys and ad counters. The constructor builds one layout per test: manage wired by Scene.Wire,
 * its four buses hidden, and prado1 carrying GamePoint, a car controller and a Rigidbody as the
 * player. Most tests first run 3.1 s so that the loading overlay, gone within three seconds, is
 * out of the way.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>A level scene: manage with its levels, four buses and loading overlay; bus 0 is the player's.</summary>
public class MissionTests
{
	readonly manage level;
	readonly GamePoint bus;
	readonly RCCCarControllerV2 car;

	public MissionTests()
	{
		// With LevelNumber 1, star results land under L1Star unless a test sets another level
		// before running.
		Host.Reset();
		PlayerPrefs.SetInt("LevelNumber", 1);
		level = Scene.Wire(Scene.New<manage>());
		// All four buses start hidden, so tests can see which one manage activates.
		foreach (var prado in new[] { level.prado1, level.prado2, level.prado3, level.prado4 }) prado.SetActive(false);
		level.prado1.tag = "Player";
		// Wire fills only GamePoint's own null public fields, so the car controller and Rigidbody
		// are added by hand afterwards.
		bus = Scene.Wire(level.prado1.AddComponent<GamePoint>());
		// The progress bar gets its own parent object so tests can read that parent's visibility.
		bus.ImageSld.transform.parent = Scene.Object().transform;
		bus.EndCanvas.enabled = false;
		// Wire creates single objects active, and the tests assert that these appear, so they
		// start hidden.
		foreach (var hidden in new[] { bus.crashcam, bus.fircam, bus.particFIRE, bus.WinLose }) hidden.SetActive(false);
		car = level.prado1.AddComponent<RCCCarControllerV2>();
		level.prado1.AddComponent<Rigidbody>();
	}

	RigidbodyConstraints Constraints => bus.GetComponent<Rigidbody>().constraints;
	void Hit(string tag) => bus.gameObject.SendMessage("OnCollisionEnter", new Collision(Scene.Object(tag)));
	void Enter(string tag) => bus.gameObject.SendMessage("OnTriggerEnter", Scene.Trigger(tag));
	/// <summary>
	/// Failed and Won each need the end canvas plus both its button and its image.
	/// </summary>
	bool Failed => bus.EndCanvas.enabled && bus.tryBtn.activeInHierarchy && bus.imageFailed.activeInHierarchy;
	bool Won => bus.EndCanvas.enabled && bus.nextBtn.activeInHierarchy && bus.imageComplete.activeInHierarchy;

	[Fact]
	public void LevelComesOnAfterTheLoadingOverlay()
	{
		// LevelNumber 12 shows levels[11] and BusNumber 3 shows prado4. The overlay is still up at
		// 0.02 s and gone by 3.02 s.
		PlayerPrefs.SetInt("LevelNumber", 12);
		PlayerPrefs.SetInt("BusNumber", 3);
		Host.Run(0.02f);
		Assert.True(level.loading.activeInHierarchy);
		Host.Run(3f);
		Assert.False(level.loading.activeInHierarchy);
		Assert.Equal(new[] { 11 }, Scene.Active(level.levels));
		Assert.Equal(new[] { 3 }, Scene.Active(new[] { level.prado1, level.prado2, level.prado3, level.prado4 }));
		// Every bus, hidden or not, gets the same spawn position and heading.
		foreach (var prado in new[] { level.prado1, level.prado2, level.prado3, level.prado4 })
		{
			Assert.Equal("(159.00, 0.04, 420.00)", prado.transform.position.ToString());
			Assert.Equal(90.2f, prado.transform.localEulerAngles.y, 3);
		}
	}

	/// <summary>
	/// LevelNumber counts from 1, so 0 shows no level and 20 shows levels[19]. BusNumber 4 is past
	/// the four buses and shows none.
	/// </summary>
	[Theory]
	[InlineData(0, 0, new int[0], 0)]
	[InlineData(20, 1, new[] { 19 }, 1)]
	[InlineData(1, 2, new[] { 0 }, 2)]
	[InlineData(1, 4, new[] { 0 }, -1)]
	public void LevelNumberPicksTheLevelAndBusNumberTheBus(int levelNumber, int busNumber, int[] levels, int shownBus)
	{
		PlayerPrefs.SetInt("LevelNumber", levelNumber);
		PlayerPrefs.SetInt("BusNumber", busNumber);
		Host.Run(3.1f);
		Assert.Equal(levels, Scene.Active(level.levels));
		Assert.Equal(shownBus < 0 ? new int[0] : new[] { shownBus }, Scene.Active(new[] { level.prado1, level.prado2, level.prado3, level.prado4 }));
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsAndHidesStars()
	{
		Host.Run(3.1f);
		// The timer leaves out the 3.1 s of loading: 125.7 s more reads 125 s, shown as 02:05. By
		// then star3 is off.
		Host.Run(125.7f, 0.1f);
		Assert.Equal("02:05", bus.timing.text);
		Assert.False(bus.star3.enabled);
		Assert.True(bus.star2.enabled && bus.star1.enabled);
	}

	[Theory]
	[InlineData(80, 3)]
	[InlineData(100, 2)]
	[InlineData(200, 1)]
	[InlineData(280, 0)]
	public void StarRatingFollowsTheTime(float seconds, int stars)
	{
		Host.Run(3.1f);
		Host.Run(seconds, 0.5f);
		bus.EndCanWin();
		Assert.Equal(stars, PlayerPrefs.GetInt("L1Star"));
		Assert.Equal(new[] { stars >= 1, stars >= 2, stars >= 3 }, new[] { bus.star1.enabled, bus.star2.enabled, bus.star3.enabled });
	}

	[Fact]
	public void ObstacleHitSlowsTimeAndCostsALife()
	{
		Host.Run(3.1f);
		// One hit sets timeScale to 0.25, swaps rcccam for crashcam and leaves LiveText at 1. Slow
		// motion ends between 1.9 and 2.1 s of Host.Run.
		Hit("Object");
		Assert.Equal(0.25f, Time.timeScale);
		Assert.True(bus.crashcam.activeInHierarchy && bus.badMoveTxt.activeInHierarchy && !bus.rcccam.activeInHierarchy);
		Assert.Equal("1", bus.LiveText.text);
		Host.Run(1.9f);
		Assert.Equal(0.25f, Time.timeScale);
		Host.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(bus.rcccam.activeInHierarchy && !bus.crashcam.activeInHierarchy && !bus.badMoveTxt.activeInHierarchy);
	}

	[Fact]
	public void ThirdObstacleHitFailsTheLevelAndNotTheSecond()
	{
		Host.Run(3.1f);
		Hit("Object");
		// Two hits bring lives to 0 without ending the level. The third disables RccCanvas at once
		// and fails within 4 s.
		Hit("Object");
		Host.Run(4f);
		Assert.Equal("0", bus.LiveText.text);
		Assert.False(bus.EndCanvas.enabled);
		Hit("Object");
		Assert.False(bus.RccCanvas.enabled);
		Host.Run(4f);
		Assert.True(Failed);
	}

	[Fact]
	public void MineStopsTheBusAndFailsTheLevelAfterSixSeconds()
	{
		Host.Run(3.1f);
		// The failure screen waits until between 5.9 and 6.1 s, and its loading overlay clears
		// within 2 s.
		Hit("mine");
		Assert.Equal(RigidbodyConstraints.FreezePosition, Constraints);
		Assert.True(bus.particFIRE.activeInHierarchy && bus.fircam.activeInHierarchy && bus.mine.isPlaying);
		Assert.False(bus.rccanvas.activeInHierarchy || bus.rcccam.activeInHierarchy || bus.arrow.activeInHierarchy);
		Host.Run(5.9f);
		Assert.False(bus.EndCanvas.enabled);
		Host.Run(0.2f);
		Assert.True(Failed);
		Assert.True(level.loading.activeInHierarchy);
		Host.Run(2f);
		Assert.False(level.loading.activeInHierarchy);
	}

	[Theory]
	[InlineData(false, 3f)]
	[InlineData(true, 0f)]
	public void GameEndFailsOnContactAfterThreeSecondsAndInsideAtOnce(bool trigger, float delay)
	{
		Host.Run(3.1f);
		// A gameend collision fails between 2.9 and 3.1 s. A gameend trigger fails at once.
		if (trigger) Enter("gameend"); else Hit("gameend");
		Host.Run(delay - 0.1f);
		Assert.Equal(trigger, Failed);
		Host.Run(0.2f);
		Assert.True(Failed);
	}

	[Theory]
	[InlineData(0, new[] { 1, 0, 0 })]
	[InlineData(1, new[] { 0, 1, 0 })]
	[InlineData(2, new[] { 0, 0, 1 })]
	[InlineData(3, new[] { 0, 0, 0 })]
	public void FailureScreenTriesAdsInOrderOnlyOnce(int notReady, int[] shown)
	{
		// notReady sets which networks load: 0 loads all, 1 skips Advertisement, 2 loads only
		// admob, and 3 loads all but sets ADSUNLOCK. The first loaded network in the order
		// Advertisement, HZInterstitialAd, admob is shown. The unchanged counters after the second
		// failure mean that failure shows none.
		PlayerPrefs.SetInt("ADSUNLOCK", notReady == 3 ? 1 : 0);
		Host.Run(3.1f);
		for (int failures = 0; failures < 2; failures++)
		{
			if (notReady < 1 || notReady == 3) Advertisement.Load();
			if (notReady < 2 || notReady == 3) HZInterstitialAd.fetch();
			admob.Admob.Instance().loadInterstitial();
			Enter("gameend");
			Assert.Equal(shown, new[] { Advertisement.Shown, HZInterstitialAd.Shown, admob.Admob.Instance().interstitialsShown });
		}
	}

	[Fact]
	public void TroopBoardsAndLeavesOnlyWhenTheBusStops()
	{
		Host.Run(3.1f);
		var troop = Scene.Trigger("army");
		// At speed 5 the troop trigger only shows WinLose, which hides within 2.1 s. At speed 0
		// the troop boards and the bus is frozen.
		car.speed = 5f;
		bus.gameObject.SendMessage("OnTriggerStay", troop);
		Assert.True(bus.WinLose.activeInHierarchy);
		Host.Run(2.1f);
		Assert.False(bus.WinLose.activeInHierarchy);
		car.speed = 0f;
		bus.gameObject.SendMessage("OnTriggerStay", troop);
		Host.Run(0.02f);
		Assert.True(bus.army_man[0].activeInHierarchy && bus.lvlcube[0].activeInHierarchy);
		Assert.False(troop.gameObject.activeInHierarchy || bus.cam.enabled);
		Assert.Equal(RigidbodyConstraints.FreezePosition, Constraints);
		// aim releases the bus and aim1 hides itself. A drop at rest then shows busarmy[0] and
		// freezes the bus again. The [0] entries are the first of Wire's 20 inactive objects.
		Enter("aim");
		Assert.Equal(RigidbodyConstraints.None, Constraints);
		var aim1 = Scene.Trigger("aim1");
		bus.gameObject.SendMessage("OnTriggerEnter", aim1);
		Assert.False(aim1.gameObject.activeInHierarchy);
		bus.gameObject.SendMessage("OnTriggerStay", Scene.Trigger("drop"));
		Host.Run(0.02f);
		Assert.True(bus.busarmy[0].activeInHierarchy);
		Assert.False(level.rcccan.activeInHierarchy);
		Assert.Equal(RigidbodyConstraints.FreezePosition, Constraints);
	}

	[Theory]
	[InlineData(0.9f, true)]
	[InlineData(1f, false)]
	public void DropNeedsSpeedBelowOne(float speed, bool dropped)
	{
		Host.Run(3.1f);
		car.speed = speed;
		bus.gameObject.SendMessage("OnTriggerStay", Scene.Trigger("drop"));
		Host.Run(0.02f);
		Assert.Equal(dropped, bus.busarmy[0].activeInHierarchy);
		Assert.Equal(!dropped, bus.WinLose.activeInHierarchy);
	}

	[Fact]
	public void EndBoxFillsTheBarThenWinsTheLevel()
	{
		Host.Run(3.1f);
		Enter("EndBox");
		// At 3.4 s in the box the bar reads 60% with a fill of 0.68. By 5.1 s the level is won
		// with three stars and LevelNumber 2, and the overlay clears 2.1 s later.
		Host.Run(3.4f);
		Assert.True(bus.ImageSld.transform.parent.gameObject.activeInHierarchy);
		Assert.Equal("60%", bus.TextSld.text);
		Assert.Equal(0.68f, bus.ImageSld.fillAmount, 3);
		Host.Run(1.7f);
		Assert.Equal(3, PlayerPrefs.GetInt("L1Star"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.True(Won && bus.congrats.isPlaying && level.loading.activeInHierarchy);
		Assert.False(bus.RccCanvas.enabled);
		Host.Run(2.1f);
		Assert.False(level.loading.activeInHierarchy);
	}

	[Fact]
	public void LeavingTheEndBoxResetsTheBar()
	{
		Host.Run(3.1f);
		Enter("EndBox");
		Host.Run(2f);
		// Leaving after 2 s zeroes and hides the bar, and no win follows 3.5 s later.
		bus.gameObject.SendMessage("OnTriggerExit", Scene.Trigger("EndBox"));
		Host.Run(0.02f);
		Assert.False(bus.ImageSld.transform.parent.gameObject.activeInHierarchy);
		Assert.Equal("0%", bus.TextSld.text);
		Assert.Equal(0f, bus.ImageSld.fillAmount);
		Host.Run(3.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
		Enter("EndBox");
		Host.Run(2f);
		bus.gameObject.SendMessage("OnTriggerExit", Scene.Trigger("EndBox"));
		Enter("EndBox");
		Host.Run(5.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
	}

	[Theory]
	[InlineData(7, 8, null)]
	[InlineData(20, 20, "PlayScreen1")]
	public void WinningSavesTheLevelsStarsAndMovesOn(int levelNumber, int next, string scene)
	{
		PlayerPrefs.SetInt("LevelNumber", levelNumber);
		Host.Run(3.1f);
		// Level 7 moves to 8 and shows the win screen. Level 20 stays 20, skips that screen and
		// requests PlayScreen1 within 2.1 s.
		bus.EndCanWin();
		Assert.Equal(3, PlayerPrefs.GetInt("L" + levelNumber + "Star"));
		Assert.Equal(next, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal(scene == null, Won);
		Host.Run(2.1f);
		Assert.Equal(scene, Host.RequestedScene);
	}

	[Fact]
	public void LevelEndedWithNoLivesLeftFails()
	{
		Host.Run(3.1f);
		// With no lives left, EndCanWin neither advances LevelNumber nor shows nextBtn.
		for (int hits = 0; hits < 3; hits++) Hit("Object");
		bus.EndCanWin();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
		Host.Run(4f);
		Assert.True(Failed);
		Assert.False(bus.nextBtn.activeInHierarchy);
	}

	[Fact]
	public void TroopWalksToTheDropPlaceAndWinsOnce()
	{
		Host.Run(3.1f);
		var place = Scene.Trigger("dropplace");
		// The troop starts at the origin and the place sits at x = 10, so facing it means a
		// heading of 90 degrees.
		place.transform.position = new Vector3(10f, 0f, 0f);
		var troop = Scene.Object().AddComponent<drop>();
		troop.a = bus;
		var leaving = Scene.Object().AddComponent<drop1>();
		Host.Run(0.02f);
		Assert.Equal(90f, troop.transform.eulerAngles.y, 3);
		troop.gameObject.SendMessage("OnTriggerEnter", place);
		// The repeated entry must not advance again: LevelNumber goes from 1 to 2 only once.
		troop.gameObject.SendMessage("OnTriggerEnter", place);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.False(place.gameObject.activeInHierarchy);
		leaving.gameObject.SendMessage("OnTriggerEnter", place);
		Assert.False(leaving.gameObject.activeInHierarchy);
	}

	[Fact]
	public void PauseMenuStopsAndRestoresTheGame()
	{
		var menu = Scene.Wire(Scene.New<PauseSetting>());
		Host.Run(3.1f);
		Advertisement.Load();
		// pause mutes audio, swaps canvases, shows the loaded Advertisement, switches the banner
		// to a bottom-right medium rectangle and stops the timer.
		menu.pause();
		Assert.True(AudioListener.pause && menu.pauseCanvas.enabled && !menu.RCCCanvas.enabled);
		Assert.Equal((admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT), admob.Admob.Instance().banners["defaultBanner"]);
		Assert.Equal(1, Advertisement.Shown);
		string time = bus.timing.text;
		Host.Run(5f);
		Assert.Equal(time, bus.timing.text);
		menu.Resume();
		Assert.False(AudioListener.pause || menu.pauseCanvas.enabled);
		Assert.True(menu.RCCCanvas.enabled);
		Assert.Equal(admob.AdSize.Banner, admob.Admob.Instance().banners["defaultBanner"].size);
		menu.NoBtn();
		Assert.False(menu.QuitCanvas.enabled || admob.Admob.Instance().banners.ContainsKey("defaultBanner"));
		// NextButton sets the static levelbool that PlayScreen reads and stores DestroyBackground
		// 1.
		menu.NextButton();
		Assert.Equal("PlayScreen1", Host.RequestedScene);
		Assert.True(PauseSetting.levelbool);
		Assert.Equal(1, PlayerPrefs.GetInt("DestroyBackground"));
	}

	[Theory]
	[InlineData("Resume", null)]
	[InlineData("Restart", 4)]
	[InlineData("MainMenu", "Loading")]
	[InlineData("YesBtn", "PlayScreen1")]
	public void PauseMenuButtonsRestoreTimeAndSound(string button, object scene)
	{
		// Restart requests the loaded level's index, so 4 comes back. The other buttons request
		// scenes by name, or none for Resume.
		Application.loadedLevel = 4;
		var menu = Scene.Wire(Scene.New<PauseSetting>());
		Host.Run(0.02f);
		menu.pause();
		Assert.Equal(0f, Time.timeScale);
		// Buttons are called by name, so renaming a PauseSetting method fails only at run time, on
		// a null GetMethod.
		typeof(PauseSetting).GetMethod(button).Invoke(menu, null);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal(scene, Host.RequestedScene);
	}

	[Theory]
	[InlineData(8, 2, 510.2f)]
	[InlineData(9, 0, 505.3f)]
	[InlineData(13, 3, 267.1f)]
	[InlineData(19, 2, 356.09f)]
	public void ParkingFiveSecondsSwapsThePlayersCar(int levelNumber, int swapped, float x)
	{
		PlayerPrefs.SetInt("LevelNumber", levelNumber);
		var loader = Scene.Wire(Scene.New<loader_script>());
		var prados = new[] { loader.prado1, loader.prado2, loader.prado3, loader.prado4 };
		foreach (var prado in prados) prado.SetActive(false);
		// The parking trigger is tagged parkingtag. The road is an untagged trigger sent every
		// frame.
		loader.parking.tag = "parkingtag";
		var parking = loader.parking.AddComponent<Collider>();
		var road = Scene.Trigger("Untagged");
		Host.Run(3.1f);
		// 2 s of stays on parking, then an exit. In the second loop parking stays are sent only
		// while that object is active.
		for (int frame = 0; frame < 100; frame++, Host.Run(0.02f)) loader.gameObject.SendMessage("OnTriggerStay", parking);
		loader.gameObject.SendMessage("OnTriggerExit", parking);
		for (int frame = 0; frame < 255; frame++)
		{
			// At frame 245 (4.9 s) the bus still exists and no prado shows. After 255 frames (5.1
			// s) bus equals null and exactly one prado is active at the level's x.
			if (frame == 245) Assert.True(bus != null && Scene.Active(prados).Length == 0);
			loader.gameObject.SendMessage("OnTriggerStay", road);
			if (parking.gameObject.activeInHierarchy) loader.gameObject.SendMessage("OnTriggerStay", parking);
			Host.Run(0.02f);
		}
		Assert.True(bus == null);
		Assert.Equal(new[] { swapped }, Scene.Active(prados));
		Assert.Equal(x, prados[swapped].transform.position.x, 3);
		Assert.True(loader.levels[levelNumber - 1].activeInHierarchy);
	}
}
