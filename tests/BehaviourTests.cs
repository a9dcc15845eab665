using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test. Without it,
	/// objects, timers, prefs and gizmo lines from earlier tests would remain and receive frames.
	/// </summary>
	public BehaviourTests() { Host.Reset(); }

	[Theory]
	[InlineData("armyman", true)]
	[InlineData("army", false)]
	public void BusDoorOpensOnlyForTheTroop(string tag, bool opens)
	{
		var door = Scene.New<Animator>();
		door.gameObject.AddComponent<bussdoor>();
		// One 0.02 s frame runs Awake and Start, which must come before the trigger. The animator
		// is expected to be disabled by then.
		Host.Run(0.02f);
		Assert.False(door.enabled);
		door.gameObject.SendMessage("OnTriggerEnter", Scene.Trigger(tag));
		Assert.Equal(opens, door.enabled);
	}

	[Fact]
	public void DoorOpensForAnyoneAndCubesTurnGreenInside()
	{
		var door = Scene.New<Animator>();
		door.gameObject.AddComponent<doorani>();
		var pad = Scene.Wire(Scene.New<anim_control>());
		var padAnimator = pad.gameObject.AddComponent<Animator>();
		Host.Run(0.02f);
		Assert.False(door.enabled || padAnimator.enabled);
		// Active gives the indexes of the active cubes, so Range(0, 10) means all ten red cubes
		// are on.
		Assert.Equal(Enumerable.Range(0, 10), Scene.Active(pad.cubered));
		door.gameObject.SendMessage("OnTriggerEnter", Scene.Trigger("Player"));
		pad.gameObject.SendMessage("OnTriggerEnter", Scene.Trigger("Player"));
		Assert.True(door.enabled && padAnimator.enabled);
		Assert.Empty(Scene.Active(pad.cubered));
		Assert.Equal(Enumerable.Range(0, 10), Scene.Active(pad.cubegreen));
		pad.gameObject.SendMessage("OnTriggerExit", Scene.Trigger("Player"));
		Assert.Equal(Enumerable.Range(0, 10), Scene.Active(pad.cubered));
		Assert.Empty(Scene.Active(pad.cubegreen));
	}

	[Fact]
	public void SecondCameraIsOffWhileTheFirstIsOnAndSignsBlink()
	{
		var view = Scene.New<cameras>();
		view.cam = Scene.Object();
		view.cam1 = Scene.New<Camera>();
		var sign = Scene.New<Renderer>();
		sign.gameObject.AddComponent<onoff_script>();
		Host.Run(0.02f);
		Assert.False(view.cam1.enabled || sign.enabled);
		view.cam.SetActive(false);
		// That is 25 frames. After it the second camera is on and the sign's renderer is visible;
		// 25 more frames turn the sign off again.
		Host.Run(0.5f);
		Assert.True(view.cam1.enabled && sign.enabled);
		Host.Run(0.5f);
		Assert.False(sign.enabled);
	}

	[Theory]
	[InlineData(true, true)]
	[InlineData(false, true)]
	public void RainAndBounceToggleTogether(bool raining, bool bouncing)
	{
		var weather = Scene.New<raining>();
		weather.rain1 = Scene.New<ParticleSystem>();
		weather.bounce1 = Scene.New<ParticleSystem>();
		weather.rain1.enableEmission = raining;
		weather.bounce1.enableEmission = bouncing;
		weather.rain();
		Assert.Equal(!raining, weather.rain1.enableEmission);
		Assert.Equal(!raining, weather.bounce1.enableEmission);
	}

	[Theory]
	[InlineData("Player", "Player", true)]
	[InlineData("Vehicle", "Player", false)]
	[InlineData("Player", "Vehicle", false)]
	public void NosRunsOutWhenTheBoostedPlayerHits(string booster, string hitter, bool acts)
	{
		var nos = Scene.New<nosCube>();
		var nosOff = Scene.New<NosOff>();
		nosOff.nos = nos.gameObject;
		nosOff.sld = Scene.New<Slider>();
		nosOff.sld.value = 1f;
		var player = Scene.New<Rigidbody>("Player");
		player.constraints = RigidbodyConstraints.FreezePosition;
		Host.Run(0.02f);
		nos.gameObject.SendMessage("OnTriggerEnter", Scene.Trigger(booster));
		// The sender is the real tagged Player object only in the row whose hitter is Player;
		// otherwise it is a new object with the other tag.
		nosOff.gameObject.SendMessage("OnCollisionEnter", new Collision(hitter == "Player" ? player.gameObject : Scene.Object(hitter)));
		Assert.Equal(acts ? 0.01f : 1f, nosOff.sld.value);
		Assert.Equal(acts ? RigidbodyConstraints.None : RigidbodyConstraints.FreezePosition, player.constraints);
	}

	[Fact]
	public void PathJoinsConsecutiveWaypoints()
	{
		var path = Scene.New<PathShow>();
		var points = Enumerable.Range(1, 3).Select(i => Scene.Object().transform).ToArray();
		for (int i = 0; i < points.Length; i++)
		{
			points[i].parent = path.transform;
			points[i].position = new Vector3(i * 10f, 0f, 0f);
		}
		path.gameObject.SendMessage("OnDrawGizmos");
		// Points at x = 0, 10 and 20 give two lines, 0 to 10 and 10 to 20, so n children make n −
		// 1 lines. The reset leaves no other lines in the list.
		Assert.Equal(new[] { (points[0].position, points[1].position), (points[1].position, points[2].position) }, Host.GizmoLines);
	}

	[Theory]
	[InlineData(0, "surfaceMaterial")]
	[InlineData(1, "surfaceAlphaMaterial")]
	public void SurfaceGetsItsOwnMaterialWithTheMarkersOpacity(int materialType, string material)
	{
		var marker = Scene.New<MarkerScript>();
		marker.objectScript = new RoadObjectScript { materialType = materialType, surfaceOpacity = 0.4f };
		var surface = Scene.New<MeshRenderer>();
		surface.transform.parent = marker.transform;
		surface.gameObject.AddComponent<SurfaceScript>();
		Host.Run(0.02f);
		// This needs the file Resources/surfaceMaterial.mat or Resources/surfaceAlphaMaterial.mat
		// beside the test binaries, otherwise Load gives null. The asserts then check that the
		// surface got its own copy, carrying the marker's 0.4 opacity, while the shared loaded
		// material keeps alpha 1.
		var loaded = (Material)Resources.Load(material, typeof(Material));
		Assert.Equal(material, surface.sharedMaterial.name);
		Assert.NotSame(loaded, surface.sharedMaterial);
		Assert.Equal(0.4f, surface.sharedMaterial.color.a);
		Assert.Equal(1f, loaded.color.a);
	}
}
