/*
 * Tests the player-car spawner, the showroom's choice of car, the car-select close menu and the
 * minimap camera. Most tests load a scene with seeded prefs through World.Load. Two tests rebuild
 * the engine by hand with Engine.Reset to set up objects that a normal load would not give.
 */
using UnityEngine;
using Xunit;

public class MissingClassesTests
{
	[Fact]
	public void TrackSpawnsTheSavedCarAsPlayerAndTheShowroomShowsIt()
	{
		World.Load(World.Track, ("selectedCarPref", 3));

		Assert.True(InstantiatePlayerCar.playerExists);
		Assert.Equal("PlayerCar3(Clone)", World.Player.name);
		// The player appears at the track point for Scenes.SpawnAngle.
		Assert.Equal(Scenes.TrackPoint(Scenes.SpawnAngle), World.Player.transform.position);

		World.Load(World.Menu, ("selectedCarPref", 2));

		Assert.True(Scenes.showroom.ferrari.activeSelf);
		// The chosen car's first MeshRenderer child is active too, not only the car root.
		Assert.True(Scenes.showroom.ferrari.transform.GetComponentsInChildren(typeof(MeshRenderer))[0].gameObject.activeSelf);
		Assert.False(Scenes.showroom.lamb.activeSelf);
	}

	[Fact]
	public void ShowroomFallsBackToLambForAnUnknownIndexAndIdlesWhenAPlayerExists()
	{
		World.Load(World.Menu, ("selectedCarPref", 42));
		Assert.True(Scenes.showroom.lamb.activeSelf);

		Engine.Reset();
		Scenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(World.Menu);
		Engine.Step();
		// A Player-tagged object made after the menu has loaded stands for an existing player.
		// After the next frame, the showroom must have left fordGT off.
		new GameObject("Player").tag = "Player";
		Engine.Step();
		Assert.False(Scenes.showroom.fordGT.activeSelf);
	}

	[Fact]
	public void DevSpawnerTakesItsOwnIndex()
	{
		Engine.Reset();
		GameObject prefab = Scenes.Make("Car", null);
		prefab.tag = "Player";
		Engine.Prefab(prefab);
		GameObject holder = Scenes.Make("PlayerCars", null, typeof(PlayerCars));
		// Slot 0 is null, because with Dev set the spawner takes selectedCarPrefDev (1) rather
		// than the saved pref.
		holder.GetComponent<PlayerCars>().playerCars = new[] { null, prefab.transform };
		var spawner = Scenes.Make("Spawner", null, typeof(InstantiatePlayerCar)).GetComponent<InstantiatePlayerCar>();
		spawner.player_cars = holder.transform;
		spawner.spawnPoint = holder.transform;
		spawner.Dev = true;
		spawner.selectedCarPrefDev = 1;
		Engine.Step();

		Assert.Equal("Car(Clone)", World.Player.name);
		spawner.enabled = false;
		// Disabling the spawner resets the static playerExists flag.
		Assert.False(InstantiatePlayerCar.playerExists);
	}

	[Fact]
	public void CloseMenuHidesItsPanelTweensToTheLayoutAndKeepsOnlyTheSavedCarsPaint()
	{
		World.Load(World.Menu, ("selectedCarPref", 4));

		Scenes.menuButtons.CloseFirstSelectMenu();
		Engine.Run(0.3f);

		Assert.Equal(0f, World.Alpha(Scenes.menuButtons.firstSelectMenu));
		Assert.Equal(new Vector3(2f, 13f, 0f), Scenes.menuButtons.enterToSelect.transform.localPosition);
		Assert.Equal(new Vector3(77f, 2f, 0f), Scenes.menuButtons.containerPaintTween.transform.localPosition);
		for (int i = 0; i < Scenes.carSelect.carColorScripts.Length; i++)
		{
			// Only the colour script of saved car 4 stays enabled.
			Assert.Equal(i == 4, Scenes.carSelect.carColorScripts[i].enabled);
		}
	}

	[Fact]
	public void MapCameraTurnsOnAndFollowsThePlayer()
	{
		World.Load(World.Track);
		Vector3 offset = Scenes.mapCamera.transform.position - World.Player.transform.position;
		Assert.False(Scenes.mapCamera.activeSelf);

		Scenes.Play(10f);

		Assert.True(Scenes.mapCamera.activeSelf);
		Assert.True(Scenes.mapCamera.GetComponent<MiniMapOffset>().enabled);
		Assert.False(Scenes.mapCamera.GetComponent<EnableMiniMapOffsetCsharp>().enabled);
		Assert.NotEqual(Scenes.TrackPoint(Scenes.SpawnAngle), World.Player.transform.position);
		// The offset is taken before play. After 10 s the player has left the spawn point, yet the
		// camera keeps the same offset.
		Assert.Equal(offset, Scenes.mapCamera.transform.position - World.Player.transform.position);
	}
}
