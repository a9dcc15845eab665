/*
 * Exercises the main-menu scripts (PlayScreen, Bus_Selection, loadingscene, Bus_Move,
 * scrollbarvalue). Each test builds objects with Scene, advances frames with Host.Run and calls
 * button methods directly. It then reads back canvases, active objects, PlayerPrefs, ad banners,
 * and Host's recorded scene, quit and URL requests. PauseSetting.levelbool is static and shared
 * with the level's pause menu: NextButton sets it and PlayScreen consumes it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	/// <summary>
	/// xUnit creates a fresh instance for each test, so both resets run before every test.
	/// levelbool must be cleared here, or a test that called NextButton would make the next
	/// PlayScreen open on the level canvas.
	/// </summary>
	public MenuTests() { Host.Reset(); PauseSetting.levelbool = false; }

	/// <summary>
	/// Fills every canvas, click source and icon that PlayScreen references, so Start and the
	/// buttons meet no unset field. The icons start active, so tests can see which ones the menu
	/// hides.
	/// </summary>
	static PlayScreen Menu()
	{
		var menu = Scene.New<PlayScreen>();
		menu.StartCanvas = Scene.New<Canvas>();
		menu.LevelCanvas = Scene.New<Canvas>();
		menu.QuitCanvas = Scene.New<Canvas>();
		menu.LoadingCanvas = Scene.New<Canvas>();
		menu.shopcan = Scene.New<Canvas>();
		menu.truck = Scene.New<Canvas>();
		menu.button = Scene.New<AudioSource>();
		menu.soundon = Scene.Object();
		menu.soundoff = Scene.Object();
		menu.SettingPanel = Scene.Object();
		return menu;
	}

	/// <summary>
	/// Four buses, index 0 first, with lock images image1 to image3 belonging to buses 1 to 3.
	/// LevelCanvas starts disabled so that BusSelect's enabling of it can be seen.
	/// </summary>
	static Bus_Selection Showroom()
	{
		var showroom = Scene.New<Bus_Selection>();
		showroom.bus = new[] { Scene.Object(), Scene.Object(), Scene.Object(), Scene.Object() };
		showroom.button = Scene.New<AudioSource>();
		showroom.Selectbutton = Scene.Object();
		showroom.LevelCanvas = Scene.New<Canvas>();
		showroom.LevelCanvas.enabled = false;
		showroom.leftbtn = Scene.New<Button>();
		showroom.rightbtn = Scene.New<Button>();
		showroom.image1 = Scene.Object();
		showroom.image2 = Scene.Object();
		showroom.image3 = Scene.Object();
		return showroom;
	}

	/// <summary>
	/// Returns the index of the first active bus, or -1 when none is active.
	/// </summary>
	static int Shown(Bus_Selection showroom) => System.Array.FindIndex(showroom.bus, b => b.activeInHierarchy);

	[Fact]
	public void LoadingSceneAsksForSceneOneAfterFiveSeconds()
	{
		Scene.New<loadingscene>();
		// The request must come after 4.9 s and by 5.1 s.
		Host.Run(4.9f);
		Assert.Null(Host.RequestedScene);
		Host.Run(0.2f);
		Assert.Equal(1, Host.RequestedScene);
	}

	[Fact]
	public void PlayScreenStartsOnTheStartCanvas()
	{
		PlayerPrefs.SetInt("SoundOnOff", 1);
		// With SoundOnOff 1 the soundoff icon shows, AudioListener.volume is still raised from 0.2
		// to 1, and the saved value is kept.
		AudioListener.volume = 0.2f;
		var menu = Menu();
		Host.Run(0.02f);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.True(menu.soundoff.activeInHierarchy);
		Assert.False(menu.soundon.activeInHierarchy);
		Assert.True(menu.StartCanvas.enabled);
		Assert.False(menu.LevelCanvas.enabled || menu.QuitCanvas.enabled || menu.LoadingCanvas.enabled);
		Assert.Equal(admob.AdSize.Banner, admob.Admob.Instance().banners["defaultBanner"].size);
	}

	[Fact]
	public void PlayScreenOpensTheLevelCanvasAfterNextButtonAndClearsIt()
	{
		// The Host.Reset that follows leaves the static flag set, as it would be on returning from
		// a level.
		Scene.New<PauseSetting>().NextButton();
		Host.Reset();
		var menu = Menu();
		// StartCanvas is turned off first, so the later check proves Start leaves it off while the
		// flag is set, and then clears the flag.
		menu.StartCanvas.enabled = false;
		Host.Run(0.02f);
		Assert.True(menu.LevelCanvas.enabled);
		Assert.False(menu.StartCanvas.enabled);
		Assert.False(PauseSetting.levelbool);
	}

	[Fact]
	public void MenuButtonsSwitchCanvasesWithAClick()
	{
		var menu = Menu();
		Host.Run(0.02f);
		// Each button plays the click. The run goes play, exit, NoBtn back to start, the two back
		// buttons, then YesBtn, which ends in Host's quit request.
		menu.play();
		Assert.False(menu.StartCanvas.enabled);
		Assert.True(menu.button.isPlaying);
		menu.exit();
		Assert.True(menu.QuitCanvas.enabled);
		Assert.False(menu.StartCanvas.enabled || menu.LevelCanvas.enabled || menu.LoadingCanvas.enabled);
		menu.NoBtn();
		Assert.False(menu.QuitCanvas.enabled);
		Assert.True(menu.StartCanvas.enabled);
		menu.LevelCanvas.enabled = true;
		menu.levelbackBtn();
		Assert.False(menu.LevelCanvas.enabled);
		menu.StartCanvas.enabled = false;
		menu.TruckbackBtn();
		Assert.True(menu.StartCanvas.enabled);
		menu.YesBtn();
		Assert.True(Host.QuitRequested);
	}

	/// <summary>
	/// SoundOnOff 0 shows only soundon and clicks, and 1 shows only soundoff and stays silent. 2
	/// shows both icons and still clicks, so of the tested values only 1 mutes. Rate serves as a
	/// button that plays the click.
	/// </summary>
	[Theory]
	[InlineData(0, true, false, true)]
	[InlineData(1, false, true, false)]
	[InlineData(2, true, true, false)]
	public void SoundSettingPicksTheIconAndTheClick(int sound, bool soundOn, bool soundOff, bool clicks)
	{
		PlayerPrefs.SetInt("SoundOnOff", sound);
		var menu = Menu();
		Host.Run(0.02f);
		Assert.Equal(soundOn, menu.soundon.activeInHierarchy);
		Assert.Equal(soundOff, menu.soundoff.activeInHierarchy);
		menu.Rate();
		Assert.Equal(clicks, menu.button.isPlaying);
	}

	[Fact]
	public void SoudFlipsTheSettingAndPanelsOpenAndClose()
	{
		var menu = Menu();
		Host.Run(0.02f);
		// From the unset key, the first soud stores 1 with no click and the second stores 0 with
		// one.
		menu.soud();
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.True(menu.soundoff.activeInHierarchy && !menu.soundon.activeInHierarchy);
		Assert.False(menu.button.isPlaying);
		menu.soud();
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff"));
		Assert.True(menu.soundon.activeInHierarchy && !menu.soundoff.activeInHierarchy);
		Assert.True(menu.button.isPlaying);
		menu.seting();
		Assert.True(menu.SettingPanel.activeInHierarchy);
		menu.setingback();
		Assert.False(menu.SettingPanel.activeInHierarchy);
		menu.shop();
		Assert.True(menu.shopcan.enabled);
		menu.back2MAIN();
		Assert.False(menu.shopcan.enabled);
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		var menu = Menu();
		// Host.OpenedUrl keeps only the last URL opened, so each check must directly follow its
		// own call.
		menu.privacy();
		Assert.Equal("https://studio-games.example/privacy-policy/", Host.OpenedUrl);
		menu.Rate();
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.Army.Bus.Soldiers.free.apps", Host.OpenedUrl);
		menu.MoreGames();
		Assert.Equal("https://play.google.com/store/apps/developer?id=ExampleStudio", Host.OpenedUrl);
	}

	[Fact]
	public void ShowroomStepsThroughTheBusesOneAtATime()
	{
		var showroom = Showroom();
		Host.Run(0.02f);
		// Bus 0 shows first with rightbtn disabled. With no unlock key set, bus 1 shows its lock
		// image and no Selectbutton.
		Assert.Equal(0, Shown(showroom));
		Assert.False(showroom.rightbtn.interactable);
		showroom.left();
		Assert.Equal(1, Shown(showroom));
		Assert.True(showroom.image1.activeInHierarchy && !showroom.Selectbutton.activeInHierarchy);
		showroom.left();
		showroom.left();
		Assert.Equal(3, Shown(showroom));
		Assert.True(showroom.image3.activeInHierarchy);
		// Bus 3 is the last, so leftbtn turns off. The count after three Rights proves each step
		// hid the bus before it.
		Assert.False(showroom.leftbtn.interactable);
		showroom.Right();
		showroom.Right();
		showroom.Right();
		Assert.Equal(0, Shown(showroom));
		Assert.Equal(1, showroom.bus.Count(b => b.activeInHierarchy));
		Assert.True(showroom.Selectbutton.activeInHierarchy && !showroom.image1.activeInHierarchy);
		Assert.False(showroom.rightbtn.interactable);
		Assert.True(showroom.button.isPlaying);
	}

	[Theory]
	[InlineData(5, 0, false, false, false)]
	[InlineData(6, 0, true, false, false)]
	[InlineData(11, 0, true, true, false)]
	[InlineData(16, 0, true, true, true)]
	[InlineData(0, 1, true, true, true)]
	public void BusesUnlockByLockNumbOrBuslock(int lockNumb, int buslock, bool bus1, bool bus2, bool bus3)
	{
		PlayerPrefs.SetInt("lockNumb", lockNumb);
		PlayerPrefs.SetInt("buslock", buslock);
		var showroom = Showroom();
		Host.Run(0.02f);
		var unlocked = new[] { bus1, bus2, bus3 };
		var lockImages = new[] { showroom.image1, showroom.image2, showroom.image3 };
		// Each left steps to bus i + 1, whose Selectbutton and lock image must show opposite
		// states.
		for (int i = 0; i < 3; i++)
		{
			showroom.left();
			Assert.Equal(unlocked[i], showroom.Selectbutton.activeInHierarchy);
			Assert.Equal(!unlocked[i], lockImages[i].activeInHierarchy);
		}
	}

	[Fact]
	public void BusSelectSavesTheShownBus()
	{
		var showroom = Showroom();
		Host.Run(0.02f);
		showroom.left();
		showroom.left();
		// Two lefts show bus 2, so BusNumber becomes 2.
		showroom.BusSelect();
		Assert.Equal(2, PlayerPrefs.GetInt("BusNumber"));
		Assert.True(showroom.LevelCanvas.enabled);
		Assert.True(admob.Admob.Instance().banners.ContainsKey("defaultBanner"));
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void BannersShowOnlyWhileAdsAreNotUnlocked(int adsUnlock, bool banner)
	{
		PlayerPrefs.SetInt("ADSUNLOCK", adsUnlock);
		Menu();
		Host.Run(0.02f);
		Assert.Equal(banner, admob.Admob.Instance().banners.ContainsKey("defaultBanner"));
		// Clearing the table makes the second check see only BusSelect's banner request.
		admob.Admob.Instance().banners.Clear();
		Showroom().BusSelect();
		Assert.Equal(banner, admob.Admob.Instance().banners.ContainsKey("defaultBanner"));
	}

	[Fact]
	public void ShowroomBusTurnsAFifthOfADegreeAFrame()
	{
		var bus = Scene.New<Bus_Move>();
		Host.Run(0.2f);
		// 2 degrees after 0.2 s matches ten frames of a fifth of a degree each.
		Assert.Equal(2f, bus.transform.localEulerAngles.y, 3);
	}

	[Theory]
	[InlineData(3, 0f)]
	[InlineData(4, 0.162f)]
	[InlineData(7, 0.304f)]
	[InlineData(10, 0.482f)]
	[InlineData(13, 0.644f)]
	[InlineData(16, 0.801f)]
	[InlineData(21, 0.949f)]
	[InlineData(22, 0f)]
	public void ScrollbarFollowsLockNumbRanges(int lockNumb, float value)
	{
		PlayerPrefs.SetInt("lockNumb", lockNumb);
		var bar = Scene.New<Scrollbar>();
		// The checked value is the Scrollbar sharing the script's object, not the one assigned to
		// its bar field. 3 and 22 fall outside every range and leave it at 0.
		bar.gameObject.AddComponent<scrollbarvalue>().bar = Scene.New<Scrollbar>();
		Host.Run(0.02f);
		Assert.Equal(value, bar.value);
	}
}
