/*
 * Tests the menu and race-screen behaviour end to end. Each test loads a scene through World.Load,
 * sometimes seeding PlayerPrefs with name and value pairs. It then presses keys with World.Keys,
 * calls button handlers directly, or lets time pass with Engine.Run and PlayUntil. Results are
 * read from the active scene index, PlayerPrefs, panel alphas, label texts and the recorded URLs.
 * SceneManager loads a scene only at the end of a frame, so direct LoadScene calls and load
 * handlers are followed by Engine.Step before the scene is checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MGoesToTheMenuBeforeTheStartAndOnASecondPressInARace()
	{
		World.Load(World.Track);
		World.Keys(KeyCode.M);
		Assert.Equal(World.Menu, World.Scene);

		World.Load(World.Track);
		// After 7 s of play, a first M only shows the prompt and keeps the track; a second press
		// right after it loads the menu.
		World.PlayUntil(7f);
		World.Keys(KeyCode.M);
		Assert.Equal(World.Track, World.Scene);
		Assert.Equal("Press M again to go to Menu Level", Scenes.gameManager.messages.text);
		World.Keys(KeyCode.M);
		Assert.Equal(World.Menu, World.Scene);
	}

	[Fact]
	public void MPressesMoreThan5sApartDoNotGoToTheMenu()
	{
		World.Load(World.Track);
		World.PlayUntil(7f);
		World.Keys(KeyCode.M);
		// 12.5 s is 5.5 s after the press at 7 s, which is past the 5 s window. By then the prompt
		// has cleared, so the next M counts as a first press again and the track stays loaded.
		World.PlayUntil(12.5f);
		Assert.Equal("", Scenes.gameManager.messages.text);

		World.Keys(KeyCode.M);
		Assert.Equal(World.Track, World.Scene);
	}

	[Theory]
	[InlineData(World.Track)]
	[InlineData(World.Menu)]
	public void CtrlAltXRestartsAndCtrlShiftF12ClearsPrefs(int scene)
	{
		World.Load(scene, ("raceModePref", "TimeAttack"));
		World.Keys(KeyCode.LeftControl, KeyCode.LeftShift, KeyCode.F12);
		// The prefs were seeded with TimeAttack, so getting back the "Race" fallback shows that
		// the clear removed the key.
		Assert.Equal("Race", PlayerPrefs.GetString("raceModePref", "Race"));

		// Taken before the restart. Object's bool conversion turns false once the object is
		// destroyed, so the Assert.False below proves the scene was rebuilt rather than kept.
		Object before = scene == World.Menu ? Scenes.menuButtons : Scenes.gameManager;
		World.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.X);
		Assert.Equal(scene, World.Scene);
		Assert.False(before);
	}

	[Fact]
	public void CtrlAltF8FinishesAtOnce()
	{
		World.Load(World.Track);
		World.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.F8);
		// Gives the finish menu's fade time to reach full alpha after F8 finishes the race at
		// once.
		Engine.Run(0.2f);

		Assert.Equal(1f, World.Alpha(Scenes.finish.raceFinishMenu));
		Assert.Equal("12 th", Scenes.gameManager.placeLabel.text);
	}

	[Fact]
	public void OptionsSetVolumeSpeedUnitAndGearbox()
	{
		World.Load(World.Track);
		Assert.Equal(0.6f, GameManager.audioVolumeSlider.value);
		// Setting the slider alone does nothing; AudioVolumeUpdate applies it to the listener. The
		// value then survives a reload of the track, whereas 0.6 was the starting value.
		GameManager.audioVolumeSlider.value = 0.3f;
		Scenes.gameManager.AudioVolumeUpdate();
		Assert.Equal(0.3f, AudioListener.volume);
		SceneManager.LoadScene(World.Track);
		Engine.Step();
		Assert.Equal(0.3f, GameManager.audioVolumeSlider.value);

		// The prefs handlers read the chosen entry from UIPopupList.current, so a bare popup is
		// made and assigned by hand before the calls.
		UIPopupList.current = Scenes.Make("Popup", null, typeof(UIPopupList)).GetComponent<UIPopupList>();
		UIPopupList.current.value = "MPH";
		Scenes.gameManager.MphPrefsUpdate();
		Assert.True(VehicleControl.mphSpeed);
		UIPopupList.current.value = "Automatic";
		Scenes.gameManager.AutomaticPrefsUpdate();
		Assert.True(VehicleControl.CarSetting.automatic);
		UIPopupList.current.value = "KPH";
		Scenes.gameManager.MphPrefsUpdate();
		Assert.False(VehicleControl.mphSpeed);
		UIPopupList.current.value = "Manual";
		Scenes.gameManager.AutomaticPrefsUpdate();
		Assert.False(VehicleControl.CarSetting.automatic);
	}

	[Fact]
	public void ModeButtonsSaveTheModeAndFadeThePanels()
	{
		World.Load(World.Menu);
		NGUIButtonMethods menu = Scenes.menuButtons;

		menu.EliminationMode();
		Engine.Run(0.3f);
		Assert.Equal("Elimination", PlayerPrefs.GetString("raceModePref"));
		Assert.Equal(new[] { 0f, 1f }, new[] { World.Alpha(menu.firstSelectMenu), World.Alpha(menu.eliminationOptions) });
		menu.TimedElimination();
		Engine.Run(0.3f);
		Assert.Equal("TimedElim", PlayerPrefs.GetString("elimModePref"));
		Assert.Equal(new[] { 0f, 1f }, new[] { World.Alpha(menu.eliminationOptions), World.Alpha(menu.sceneSelect) });
		menu.EveryLapElimination();
		// There is no Run here because the pref is written at once; only the panel fades need
		// frames.
		Assert.Equal("EveryLapElim", PlayerPrefs.GetString("elimModePref"));

		menu.TimeAttackMode();
		Assert.Equal("TimeAttack", PlayerPrefs.GetString("raceModePref"));
		menu.RaceMode();
		Engine.Run(0.3f);
		Assert.Equal("Race", PlayerPrefs.GetString("raceModePref"));
		Assert.Equal(1f, World.Alpha(menu.raceOptions));
		// RaceMode2 hides raceOptions at once, since its alpha is checked without running a frame.
		menu.RaceMode2();
		Assert.Equal(0f, World.Alpha(menu.raceOptions));
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	public void LoadLevelButtonsLoadTheirTrack(int track)
	{
		World.Load(World.Menu);
		// Load_Level2 to Load_Level7 are found by name, and each must load the build index equal
		// to its number.
		typeof(NGUIButtonMethods).GetMethod("Load_Level" + track).Invoke(Scenes.menuButtons, null);
		Engine.Step();

		Assert.Equal(track, World.Scene);
	}

	[Fact]
	public void RandomColorKeepsTheSlidersInTheLowerHalf()
	{
		World.Load(World.Menu);
		NGUIButtonMethods menu = Scenes.menuButtons;
		menu.RandomColor();

		float[] values = { menu.redUIScrollbar.value, menu.greenUIScrollbar.value, menu.blueUIScrollbar.value };
		Assert.All(values, v => Assert.InRange(v, 0f, 0.5f));
		// Every channel stays within 0 to 0.5 and at least one is above zero, so the colour is
		// never pure black.
		Assert.Contains(values, v => v > 0f);
	}

	[Fact]
	public void RaceMenusShowAndCloseTheirWidgetsAndLoadScenes()
	{
		World.Load(World.Track);
		NGUIButtonMethods2 menus = Scenes.raceMenus;
		// A zero-length tween shows the finish menu at once, so the check below can see
		// ShowGameOptionsWidget hide it.
		TweenAlpha.Begin(menus.raceFinishMenu, 0f, 1f, 0f);
		menus.ShowGameOptionsWidget();
		Engine.Run(0.3f);
		Assert.Equal(new[] { 1f, 0f }, new[] { World.Alpha(menus.gameOptions), World.Alpha(menus.raceFinishMenu) });
		menus.CloseGameOptions();
		Engine.Run(0.2f);
		Assert.Equal(0f, World.Alpha(menus.gameOptions));
		World.Keys(KeyCode.O);
		Engine.Run(0.3f);
		Assert.Equal(1f, World.Alpha(menus.gameOptions));
		World.Keys(KeyCode.O);
		Engine.Run(0.2f);
		Assert.Equal(0f, World.Alpha(menus.gameOptions));
		TweenAlpha.Begin(menus.raceFinishMenu, 0f, 1f, 0f);
		menus.CloseRaceFinishMenu();
		Engine.Run(0.2f);
		Assert.Equal(0f, World.Alpha(menus.raceFinishMenu));

		SceneManager.LoadScene(4);
		Engine.Step();
		// A restart from scene 4 must reload scene 4 and destroy the menus object of the earlier
		// track.
		Scenes.raceMenus.RestartLoadedLevel();
		Engine.Step();
		Assert.Equal(4, World.Scene);
		Assert.False(menus);
		Scenes.raceMenus.LoadLevelCarShowroom();
		Engine.Step();
		Assert.Equal("1_CarSelection", SceneManager.GetActiveScene().name);
		World.Load(World.Track);
		Scenes.raceMenus.LoadCarSelectMenu();
		Engine.Step();
		Assert.Equal(World.Menu, World.Scene);
	}

	[Fact]
	public void SiteLinksReachTheBrowserAndThePage()
	{
		World.Load(World.Menu);
		Scenes.menuButtons.GoToSeldeliaGames();
		Scenes.menuButtons.GoToDownloadGame();
		Scenes.menuButtons.Y8LogoClick();
		Scenes.menuButtons.GetComponent<NGUIMethodsLoader>().GoToSeldeliaGames();
		// URLs are recorded in call order. NGUIMethodsLoader's link opens the same site as the
		// menu's first link.
		Assert.Equal(new[] { "http://www.racing-studio.example/", "http://www.racing-studio.example/download/", "http://www.y8.com/", "http://www.racing-studio.example/" }, Engine.OpenedURLs);

		World.Load(World.Track);
		Scenes.raceMenus.GoToSeldeliaGames();
		// On the track the links are checked through BrowserPage.LastOpened, and they point at a
		// different site than the menu's links.
		Assert.Equal("http://www.racinggames.example/", BrowserPage.LastOpened);
		Scenes.raceMenus.GoToDownloadGame();
		Assert.Equal("http://www.racinggames.example/download/", BrowserPage.LastOpened);
	}

	[Fact]
	public void PlayersCarIsPaintedFromPrefsElseTheModelsDefault()
	{
		World.Load(World.Track, ("selectedCarPref", 0), ("redColorFordGT", 0.5f), ("greenColorFordGT", 0.25f));
		// No blue pref is seeded, so blue reads as 0. Car 9 has no saved paint, so the model's
		// default colour is used.
		Assert.Equal(new Color(0.5f, 0.25f, 0f), World.PlayerBody.material.color);

		World.Load(World.Track, ("selectedCarPref", 9));
		Assert.Equal(new Color(0f, .298f, .698f), World.PlayerBody.material.color);
	}
}
