// Plays the game's first scenes on the engine stand-in, doing Unity's part only: it builds the objects the
// scenes hold that the scripts look up or are wired to, runs frames, presses the buttons a player presses,
// delivers the contacts a drive causes, and prints what the scripts did.
using UnityEngine;
using UnityEngine.UI;

// Scene 0, Loading.
new GameObject("Loading").AddComponent<loadingscene>();
float waited = 0f;
while (Host.RequestedScene == null)
{
	// When a scene is requested, that frame ends the scene and destroys every object in it,
	// including the Loading object; Host.Run then stops early.
	Host.Run(0.1f);
	waited += 0.1f;
}
System.Console.WriteLine($"Loading: scene {Host.RequestedScene} asked for after {waited:F1} s");

// Scene 1, the menu with the bus showroom.
var menu = new GameObject("Menu").AddComponent<PlayScreen>();
// These are the menu script's public fields, filled in as the scene would fill them; any left null
// stay null.
menu.StartCanvas = new GameObject("StartCanvas").AddComponent<Canvas>();
menu.LevelCanvas = new GameObject("LevelCanvas").AddComponent<Canvas>();
menu.QuitCanvas = new GameObject("QuitCanvas").AddComponent<Canvas>();
menu.LoadingCanvas = new GameObject("LoadingCanvas").AddComponent<Canvas>();
menu.truck = new GameObject("TruckCanvas").AddComponent<Canvas>();
menu.button = new GameObject("Click").AddComponent<AudioSource>();
menu.soundon = new GameObject("SoundOn");
menu.soundoff = new GameObject("SoundOff");
var showroom = new GameObject("Showroom").AddComponent<Bus_Selection>();
showroom.bus = new[] { new GameObject("Bus0"), new GameObject("Bus1"), new GameObject("Bus2"), new GameObject("Bus3") };
// The showroom gets the same click source and level canvas as the menu, so a click or a canvas
// change made through either script shows in both printouts.
showroom.button = menu.button;
showroom.LevelCanvas = menu.LevelCanvas;
showroom.Selectbutton = new GameObject("Select");
showroom.leftbtn = new GameObject("Next").AddComponent<Button>();
showroom.rightbtn = new GameObject("Back").AddComponent<Button>();
showroom.image1 = new GameObject("Lock1");
showroom.image2 = new GameObject("Lock2");
showroom.image3 = new GameObject("Lock3");
// These are added while no frame runs, so no Awake is called here; it comes on the next frame.
foreach (var bus in showroom.bus) bus.AddComponent<Bus_Move>();
// That is 5 frames: the first wakes every active object and calls Start, then each frame calls
// FixedUpdate, Update, due timers and LateUpdate.
Host.Run(0.1f);
System.Console.WriteLine($"Menu: start canvas {menu.StartCanvas.enabled}, sound on icon {menu.soundon.activeInHierarchy}, banners {string.Join(",", admob.Admob.Instance().banners.Keys)}");
menu.play();
System.Console.WriteLine($"play: start canvas {menu.StartCanvas.enabled}, click played {menu.button.isPlaying}");
showroom.left();
// GetInt gives 0 for a key that was never set, so lockNumb prints 0 unless a script has stored it.
System.Console.WriteLine($"next bus (lockNumb {PlayerPrefs.GetInt("lockNumb")}): bus 1 shown {showroom.bus[1].activeInHierarchy}, lock image {showroom.image1.activeInHierarchy}, select button {showroom.Selectbutton.activeInHierarchy}");
showroom.Right();
// That is 25 frames of 0.02 s, so any per-frame turning on the buses has run before the angle is
// read.
Host.Run(0.5f);
System.Console.WriteLine($"back: bus 0 shown {showroom.bus[0].activeInHierarchy}, select button {showroom.Selectbutton.activeInHierarchy}, turned to {showroom.bus[0].transform.localEulerAngles.y:F1} degrees");
showroom.BusSelect();
System.Console.WriteLine($"select: BusNumber {PlayerPrefs.GetInt("BusNumber")}, level canvas {menu.LevelCanvas.enabled}");

