/*
 * Drives the race scene through the World and Engine helpers and checks opponent selection, the
 * countdown, lap timing, finish detection and both elimination modes against UI labels, component
 * states and static flags. Most tests call World.Load, which resets the engine, stores the given
 * prefs, loads the scene and runs two frames. They then advance simulated time with
 * World.PlayUntil, or with Engine.Run and Step, before asserting. GameManager.raceStarted and
 * PlayerPrefs are shared static state, so each test depends on that reset and on the assembly-wide
 * disabled parallelization declared in World.cs.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// PlayerPrefs keys for World.Load. Every value passed with them here is a string, so
	/// World.Load stores them with SetString.
	/// </summary>
	const string Mode = "raceModePref", Elim = "elimModePref", Opponents = "opponentsPrefs";

	/// <summary>
	/// Treats the finish menu widget reaching an alpha of exactly 1 as the end of the race.
	/// </summary>
	static bool Finished
	{
		get { return World.Alpha(Scenes.finish.raceFinishMenu) == 1f; }
	}

	/// <summary>
	/// Counts active rivals in compCars from index first to last inclusive. For example,
	/// ActiveIn(3, 5) skips three cars and takes three, covering indices 3, 4 and 5.
	/// </summary>
	static int ActiveIn(int first, int last)
	{
		return Scenes.compCars.Skip(first).Take(last - first + 1).Count(c => c.activeSelf);
	}

	/// <summary>
	/// The pref "5" is expected to give 3 rivals, so not every pref value equals its rival count.
	/// The position counter counts the player as well: 3 rivals show "4/4".
	/// </summary>
	[Theory]
	[InlineData("1", 1)]
	[InlineData("3", 3)]
	[InlineData("7", 7)]
	[InlineData("11", 11)]
	[InlineData("5", 3)]
	public void RivalsComeFromTheirPools(string opponents, int count)
	{
		World.Load(World.Track, (Opponents, opponents));

		Assert.Equal(count, World.ActiveRivals);
		Assert.Equal((count + 1) + "/" + (count + 1), Scenes.gameManager.positionCounter.text);
		// For 3 and 7 rivals, the test also checks how active cars spread over the index groups
		// 0-2, 3-5, 6-8 and 9-10. With 7 rivals that spread is 3, 1, 1, 2.
		if (count == 3)
		{
			Assert.Equal(new[] { 1, 1, 1 }, new[] { ActiveIn(0, 2), ActiveIn(3, 5), ActiveIn(6, 8) });
		}
		if (count == 7)
		{
			Assert.Equal(new[] { 3, 1, 1, 2 }, new[] { ActiveIn(0, 2), ActiveIn(3, 5), ActiveIn(6, 8), ActiveIn(9, 10) });
		}
	}

	/// <summary>
	/// TimeAttack wins over the opponents pref. Even with "11", no rival is active and the counter
	/// shows only the player.
	/// </summary>
	[Fact]
	public void TimeAttackHasNoRivals()
	{
		World.Load(World.Track, (Mode, "TimeAttack"), (Opponents, "11"));

		Assert.Equal(0, World.ActiveRivals);
		Assert.Equal("1/1", Scenes.gameManager.positionCounter.text);
	}

	/// <summary>
	/// Expected timeline after load: cameras manager on by 1.1 s, "3" at 3.1 s, "1" at 5.1 s with
	/// the race not yet started, "GO !", raceStarted and player audio at 6.1 s, an empty label by
	/// 8.1 s, and slow triggers switched on between 15.9 s and 16.1 s.
	/// </summary>
	[Fact]
	public void CountdownStartsTheRace()
	{
		World.Load(World.Track);
		GameManager manager = Scenes.gameManager;
		Assert.False(manager.camerasManager.activeSelf);

		World.PlayUntil(1.1f);
		Assert.True(manager.camerasManager.activeSelf);
		Assert.False(manager.slowTriggers.activeSelf);
		World.PlayUntil(3.1f);
		Assert.Equal("3", manager.countdown.text);
		World.PlayUntil(5.1f);
		Assert.Equal("1", manager.countdown.text);
		Assert.False(GameManager.raceStarted);
		World.PlayUntil(6.1f);
		Assert.Equal("GO !", manager.countdown.text);
		Assert.True(GameManager.raceStarted);
		Assert.True(World.Player.GetComponent<AudioSource>().isPlaying);
		World.PlayUntil(8.1f);
		Assert.Equal("", manager.countdown.text);
		World.PlayUntil(15.9f);
		Assert.False(manager.slowTriggers.activeSelf);
		World.PlayUntil(16.1f);
		Assert.True(manager.slowTriggers.activeSelf);
	}

	/// <summary>
	/// Until GO (about 6 s) the rival is held by drag 50 with its AI off. After GO its drag is 0,
	/// the AI is on and EnableCarAIControl has turned itself off.
	/// </summary>
	[Fact]
	public void RivalsAreHeldUntilGo()
	{
		World.Load(World.Track, (Opponents, "1"));
		GameObject rival = Scenes.compCars.First(c => c.activeSelf);

		World.PlayUntil(5.9f);
		Assert.Equal(50f, rival.GetComponent<Rigidbody>().drag);
		Assert.False(rival.GetComponent<CarAIControl>().enabled);

		World.PlayUntil(6.5f);
		Assert.Equal(0f, rival.GetComponent<Rigidbody>().drag);
		Assert.True(rival.GetComponent<CarAIControl>().enabled);
		Assert.False(rival.GetComponent<EnableCarAIControl>().enabled);
	}

	/// <summary>
	/// Builds a bare GameManager next to EnableGameManagerScript instead of loading the track. A
	/// slider object is assigned because the manager is given one through audioVolumeSliderGo.
	/// raceStarted is static, so it is set explicitly in both phases.
	/// </summary>
	[Fact]
	public void GameManagerIsEnabledOnceTheRaceStarts()
	{
		Engine.Reset();
		GameObject go = Scenes.Make("GameManager", null, typeof(GameManager), typeof(EnableGameManagerScript));
		var manager = go.GetComponent<GameManager>();
		manager.enabled = false;
		manager.audioVolumeSliderGo = Scenes.Make("Slider", null, typeof(UISlider));
		GameManager.raceStarted = false;
		Engine.Run(0.5f);
		Assert.False(manager.enabled);

		GameManager.raceStarted = true;
		// Steps one frame at a time until the enabler acts, bounded by 1 s of game time so a
		// failure ends the loop.
		while (!manager.enabled && Time.time < 1f)
		{
			Engine.Step();
		}
		Assert.True(manager.enabled);
		Assert.False(go.GetComponent<EnableGameManagerScript>().enabled);
	}

	[Fact]
	public void PositionRanksThePlayerAmongActiveRivals()
	{
		// Eleven rivals plus the player make the total of 12.
		World.Load(World.Track, (Opponents, "11"));

		World.PlayUntil(15f);

		// Speeds are 19 to 29 and the player's 24: five rivals are ahead.
		Assert.Equal("6/12", Scenes.gameManager.positionCounter.text);
	}

	[Fact]
	public void LapsAreTimedAndTheLastOneOpensTheFinishMenu()
	{
		World.Load(World.Track, (Opponents, "1"));
		// Slowing the one rival to 10 keeps the player in the lead. The default lap count gives
		// "1/2", and the best lap display stays hidden until the end.
		World.RivalSpeeds(10f);
		JFinish finish = Scenes.finish;
		Assert.Equal("1/2", finish.lapNumberCounter.text);
		Assert.Equal(0f, finish.bestLapTimeContainer.alpha);

		// By 34 s the first lap is done, and its time becomes the best lap, starting with 0:26.
		World.PlayUntil(34f);
		Assert.Equal("2/2", finish.lapNumberCounter.text);
		Assert.StartsWith("0:26.", finish.bestLapTimeLabel.text);
		Assert.False(Finished);

		// By 60 s the second lap ends the race: 1st place, best lap shown, logo buttons moved,
		// rear mirror off.
		World.PlayUntil(60f);
		Assert.True(Finished);
		Assert.Equal("1 st", Scenes.gameManager.placeLabel.text);
		Assert.Equal(1f, finish.bestLapTimeContainer.alpha);
		Assert.Equal(new Vector3(-57f, 30f, 0f), finish.MGLogoButton.transform.localPosition);
		Assert.Equal(new Vector3(-57f, -30f, 0f), finish.Y8LogoButton.transform.localPosition);
		Assert.False(RearViewMirrorCam.MyCamera.enabled);
		Assert.False(RearViewMirrorManager.renderMirrorTex);
		// The total time must stop at the finish, showing the same text 2 s later.
		string total = finish.totalTimeCounter.text;
		World.PlayUntil(62f);
		Assert.Equal(total, finish.totalTimeCounter.text);

		// The player drives on past the finish: no further lap counts.
		World.PlayUntil(90f);
		Assert.Equal(3, finish.round);
	}

	[Fact]
	public void EveryLapEliminatesTheLastCar()
	{
		// Rivals get speeds 10, 11 and 12 in order, so the first active rival is the slowest. This
		// mode shows three laps here, "1/3".
		World.Load(World.Track, (Mode, "Elimination"), (Elim, "EveryLapElim"), (Opponents, "3"));
		World.RivalSpeeds(10f, 11f, 12f);
		GameObject slowest = Scenes.compCars.First(c => c.activeSelf);
		Assert.Equal("1/3", Scenes.finish.lapNumberCounter.text);

		// At the end of lap 1 (by 34 s) the slowest rival is removed and named in the message. By
		// 86 s all rivals are gone and the player finishes first.
		World.PlayUntil(34f);
		Assert.Equal(2, World.ActiveRivals);
		Assert.False(slowest.activeSelf);
		Assert.Equal("Comp Car was eliminated!", Scenes.gameManager.elimMessages.text);

		World.PlayUntil(86f);
		Assert.Equal(0, World.ActiveRivals);
		Assert.True(Finished);
		Assert.Equal("1 st", Scenes.gameManager.placeLabel.text);
	}

	[Fact]
	public void PlayerInLastPlaceIsEliminated()
	{
		World.Load(World.Track, (Mode, "Elimination"), (Elim, "EveryLapElim"), (Opponents, "1"));
		// A rival at 40 laps faster than the player, so the player is last at the first lap line.
		// That ends the race in 2nd, with the rival still active.
		World.RivalSpeeds(40f);

		World.PlayUntil(34f);

		Assert.Equal("You were eliminated!", Scenes.gameManager.elimMessages.text);
		Assert.Equal(1, World.ActiveRivals);
		Assert.True(Finished);
		Assert.Equal("2 nd", Scenes.gameManager.placeLabel.text);
	}

	[Fact]
	public void TimedEliminationRemovesACarAt90sThenEvery60s()
	{
		World.Load(World.Track, (Mode, "Elimination"), (Elim, "TimedElim"), (Opponents, "3"));
		World.RivalSpeeds(10f, 11f, 12f);
		UILabel messages = Scenes.gameManager.elimMessages;
		// Timed mode shows no lap total ("1/-"). The first removal falls between 95.9 s and 96.5
		// s, about 90 s after GO. The next falls between 155.9 s and 156.5 s, 60 s later, with a
		// countdown message in between.
		Assert.Equal("1/-", Scenes.finish.lapNumberCounter.text);

		World.PlayUntil(7f);
		Assert.Equal("First elimination in 90 seconds !", messages.text);
		World.PlayUntil(95.9f);
		Assert.Equal(3, World.ActiveRivals);
		World.PlayUntil(96.5f);
		Assert.Equal(2, World.ActiveRivals);
		Assert.Equal("Comp Car was eliminated!", messages.text);
		World.PlayUntil(107.5f);
		Assert.Equal("Next elimination in 50 seconds", messages.text);
		World.PlayUntil(155.9f);
		Assert.Equal(2, World.ActiveRivals);
		World.PlayUntil(156.5f);
		Assert.Equal(1, World.ActiveRivals);
		Assert.False(Finished);
	}

	[Fact]
	public void TimedEliminationEndsWithTheLastCarLeft()
	{
		World.Load(World.Track, (Mode, "Elimination"), (Elim, "TimedElim"), (Opponents, "1"));
		World.RivalSpeeds(10f);

		// With one rival, the first timed removal leaves only the player, which ends the race in
		// 1st.
		World.PlayUntil(96.5f);

		Assert.Equal(0, World.ActiveRivals);
		Assert.True(Finished);
		Assert.Equal("1 st", Scenes.gameManager.placeLabel.text);
	}

	[Fact]
	public void FinishCountsOnlyThePlayerAndItsFirstCrossingStartsTheClock()
	{
		World.Load(World.Track, (Opponents, "1"));
		Engine.Run(6.5f);
		var finish = Scenes.finish.GetComponent<Collider>();
		var car = World.Player.GetComponent<Collider>();

		// A rival crossing the finish must not start the clock, so the total stays at 0:00.00.
		Engine.Enter(finish, Scenes.compCars.First(c => c.activeSelf).GetComponent<Collider>());
		Engine.Run(1f);
		Assert.Equal("0:00.00", Scenes.finish.totalTimeCounter.text);

		// The player's first crossing starts the clock but is not a lap: the counter stays "1/2"
		// and 1 s later the total reads 0:01.00.
		Engine.Enter(finish, car);
		Engine.Run(1f);
		Assert.Equal("1/2", Scenes.finish.lapNumberCounter.text);
		Assert.Equal("0:01.00", Scenes.finish.totalTimeCounter.text);
		Assert.Equal(0f, Scenes.finish.bestLapTimeContainer.alpha);

		// Hundredths that round up to a whole second carry into the seconds.
		Engine.Step(0.996f);
		// 1 s plus 0.996 s is 1.996 s, whose hundredths round up, so the display must read 0:02.00
		// and not 1 second with 100 hundredths.
		Assert.Equal("0:02.00", Scenes.finish.totalTimeCounter.text);
	}

	[Fact]
	public void PortsPassedOutOfOrderDoNotCount()
	{
		World.Load(World.Track);
		Engine.Run(6.5f);
		var finish = Scenes.finish.GetComponent<Collider>();
		var car = World.Player.GetComponent<Collider>();
		JPort[] ports = Scenes.finish.ports;
		Engine.Enter(finish, car);

		// Hit in the order 1, 0, 2, only port 0 stays passed and the finish crossing adds no lap.
		// Ports count only in index order.
		Engine.Enter(ports[1].GetComponent<Collider>(), car);
		Engine.Enter(ports[0].GetComponent<Collider>(), car);
		Engine.Enter(ports[2].GetComponent<Collider>(), car);
		Engine.Enter(finish, car);
		Assert.Equal(new[] { true, false, false }, ports.Select(p => p.passed));
		Assert.Equal("1/2", Scenes.finish.lapNumberCounter.text);

		// Ports 1 and 2 now follow port 0 in order, so this crossing completes the lap.
		Engine.Enter(ports[1].GetComponent<Collider>(), car);
		Engine.Enter(ports[2].GetComponent<Collider>(), car);
		Engine.Enter(finish, car);
		Assert.Equal("2/2", Scenes.finish.lapNumberCounter.text);
	}

	[Theory]
	[InlineData("4", "1/4")]
	[InlineData("8", "1/8")]
	[InlineData("10", "1/10")]
	public void LapCountComesFromLapsPrefs(string laps, string label)
	{
		// The lapsPrefs string sets the lap total shown after "1/".
		World.Load(World.Track, ("lapsPrefs", laps));

		Assert.Equal(label, Scenes.finish.lapNumberCounter.text);
	}
}
