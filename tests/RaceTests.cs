/*
 * Checks LapPosition, CheckKnock, crashed and GoAnim in one built race scene. Standing comes from
 * totalWaypointPassed across active rivals, and a lap ends after the four waypoints. Winning or
 * losing writes LevelNumber and requests PlayScreen 3.1 s later. Rivals have their AI disabled, so
 * only the values tests set move them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A race scene: the player's car, a square of four waypoints 100 m apart, the main and crash cameras.</summary>
public class RaceTests
{
	readonly LapPosition player;
	readonly RCCCarControllerV2 car;
	readonly Transform[] waypoints;

	public RaceTests()
	{
		Host.Reset();
		PlayerPrefs.SetInt("LevelNumber", 1);
		// The two cameras are found later by their tags, and crash handling switches between them.
		Scene.New<Camera>("MainCamera");
		Scene.New<Camera>("Crashed");
		var container = Scene.New<RCCAIWaypointsContainer>();
		// The waypoints run (100,0,0), (100,0,100), (0,0,100), origin. The car starts at the
		// origin, so waypoint 0 lies due +x.
		waypoints = new[] { new Vector3(100f, 0f, 0f), new Vector3(100f, 0f, 100f), new Vector3(0f, 0f, 100f), Vector3.zero }
			.Select(p => { var w = Scene.Object().transform; w.position = p; return w; }).ToArray();
		container.waypoints.AddRange(waypoints);
		car = Scene.New<RCCCarControllerV2>("Player");
		car.gameObject.AddComponent<Collider>();
		// The car starts frozen, and GoAnim's countdown releases it.
		car.gameObject.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
		car.FrontLeftWheelCollider = Scene.New<WheelCollider>();
		car.FrontLeftWheelCollider.transform.parent = car.transform;
		player = Scene.Wire(car.gameObject.AddComponent<LapPosition>());
		player.WinorFail.SetActive(false);
	}

	/// <summary>
	/// Each rival's Collider lets it cross CheckKnock's trigger.
	/// </summary>
	static RCCAICarController[] Rivals(int count) => Enumerable.Range(0, count).Select(_ =>
	{
		var rival = Scene.New<RCCAICarController>("Vehicle");
		rival.enabled = false;
		rival.gameObject.AddComponent<Collider>();
		return rival;
	}).ToArray();

	Camera Camera(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<Camera>();

	[Fact]
	public void PositionCountsTheCarsAhead()
	{
		var rivals = Rivals(3);
		// Player 12 against one rival at 15 gives 2 / 4, and 16 takes the lead. A rival
		// deactivated after reaching 20 leaves both the count and the total, giving 1 / 3.
		player.totalWaypointPassed = 12;
		rivals[1].totalWaypointPassed = 15;
		Host.Run(0.02f);
		Assert.Equal("2 / 4", player.pos.text);
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerPos"));
		player.totalWaypointPassed = 16;
		Host.Run(0.02f);
		Assert.Equal("1 / 4", player.pos.text);
		rivals[2].totalWaypointPassed = 20;
		Host.Run(0.02f);
		rivals[2].gameObject.SetActive(false);
		Host.Run(0.02f);
		Assert.Equal("1 / 3", player.pos.text);
	}

	[Fact]
	public void TiesKeepThePositionAndOvertakesSwapIt()
	{
		var rival = Rivals(1)[0];
		// The rows run in order, and a tie keeps the previous position, so 11-11 stays 2 / 2 and
		// 12-12 stays 1 / 2.
		foreach (var (mine, theirs, shown) in new[] { (10, 10, "1 / 2"), (10, 11, "2 / 2"), (11, 11, "2 / 2"), (12, 11, "1 / 2"), (12, 12, "1 / 2") })
		{
			player.totalWaypointPassed = mine;
			rival.totalWaypointPassed = theirs;
			Host.Run(0.02f);
			Assert.Equal(shown, player.pos.text);
		}
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void PositionCountsOneToFiveRivals(int count)
	{
		Rivals(count).Last().totalWaypointPassed = 1;
		Host.Run(0.02f);
		Assert.Equal("2 / " + (count + 1), player.pos.text);
	}

	[Fact]
	public void PassingEveryWaypointFinishesTheLap()
	{
		Rivals(1);
		Host.Run(0.02f);
		// At 41 m from waypoint 0 it is not passed, and at 39 m it is.
		player.transform.position = new Vector3(100f, 0f, -41f);
		Host.Run(0.02f);
		Assert.Equal(0, player.totalWaypointPassed);
		player.transform.position = new Vector3(100f, 0f, -39f);
		Host.Run(0.02f);
		Assert.Equal(1, player.currentWaypoint);
		foreach (var waypoint in waypoints.Skip(1))
		{
			player.transform.position = waypoint.position;
			Host.Run(0.02f);
		}
		Assert.Equal(4, player.totalWaypointPassed);
		// Four waypoints make one lap. WFText has two spaces before Position.
		Assert.Equal("1", player.lapNumb.text);
		Assert.True(player.WinorFail.activeInHierarchy && !player.lapNumb.gameObject.activeInHierarchy);
		Assert.Equal("1  Position", player.WFText.text);
		Assert.False(car.engineRunning);
		Host.Run(3.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("PlayScreen", Host.RequestedScene);
	}

	[Theory]
	[InlineData(3, false, 4, "PlayScreen")]
	[InlineData(12, false, 12, "PlayScreen")]
	[InlineData(10, true, 10, "PlayScreen")]
	[InlineData(5, false, 5, null)]
	public void LapFinishAdvancesOnlyTheWinnerUpToLevelTwelve(int levelNumber, bool rivalAhead, int next, string scene)
	{
		PlayerPrefs.SetInt("LevelNumber", levelNumber);
		Rivals(1)[0].totalWaypointPassed = rivalAhead ? 9 : 0;
		Host.Run(0.02f);
		foreach (var waypoint in waypoints)
		{
			player.transform.position = waypoint.position;
			Host.Run(0.02f);
		}
		Host.Run(3.1f);
		Assert.Equal(next, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal(scene, Host.RequestedScene);
	}

	[Theory]
	[InlineData(false, 8)]
	[InlineData(true, 7)]
	public void TimedLevelCountsDownAndEndsByPlace(bool rivalAhead, int next)
	{
		PlayerPrefs.SetInt("LevelNumber", 7);
		Rivals(1)[0].totalWaypointPassed = rivalAhead ? 1 : 0;
		// At level 7 the clock reads 01:30 at 9.5 s and runs out between 98.5 and 99.1 s. Only
		// first place moves LevelNumber to 8.
		Host.Run(9.5f);
		Assert.Equal("01:30", player.timing.text);
		Host.Run(89f);
		Assert.False(player.WinorFail.activeInHierarchy);
		Host.Run(0.6f);
		Assert.True(player.WinorFail.activeInHierarchy && !player.timing.gameObject.activeInHierarchy);
		Assert.False(car.engineRunning);
		Host.Run(0.02f);
		Assert.False(car.engineRunning);
		Host.Run(3.1f);
		Assert.Equal(next, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("PlayScreen", Host.RequestedScene);
	}

	[Fact]
	public void HardCrashShowsTheCrashCameraThenFacesTheWaypoint()
	{
		var rival = Rivals(1)[0];
		Host.Run(0.02f);
		// After 2.1 s the car, at the origin, faces waypoint 0 at (100,0,0), which is a heading of
		// 90.
		car.speed = 60f;
		car.gameObject.SendMessage("OnCollisionEnter", new Collision(rival.gameObject));
		Assert.True(Camera("Crashed").enabled && !Camera("MainCamera").enabled);
		Assert.Equal(0.25f, Time.timeScale);
		Host.Run(2.1f);
		Assert.True(Camera("MainCamera").enabled && !Camera("Crashed").enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(90f, player.transform.eulerAngles.y, 3);
	}

	[Theory]
	[InlineData(121f, true)]
	[InlineData(120f, false)]
	public void SideCrashAbove120PutsTheCarBackOnThePreviousWaypoint(float speed, bool reset)
	{
		Rivals(1);
		Host.Run(0.02f);
		// From (50,0,-50), a hit at 121 returns the car to waypoint 3 at the origin, the one
		// before current waypoint 0, at speed 1. A hit at 120 changes nothing.
		player.transform.position = new Vector3(50f, 0f, -50f);
		car.speed = speed;
		Scene.New<crashed>().gameObject.SendMessage("OnCollisionEnter", new Collision(car.gameObject));
		Host.Run(2.06f);
		Assert.Equal(reset ? "(0.00, 0.00, 0.00)" : "(50.00, 0.00, -50.00)", player.transform.position.ToString());
		Assert.Equal(reset ? 1f : speed, car.speed);
		if (!reset) return;
		Assert.Equal(90f, player.transform.eulerAngles.y, 3);
		Assert.False(player.cbody.activeInHierarchy);
		Host.Run(0.1f);
		Assert.True(player.cbody.activeInHierarchy);
		Host.Run(1f);
		Assert.Equal(10f, car.speed);
		// resetcar3 with currentWaypoint 2 moves the car to waypoints[1] at speed 50.
		player.currentWaypoint = 2;
		player.resetcar3();
		Assert.Equal(waypoints[1].position.ToString(), player.transform.position.ToString());
		Assert.Equal(50f, car.speed);
	}

	[Fact]
	public void LastAcrossTheLineIsKnockedOut()
	{
		var rivals = Rivals(2);
		var line = Scene.Wire(Scene.New<CheckKnock>());
		line.WinorFail.SetActive(false);
		rivals[0].totalWaypointPassed = 5;
		Host.Run(0.02f);
		// The last car across in each round is knocked out: first rival 1, then the player, placed
		// 2 behind rival 0.
		foreach (var racer in new Component[] { car, rivals[0], rivals[1] }) line.gameObject.SendMessage("OnTriggerEnter", racer.GetComponent<Collider>());
		Assert.False(rivals[1].gameObject.activeInHierarchy);
		Assert.True(rivals[0].gameObject.activeInHierarchy && car.engineRunning);
		Host.Run(0.02f);
		foreach (var racer in new Component[] { rivals[0], car }) line.gameObject.SendMessage("OnTriggerEnter", racer.GetComponent<Collider>());
		Assert.True(rivals[0].gameObject.activeInHierarchy && line.WinorFail.activeInHierarchy);
		Assert.False(car.engineRunning);
		Assert.Equal("2  Position", line.WFText.text);
		Host.Run(3.1f);
		Assert.Equal("PlayScreen", Host.RequestedScene);
	}

	[Fact]
	public void NoRivalLeftWinsTheRace()
	{
		var rival = Rivals(1)[0];
		Host.Run(0.02f);
		rival.gameObject.SetActive(false);
		Host.Run(0.02f);
		Assert.False(car.engineRunning);
		Host.Run(0.02f);
		Assert.False(car.engineRunning);
		Assert.True(player.WinorFail.activeInHierarchy);
		Host.Run(3.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("PlayScreen", Host.RequestedScene);
	}

	[Fact]
	public void CountdownReleasesTheCarsOnlyAfterGo()
	{
		var rival = Rivals(1)[0];
		var intro = Scene.Wire(Scene.New<GoAnim>());
		intro.StartImage.SetActive(false);
		var animator = intro.gameObject.AddComponent<Animator>();
		var camera = intro.gameObject.AddComponent<RCCCarCamera>();
		camera.enabled = false;
		// Nothing starts until the animator plays Empty.
		Host.Run(1f);
		Assert.Null(intro.img.sprite);
		Assert.False(intro.check.gameObject.activeInHierarchy);
		animator.Play("Empty");
		Host.Run(0.02f);
		Assert.True(camera.enabled && !animator.enabled && intro.StartImage.activeInHierarchy);
		// Each countdown sprite lasts 1 s. The cars are released 0.9 to 1.1 s after go.
		foreach (var sprite in new[] { intro.img1, intro.img2, intro.img3 })
		{
			Assert.Same(sprite, intro.img.sprite);
			Host.Run(1f);
		}
		Assert.Same(intro.imggo, intro.img.sprite);
		Host.Run(0.9f);
		Assert.Equal(RigidbodyConstraints.FreezePosition, car.GetComponent<Rigidbody>().constraints);
		Assert.False(rival.enabled);
		Host.Run(0.2f);
		Assert.Equal(RigidbodyConstraints.None, car.GetComponent<Rigidbody>().constraints);
		Assert.True(rival.enabled && intro.check.gameObject.activeInHierarchy && !intro.startGamePanel.activeInHierarchy);
		Host.Run(3f);
		Assert.Null(intro.GetComponent<GoAnim>());
		Assert.True(camera.enabled);
	}
}