// The level button (wired in the scene, not in the scripts) loads the level scene, here at the saved level 1.
PlayerPrefs.SetInt("LevelNumber", 1);
// This only marks the scene as ending. The one frame below runs the menu scripts once more, then
// destroys all menu objects and clears every pending timer.
Application.LoadLevel(2);
Host.Run(0.02f);
// Loading a level does not change loadedLevel, so the host sets it for the scene it builds next.
Application.loadedLevel = 2;
var level = new GameObject("Manager").AddComponent<manage>();
// All 20 level objects start inactive, so anything they hold stays asleep until a script activates
// one.
level.levels = new GameObject[20];
for (int i = 0; i < level.levels.Length; i++)
{
	level.levels[i] = new GameObject("Level" + (i + 1));
	level.levels[i].SetActive(false);
}
level.loading = new GameObject("Loading");
level.prado1 = new GameObject("Bus0") { tag = "Player" };
level.prado2 = new GameObject("Bus1");
level.prado3 = new GameObject("Bus2");
level.prado4 = new GameObject("Bus3");
foreach (var bus in new[] { level.prado1, level.prado2, level.prado3, level.prado4 }) bus.SetActive(false);
// Scripts on an inactive object get no Awake or Start. They wake only when the object is activated
// during a frame.
level.prado1.AddComponent<RCCCarControllerV2>();
level.prado1.AddComponent<Rigidbody>();
var player = level.prado1.AddComponent<GamePoint>();
var controls = new GameObject("RCCCanvas").AddComponent<Canvas>();
player.RccCanvas = controls;
player.EndCanvas = new GameObject("EndCanvas").AddComponent<Canvas>();
player.EndCanvas.enabled = false;
player.LiveText = new GameObject("Lives").AddComponent<Text>();
player.timing = new GameObject("Timer").AddComponent<Text>();
player.TextSld = new GameObject("Percent").AddComponent<Text>();
player.ImageSld = new GameObject("Bar").AddComponent<Image>();
// Setting the parent keeps the bar's world position; the bar is active only while BarPanel is.
player.ImageSld.transform.parent = new GameObject("BarPanel").transform;
player.star1 = new GameObject("Star1").AddComponent<Image>();
player.star2 = new GameObject("Star2").AddComponent<Image>();
player.star3 = new GameObject("Star3").AddComponent<Image>();
player.congrats = new GameObject("Congrats").AddComponent<AudioSource>();
player.tryBtn = new GameObject("TryButton");
player.nextBtn = new GameObject("NextButton");
player.imageFailed = new GameObject("Failed");
player.imageComplete = new GameObject("Complete");
player.badMoveTxt = new GameObject("BadMove");
player.rcccam = new GameObject("DriveCamera");
player.crashcam = new GameObject("CrashCamera");
var pause = new GameObject("PauseMenu").AddComponent<PauseSetting>();
pause.RCCCanvas = controls;
pause.pauseCanvas = new GameObject("PauseCanvas").AddComponent<Canvas>();
pause.pauseCanvas.enabled = false;
// One frame wakes the level's active scripts and starts them before anything is measured.
Host.Run(0.02f);
System.Console.WriteLine($"Level {PlayerPrefs.GetInt("LevelNumber")}: loading overlay {level.loading.activeInHierarchy}");
// That is 150 frames of 0.02 s.
Host.Run(3f);
System.Console.WriteLine($"after 3 s: loading overlay {level.loading.activeInHierarchy}, level 1 on {level.levels[0].activeInHierarchy}, bus 0 on {level.prado1.activeInHierarchy} at {level.prado1.transform.position}");
pause.pause();
// If the time scale is now 0, each frame's deltaTime is 0, so Invoke timers, coroutine waits and
// FixedUpdate all stand still while Update still runs.
Host.Run(1f);
System.Console.WriteLine($"pause: time scale {Time.timeScale}, pause canvas {pause.pauseCanvas.enabled}, timer {player.timing.text}");
pause.Resume();
Host.Run(1.5f);
System.Console.WriteLine($"resume: time scale {Time.timeScale}, timer {player.timing.text}");
// SendMessage reaches the scripts only if the bus was activated by now; on an inactive object it
// does nothing.
level.prado1.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock") { tag = "Object" }));
System.Console.WriteLine($"hit an obstacle: lives {player.LiveText.text}, time scale {Time.timeScale}");
// That is 105 frames.
Host.Run(2.1f);
level.prado1.SendMessage("OnTriggerEnter", new GameObject("EndBox") { tag = "EndBox" }.AddComponent<Collider>());
Host.Run(3.4f);
System.Console.WriteLine($"in the end box: bar {player.TextSld.text}");
Host.Run(1.7f);
System.Console.WriteLine($"after 5 s: win screen {player.EndCanvas.enabled && player.nextBtn.activeInHierarchy}, L1Star {PlayerPrefs.GetInt("L1Star")}, LevelNumber {PlayerPrefs.GetInt("LevelNumber")}");
