/*
 * Checks single track, camera and screen behaviours, either on the loaded track or on bare objects
 * built with Scenes.Make after Engine.Reset. Triggers are driven by hand through Engine.Enter,
 * Stay and Exit, keys through World.Keys, and Engine.Step or Run lets Start and Update run before
 * each assertion. The areas covered are the rear-view mirror, cull distances, camera paths,
 * look-at cameras, full-screen switching, GUI scaling, random materials, trigger zones, AI
 * shadows, self-righting and slow-down drag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests
{
	/// <summary>
	/// Prepend puts T first in the type list handed to Scenes.Make, ahead of the extra types. The
	/// object is created at the root, since the parent is null, and its T is returned.
	/// </summary>
	static T Add<T>(string name = "Object", params System.Type[] others) where T : Component
	{
		return Scenes.Make(name, null, others.Prepend(typeof(T)).ToArray()).GetComponent<T>();
	}

	/// <summary>
	/// Each call creates new, distinct materials, so Contains and Same can tell which entry a
	/// script picked.
	/// </summary>
	static Material[] Materials(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Material()).ToArray();
	}

	[Fact]
	public void MirrorIsFlippedTogglesWithBAndHidesItsListedRenderers()
	{
		World.Load(World.Track);
		Camera mirror = RearViewMirrorCam.MyCamera;
		Assert.False(mirror.enabled);
		Assert.Empty(Engine.Drawn);
		// A projection entry [0, 0] of -1 means the mirror camera flips the image horizontally.
		Assert.Equal(-1f, mirror.projectionMatrix[0, 0]);

		// B turns the mirror on and saves renderMirrorPref as 1.
		World.Keys(KeyCode.B);
		Assert.True(mirror.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("renderMirrorPref"));
		Renderer body = World.PlayerBody;
		mirror.GetComponent<RearViewMirrorCam>().Renderers = new[] { body };
		Engine.Step();
		// Listed renderers are left out of what the mirror camera rendered, yet stay enabled
		// afterwards. Back-face reversal is switched off again after the render.
		Assert.DoesNotContain(body, mirror.rendered);
		Assert.True(body.enabled);
		Assert.False(GL.revertBackfacing);
		var drawn = Engine.Drawn.Single();
		// The mirror texture is drawn once per frame, at (416, 7.2).
		Assert.Equal((416f, 7.2f), (drawn.rect.x, drawn.rect.y));
		Assert.NotNull(drawn.texture);

		World.Keys(KeyCode.B);
		Assert.False(mirror.enabled);
		// The default of 1 passed to GetInt shows that a real 0 was stored.
		Assert.Equal(0, PlayerPrefs.GetInt("renderMirrorPref", 1));
		Assert.Empty(Engine.Drawn);

		// Loading with the pref at 1 starts the mirror on.
		World.Load(World.Track, ("renderMirrorPref", 1));
		Assert.True(RearViewMirrorCam.MyCamera.enabled);
	}

	[Fact]
	public void CamerasGetTheirLayerCullDistances()
	{
		Engine.Reset();
		var main = Add<Camera>("Main", typeof(MainCam_LayerCullDistance));
		var rear = Add<Camera>("Rear", typeof(Rear_LayerCullDistance));
		var showroom = Add<Camera>("Showroom", typeof(Sel_LayerCullDist));
		Engine.Step();

		// Each script sets its own camera's per-layer distances. In Unity a distance of 0 means
		// the layer uses the camera's far clip plane.
		Assert.Equal(new[] { 800f, 100f, 0f }, new[] { main.layerCullDistances[8], main.layerCullDistances[9], main.layerCullDistances[10] });
		Assert.Equal(new[] { 600f, 20f, 10f }, new[] { rear.layerCullDistances[8], rear.layerCullDistances[9], rear.layerCullDistances[28] });
		Assert.Equal(new[] { 0f, 10f }, new[] { showroom.layerCullDistances[8], showroom.layerCullDistances[9] });
	}

	[Fact]
	public void OneRandomCameraPathIsActivated()
	{
		Engine.Reset();
		// All three paths start inactive, so exactly one active path afterwards means Start
		// activated one of them, whichever it chose.
		GameObject[] paths = Enumerable.Range(0, 3).Select(i => Scenes.Make("Path" + i, null)).ToArray();
		foreach (GameObject path in paths)
		{
			path.SetActive(false);
		}
		Add<CameraPathManager>().cameraPaths = paths;
		Engine.Step();

		Assert.Equal(1, paths.Count(p => p.activeSelf));
	}

	[Fact]
	public void SwapCamLooksAtItsObjectAndCCyclesThem()
	{
		Engine.Reset();
		var swap = Add<SwapCamE>();
		swap.smooth = false;
		swap.LookObjects = new[] { Scenes.Make("A", null).transform, Scenes.Make("B", null).transform };
		swap.LookObjects[0].position = new Vector3(10f, 0f, 0f);
		swap.LookObjects[1].position = new Vector3(0f, 0f, -10f);
		Engine.Step();
		// With smoothing off, the camera snaps to face its object: A at (10, 0, 0) gives forward
		// (1, 0, 0).
		Assert.Equal(new Vector3(1f, 0f, 0f), swap.transform.forward);

		World.Keys(KeyCode.C);
		Engine.Step();
		Assert.Equal(new Vector3(0f, 0f, -1f), swap.transform.forward);
		// With two objects, a second C wraps CamNum back to 0.
		World.Keys(KeyCode.C);
		Engine.Step();
		Assert.Equal(0, swap.CamNum);

		swap.smooth = true;
		swap.CamNum = 1;
		Engine.Step();
		// With smoothing on, one step turns only part of the way from +x toward B at -z, so x
		// stays just below 1.
		Assert.InRange(swap.transform.forward.x, 0.9f, 0.9999f);
	}

	[Fact]
	public void FKeyAndButtonSwitchBetweenWindowAndFullScreen()
	{
		Engine.Reset();
		Add<Fullscreen>();
		Engine.Step();
		// F toggles Fullscreen between 1920x1080 full screen and a 1280x720 window.
		World.Keys(KeyCode.F);
		Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
		World.Keys(KeyCode.F);
		Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));

		Engine.Reset();
		Add<JSwitchFS>();
		Engine.Step();
		// For JSwitchFS, a click at (20, 700) enters full screen, and F then leaves it.
		Engine.Click(20f, 700f);
		Engine.Step();
		Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
		World.Keys(KeyCode.F);
		Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
	}

	[Fact]
	public void StartedInFullScreenTheWindowSizeIsCapped()
	{
		Engine.Reset();
		// When started in full screen, leaving it gives a capped window: 1920x1080 becomes 800x600
		// for Fullscreen, and 660x500 becomes 652x460 for JSwitchFS.
		Screen.SetResolution(1920, 1080, true, 60);
		Add<Fullscreen>();
		Engine.Step();
		World.Keys(KeyCode.F);
		Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));

		Engine.Reset();
		Screen.SetResolution(660, 500, true, 60);
		Add<JSwitchFS>();
		Engine.Step();
		World.Keys(KeyCode.F);
		Assert.Equal((652, 460, false), (Screen.width, Screen.height, Screen.fullScreen));
	}

	[Fact]
	public void GuiRatioFixerWidensXForTheAspect()
	{
		Engine.Reset();
		Screen.SetResolution(1024, 768, false, 60);
		var fixer = Add<GuiRatioFixer>();
		Engine.Step();

		// 1024 / 768 is about 1.3333, which becomes the x scale. y and z stay at 1, and the
		// trailing 5 comes from float rounding.
		Assert.Equal(new Vector3(1.3333335f, 1f, 1f), fixer.transform.localScale);
	}

	[Fact]
	public void BannerAndSkyTakeAMaterialFromTheirList()
	{
		Engine.Reset();
		var banner = Add<ChangeAdBannerMat>("Banner", typeof(MeshRenderer));
		banner.MatList = Materials(3);
		var sky = Add<ChangeSkyMat>("Sky", typeof(MeshRenderer));
		sky.MatList = Materials(11);
		Engine.Step();

		// The banner picks from 3 materials and the sky from 11. The sky also keeps its pick in
		// CurrentMat.
		Assert.Contains(banner.GetComponent<MeshRenderer>().material, banner.MatList);
		Assert.Contains(sky.GetComponent<MeshRenderer>().material, sky.MatList);
		Assert.Same(sky.CurrentMat, sky.GetComponent<MeshRenderer>().material);
	}

	[Fact]
	public void DisableObjectsHidesTheObjectWhileThePlayerIsInside()
	{
		Engine.Reset();
		var player = Add<Collider>("Player", typeof(Rigidbody));
		player.tag = "Player";
		var other = Add<Collider>("Other", typeof(Rigidbody));
		GameObject house = Scenes.Make("House", null, typeof(MeshRenderer));
		Scenes.Make("Roof", house, typeof(MeshRenderer));
		var zone = Add<Collider>("Zone", typeof(DisableObjects));
		zone.GetComponent<DisableObjects>().theObject = house;
		Engine.Step();
		// Renderers are gathered after the step, and the list includes the child roof.
		Component[] renderers = house.transform.GetComponentsInChildren(typeof(Renderer));

		// Only a collider tagged "Player" hides the house and roof; an untagged collider leaves
		// them on. Exiting shows them again.
		Engine.Enter(zone, other);
		Assert.All(renderers, r => Assert.True(((Renderer)r).enabled));
		Engine.Enter(zone, player);
		Assert.All(renderers, r => Assert.False(((Renderer)r).enabled));
		Engine.Exit(zone, player);
		Assert.All(renderers, r => Assert.True(((Renderer)r).enabled));
	}

	[Fact]
	public void ToggleObjectTriggerShowsItsRendererWhileAnythingIsInside()
	{
		Engine.Reset();
		var zone = Add<Collider>("Zone", typeof(MeshRenderer), typeof(ToggleObjectTrigger));
		var car = Add<Collider>("Car");
		Engine.Step();
		// The zone's own renderer starts hidden and is shown while any collider, here an untagged
		// one, is inside.
		Assert.False(zone.GetComponent<Renderer>().enabled);

		Engine.Enter(zone, car);
		Assert.True(zone.GetComponent<Renderer>().enabled);
		Engine.Exit(zone, car);
		Assert.False(zone.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void BlobShadowsStayOnOnlyNearAndAhead()
	{
		Engine.Reset();
		Add<DistanceToObject>();
		// Shadows tagged for the blob controller are placed at z 10, -10 and 100 from the origin.
		// After 0.2 s only the one 10 ahead stays active; the one behind and the one far away are
		// turned off.
		GameObject[] shadows = new[] { 10f, -10f, 100f }.Select(z =>
		{
			GameObject shadow = Scenes.Make("Shadow", null);
			shadow.tag = "AIBlobShadowController";
			shadow.transform.position = new Vector3(0f, 0f, z);
			return shadow;
		}).ToArray();
		Engine.Run(0.2f);

		Assert.Equal(new[] { true, false, false }, shadows.Select(s => s.activeSelf));
	}

	[Fact]
	public void StuckCarsAreRighted()
	{
		Engine.Reset();
		var tilted = Add<AICarSelfRighting>("Tilted", typeof(Rigidbody));
		tilted.transform.rotation = Quaternion.LookRotation(Vector3.forward, new Vector3(1f, 0f, 0f));
		var stopped = Add<AICarSelfRighting>("Stopped", typeof(Rigidbody));
		var moving = Add<AICarSelfRighting>("Moving", typeof(Rigidbody));
		moving.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
		// After 10.1 s the tilted car, whose up pointed along +x, is upright and lifted to y 0.5.
		// The stopped car is moved to (0, 0.1, 3), and the moving car is left where it was.
		Engine.Run(10.1f);

		Assert.Equal(1f, tilted.transform.up.y, 4);
		Assert.Equal(new Vector3(0f, 0.5f, 0f), tilted.transform.position);
		Assert.Equal(new Vector3(0f, 0.1f, 3f), stopped.transform.position);
		Assert.Equal(Vector3.zero, moving.transform.position);
	}

	[Theory]
	[InlineData("D", 0.15f, 1f)]
	[InlineData("C", 0.25f, 1.5f)]
	[InlineData("B", 0.45f, 1f)]
	[InlineData("A", 0.75f, 2.5f)]
	public void SlowZonesRampDragToTheCarClassLimit(string carClass, float limit, float playerTrigger)
	{
		Engine.Reset();
		// The car class pref selects the drag limit, and also the drag set by a player trigger.
		PlayerPrefs.SetString("carsClassPrefs", carClass);
		var car = Add<Collider>("Car", typeof(Rigidbody), typeof(SlowDownTrigger2));
		var slow = Add<Collider>("Slow");
		slow.tag = "SlowTrigger1";
		var ai = Add<Collider>("AI");
		ai.tag = "AI_Trigger";
		var player = Add<Collider>("Player");
		player.tag = "Player_Trigger";
		Engine.Run(2.1f);
		Rigidbody body = car.GetComponent<Rigidbody>();

		// 1000 frames inside a SlowTrigger1 zone raise drag to the class limit, within 0.0011.
		// Leaving resets drag to 0, an AI trigger sets 2, and a player trigger sets the per-class
		// value.
		for (int i = 0; i < 1000; i++)
		{
			Engine.Stay(slow, car);
		}
		Assert.InRange(body.drag, limit, limit + 0.0011f);
		Engine.Exit(slow, car);
		Assert.Equal(0f, body.drag);
		Engine.Enter(ai, car);
		Assert.Equal(2f, body.drag);
		Engine.Enter(player, car);
		Assert.Equal(playerTrigger, body.drag);
	}

	[Fact]
	public void SlowZonesRampTheRootsDragForAChildTrigger()
	{
		Engine.Reset();
		var car = Add<Rigidbody>("Car");
		// The trigger script sits on a child collider but changes the drag of the parent car's
		// Rigidbody.
		var sensor = Scenes.Make("Sensor", car.gameObject, typeof(Collider), typeof(SlowDownTrigger3)).GetComponent<Collider>();
		var zone = Add<Collider>("Zone");
		zone.tag = "Player_Trigger";
		// Contact before the first 2.1 s leaves drag at 0. After that, 20 frames inside raise it
		// to 0.63, and leaving drops it back to 0.
		Engine.Stay(zone, sensor);
		Engine.Run(2.1f);
		Assert.Equal(0f, car.drag);

		for (int i = 0; i < 20; i++)
		{
			Engine.Stay(zone, sensor);
		}
		Assert.Equal(0.63f, car.drag, 4);
		Engine.Exit(zone, sensor);
		Assert.Equal(0f, car.drag);
	}
}
