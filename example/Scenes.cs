// The host's part of the game: its scenes as their scene files would hold them, made from the real
// scripts, and the physics of the player's car on the track (its moves and trigger contacts).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Holds the objects each build step makes, so the host can press and read them after the scene
/// loads; BuildMenu and BuildTrack overwrite these fields on each load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Radius of the circular track; Frame also divides by it to turn distance into angle: 24 ×
	/// 0.02 / 100 = 0.0048 rad per frame, so a lap takes about 1309 frames, or 26.2 s.
	/// </summary>
	public const float Radius = 100f;
	public const float PlayerSpeed = 24f;
	/// <summary>
	/// The player starts 0.15 rad before the finish at angle 0, so it takes 0.15 / 0.0048 ≈ 32
	/// frames after the race starts to reach it.
	/// </summary>
	public const float SpawnAngle = -0.15f;
	/// <summary>
	/// A contact lasts while the car is under 4 units from the trigger: about 8 / 0.48 ≈ 17 frames
	/// at player speed.
	/// </summary>
	const float TriggerRadius = 4f;

	/// <summary>
	/// The index is the car model: it matches the showroom names in BuildMenu and selectedCarPref,
	/// and there are 11 entries.
	/// </summary>
	static readonly Type[] carPaints =
	{
		typeof(CarColorFordGTGame), typeof(CarColorRaceCar1Game), typeof(CarColorLaFerrariGame),
		typeof(CarColorViperGame), typeof(CarColorHuracanGame), typeof(CarColorPorscheGame),
		typeof(CarColorRaceCar2Game), typeof(CarColorVenenoGame), typeof(CarColorVeyronGame),
		typeof(CarColorEnzoGame), typeof(CarColorPaganiGame)
	};

	// The menu scene's objects that the host presses or reads.
	public static NGUIButtonMethods menuButtons;
	public static ActivatePlayerCar showroom;
	public static SelectCarToDrive1 carSelect;

	// The track scene's.
	public static GameManager gameManager;
	public static JFinish finish;
	public static NGUIButtonMethods2 raceMenus;
	public static GameObject[] compCars;
	public static GameObject mapCamera;
	public static UILabel[] hud;
	/// <summary>
	/// Track angle of the player's car in radians; BuildTrack resets it to SpawnAngle and Frame
	/// advances it.
	/// </summary>
	public static float playerAngle;
	static List<Collider> triggers = new List<Collider>();
	/// <summary>
	/// Triggers the car is touching now; Frame sends Enter only when one is added and Exit only
	/// when one is removed, so each pass gives one pair.
	/// </summary>
	static HashSet<Collider> inside = new HashSet<Collider>();

	/// <summary>
	/// The build settings: the menu at 1, the tracks at 2 to 7.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene(1, "1_CarSelection", BuildMenu);
		for (int i = 2; i <= 7; i++)
		{
			Engine.AddScene(i, "Track" + i, BuildTrack);
		}
	}

	public static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		var go = new GameObject(name, components);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static GameObject Widget(string name, float alpha)
	{
		GameObject go = Make(name, null, typeof(UIWidget));
		go.GetComponent<UIWidget>().alpha = alpha;
		return go;
	}

	static UILabel Label(string name)
	{
		return Make(name, null, typeof(UILabel)).GetComponent<UILabel>();
	}

	/// <summary>
	/// The field must be a public instance field with that exact name, or GetField gives null.
	/// </summary>
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	/// <summary>
	/// A car of the given model: its body renderer and the model's paint script.
	/// </summary>
	static GameObject Car(string name, int model, string tag)
	{
		GameObject car = Make(name, null, typeof(Rigidbody), typeof(Collider), carPaints[model]);
		car.tag = tag;
		GameObject body = Make("Body", car, typeof(MeshRenderer));
		// The paint script is found by its type name.
		Component paint = car.GetComponent(carPaints[model].Name);
		// The body goes into the first public field the paint type reports.
		paint.GetType().GetFields()[0].SetValue(paint, body);
		return car;
	}

	static void BuildMenu()
	{
		GameObject menu = Make("Menu", null, typeof(NGUIButtonMethods), typeof(NGUIMethodsLoader), typeof(CarSelectionManager));
		menuButtons = menu.GetComponent<NGUIButtonMethods>();
		menuButtons.firstSelectMenu = Widget("FirstSelectMenu", 1f);
		menuButtons.eliminationOptions = Widget("EliminationOptions", 0f);
		menuButtons.raceOptions = Widget("RaceOptions", 0f);
		menuButtons.sceneSelect = Widget("SceneSelect", 0f);
		menuButtons.enterToSelect = Widget("EnterToSelect", 1f);
		menuButtons.MGLogoButton = Make("MGLogoButton", null);
		menuButtons.Y8LogoButton = Make("Y8LogoButton", null);
		menuButtons.containerPaintTween = Make("ContainerPaint", null);
		menuButtons.redUIScrollbar = Make("Red", null, typeof(UIScrollBar)).GetComponent<UIScrollBar>();
		menuButtons.greenUIScrollbar = Make("Green", null, typeof(UIScrollBar)).GetComponent<UIScrollBar>();
		menuButtons.blueUIScrollbar = Make("Blue", null, typeof(UIScrollBar)).GetComponent<UIScrollBar>();
		menuButtons.carSelectScrollBar = Make("CarSelect", null, typeof(UIScrollBar)).GetComponent<UIScrollBar>();

		showroom = Make("Showroom", null, typeof(ActivatePlayerCar)).GetComponent<ActivatePlayerCar>();
		carSelect = Make("SelectCarToDrive", null, typeof(SelectCarToDrive1)).GetComponent<SelectCarToDrive1>();
		carSelect.carColorScripts = new MonoBehaviour[carPaints.Length];
		string[] cars = { "fordGT", "catamount", "ferrari", "mustang", "lamb", "porsche", "stockcar", "countach", "astonMartin", "logan", "shelby" };
		for (int i = 0; i < cars.Length; i++)
		{
			GameObject car = Car(cars[i], i, "Untagged");
			// Both the body object and the car start inactive in the menu.
			car.transform.GetComponentsInChildren(typeof(MeshRenderer))[0].gameObject.SetActive(false);
			car.SetActive(false);
			// Each car goes into the showroom field that bears its name.
			Set(showroom, cars[i], car);
			// Same index as carPaints, so ManageCarColorScripts can enable the script at
			// selectedCarPref.
			carSelect.carColorScripts[i] = (MonoBehaviour)car.GetComponent(carPaints[i].Name);
		}
		menuButtons.selectCarToDrive1 = carSelect;
		Make("ShowroomCamera", null, typeof(Camera), typeof(Sel_LayerCullDist));
	}

	static void BuildTrack()
	{
		GameObject holder = Make("PlayerCars", null, typeof(PlayerCars));
		var models = new Transform[carPaints.Length];
		for (int i = 0; i < models.Length; i++)
		{
			GameObject car = Car("PlayerCar" + i, i, "Player");
			car.AddComponent<WaypointProgressTracker>();
			car.AddComponent<VehicleControl>().skidSound = car.AddComponent<AudioSource>();
			// Removes the model from the scene, so only a copy made by the spawner is in play.
			Engine.Prefab(car);
			models[i] = car.transform;
		}
		holder.GetComponent<PlayerCars>().playerCars = models;
		GameObject spawn = Make("SpawnPoint", null);
		spawn.transform.position = TrackPoint(SpawnAngle);
		spawn.transform.rotation = Quaternion.LookRotation(TrackDirection(SpawnAngle));
		var spawner = Make("InstantiatePlayerCar", null, typeof(InstantiatePlayerCar)).GetComponent<InstantiatePlayerCar>();
		spawner.spawnPoint = spawn.transform;
		spawner.player_cars = holder.transform;

		// Eleven opponents named CompCar1 to CompCar11, with speeds from 19 to 29; they start
		// inactive with their AI disabled.
		compCars = new GameObject[11];
		for (int i = 0; i < compCars.Length; i++)
		{
			GameObject comp = Make("CompCar" + (i + 1), null, typeof(Rigidbody), typeof(Collider), typeof(WaypointProgressTracker),
				typeof(CarAIControl), typeof(EnableCarAIControl), typeof(AICarSelfRighting), typeof(SlowDownTrigger2));
			comp.tag = "CompCar";
			comp.GetComponent<CarAIControl>().enabled = false;
			comp.GetComponent<CarAIControl>().speed = 19 + i;
			// Each one is 0.05 rad further behind the spawn: CompCar1 is at -0.20 and CompCar11 is
			// at -0.70.
			float angle = SpawnAngle - 0.05f * (i + 1);
			comp.transform.position = TrackPoint(angle);
			comp.transform.rotation = Quaternion.LookRotation(TrackDirection(angle));
			comp.SetActive(false);
			compCars[i] = comp;
		}

		UILabel countdown = Label("Countdown"), messages = Label("Messages"), elimMessages = Label("ElimMessages");
		UILabel position = Label("PositionCounter"), lap = Label("LapNumber"), total = Label("TotalTime");
		// Program prints these labels in this order.
		hud = new[] { countdown, position, lap, total, messages, elimMessages };
		GameObject finishMenu = Widget("RaceFinishMenu", 0f);
		GameObject slowTriggers = Make("SlowTriggers", null);
		Make("SlowTrigger1", slowTriggers, typeof(Collider)).tag = "SlowTrigger1";
		GameObject cameras = Make("CamerasManager", null);
		Make("MainCamera", cameras, typeof(Camera), typeof(MainCam_LayerCullDistance));
		cameras.SetActive(false);
		Make("RearViewMirror", null, typeof(Camera), typeof(RearViewMirrorCam), typeof(Rear_LayerCullDistance));
		Make("RearViewMirrorManager", null, typeof(RearViewMirrorManager)).GetComponent<RearViewMirrorManager>().RearViewMirror = new Texture2D(256, 128);
		mapCamera = Make("MapCamera", null, typeof(Camera), typeof(MiniMapOffset), typeof(EnableMiniMapOffsetCsharp));
		mapCamera.GetComponent<MiniMapOffset>().enabled = false;
		// Above the circle's centre (0, 0, 100); MiniMapOffset keeps this offset from the player
		// once it is enabled.
		mapCamera.transform.position = new Vector3(0, 200, Radius);
		mapCamera.SetActive(false);
		Make("SetActiveMapCamera", null, typeof(SetActiveMapCamera)).GetComponent<SetActiveMapCamera>().mapCamera = mapCamera;

		finish = Make("Finish", null, typeof(Collider), typeof(JFinish)).GetComponent<JFinish>();
		finish.ports = new JPort[3];
		// New lists for each track load, so a reloaded track starts with no trigger marked as
		// touched.
		triggers = new List<Collider> { finish.GetComponent<Collider>() };
		inside = new HashSet<Collider>();
		for (int i = 0; i < finish.ports.Length; i++)
		{
			GameObject port = Make("Port" + (i + 1), null, typeof(Collider), typeof(JPort));
			// Ports sit at quarter points: Port1 at (100, 0, 100), Port2 at (0, 0, 200) and Port3
			// at (-100, 0, 100). The car reaches Port1 (π/2 + 0.15) / 0.0048 ≈ 359 frames after
			// the start.
			port.transform.position = TrackPoint((i + 1) * (float)Math.PI / 2);
			finish.ports[i] = port.GetComponent<JPort>();
			triggers.Add(port.GetComponent<Collider>());
		}
		finish.raceFinishMenu = finishMenu;
		finish.MGLogoButton = Logo("MGLogoButton", new Vector3(-57f, 30f, 0f));
		finish.Y8LogoButton = Logo("Y8LogoButton", new Vector3(-57f, -30f, 0f));
		finish.lapNumberCounter = lap;
		finish.totalTimeCounter = total;
		finish.bestLapTimeContainer = Widget("BestLapContainer", 1f).GetComponent<UIWidget>();
		finish.bestLapTimeLabel = Label("BestLapTime");
		playerAngle = SpawnAngle;

		GameObject manager = Make("GameManager", null, typeof(GameManager), typeof(RaceMode), typeof(ActivateOpponents));
		gameManager = manager.GetComponent<GameManager>();
		for (int i = 0; i < compCars.Length; i++)
		{
			// GameManager and ActivateOpponents each have fields compCar1 to compCar11.
			Set(gameManager, "compCar" + (i + 1), compCars[i]);
			Set(manager.GetComponent<ActivateOpponents>(), "compCar" + (i + 1), compCars[i]);
		}
		manager.GetComponent<RaceMode>().compCars = compCars;
		manager.GetComponent<RaceMode>().positionCounterGo = position.gameObject;
		gameManager.countdown = countdown;
		gameManager.messages = messages;
		gameManager.elimMessages = elimMessages;
		gameManager.positionCounter = position;
		gameManager.carClassLabel = Label("CarClass");
		gameManager.placeLabel = Label("Place");
		gameManager.audioVolumeSliderGo = Make("AudioVolumeSlider", null, typeof(UISlider));
		gameManager.slowTriggers = slowTriggers;
		gameManager.camerasManager = cameras;
		gameManager.finish = finish;
		// The two scripts refer to each other.
		finish.gameManager = gameManager;

		raceMenus = Make("RaceMenus", null, typeof(NGUIButtonMethods2)).GetComponent<NGUIButtonMethods2>();
		raceMenus.gameOptions = Widget("GameOptions", 0f);
		// This is the same widget as finish.raceFinishMenu; Program waits for its alpha to reach
		// 1.
		raceMenus.raceFinishMenu = finishMenu;
	}

	/// <summary>
	/// A logo that the finish menu slides in: its TweenPosition plays when enabled.
	/// </summary>
	static GameObject Logo(string name, Vector3 to)
	{
		GameObject logo = Make(name, null, typeof(TweenPosition));
		var tween = logo.GetComponent<TweenPosition>();
		// The logo starts 200 units below its end point and slides up over 0.5 s once it is
		// enabled.
		tween.from = to + new Vector3(0f, -200f, 0f);
		tween.to = to;
		tween.duration = 0.5f;
		tween.enabled = false;
		logo.transform.localPosition = tween.from;
		return logo;
	}

	/// <summary>
	/// The track is a circle through the origin; the finish line is at angle 0.
	/// </summary>
	public static Vector3 TrackPoint(float angle)
	{
		// Angle 0 gives the origin and angle π gives (0, 0, 200).
		return new Vector3(Radius * (float)Math.Sin(angle), 0f, Radius * (1f - (float)Math.Cos(angle)));
	}

	static Vector3 TrackDirection(float angle)
	{
		// The derivative of TrackPoint divided by Radius: a unit tangent, so LookRotation faces
		// along the direction of travel.
		return new Vector3((float)Math.Cos(angle), 0f, (float)Math.Sin(angle));
	}

	/// <summary>
	/// Host physics, one frame: once the race has started the player's car moves along the track,
	/// and its contacts with the finish and the ports are reported, then the frame runs.
	/// </summary>
	public static void Frame()
	{
		GameObject player = GameObject.FindWithTag("Player");
		if (player != null)
		{
			// Before the start the car stays pinned at its angle, even if something else moves it.
			if (GameManager.raceStarted)
			{
				// Fixed step of 0.02 s, the same as the default dt of Engine.Step.
				playerAngle += PlayerSpeed * 0.02f / Radius;
			}
			player.transform.position = TrackPoint(playerAngle);
			player.transform.rotation = Quaternion.LookRotation(TrackDirection(playerAngle));
			var car = player.GetComponent<Collider>();
			foreach (Collider trigger in triggers)
			{
				bool touching = (trigger.transform.position - car.transform.position).magnitude < TriggerRadius;
				// HashSet.Add is false if the trigger was already touched, so a contact that lasts
				// several frames sends no second Enter.
				if (touching && inside.Add(trigger))
				{
					Engine.Enter(trigger, car);
				}
				else if (!touching && inside.Remove(trigger))
				{
					Engine.Exit(trigger, car);
				}
			}
		}
		// The frame runs even when no Player exists.
		Engine.Step();
	}

	public static void Play(float seconds)
	{
		// Math.Round rounds halves to even: 1 s gives 50 frames, 0.03 s gives 2 frames and 0.01 s
		// gives 0 frames.
		for (int frames = (int)Math.Round(seconds / 0.02f); frames > 0; frames--)
		{
			Frame();
		}
	}
}
