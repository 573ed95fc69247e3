// The start: does the Unity player's part. It loads the menu, presses the buttons of the chosen mode
// (Race, TimeAttack, EveryLapElim or TimedElim) and track 2, then plays the race and prints each HUD
// label when its text changes, until the finish menu shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		string mode = args.Length > 0 ? args[0] : "Race";
		Scenes.Register();
		SceneManager.LoadScene(1);
		Engine.Step();

		// The menu's popups save these.
		PlayerPrefs.SetString("lapsPrefs", "2");
		PlayerPrefs.SetString("opponentsPrefs", "3");
		PlayerPrefs.SetString("carsClassPrefs", "D");
		PlayerPrefs.SetInt("selectedCarPref", 0);

		NGUIButtonMethods menu = Scenes.menuButtons;
		switch (mode)
		{
			case "Race":
				menu.RaceMode();
				menu.RaceMode2();
				break;
			case "TimeAttack":
				menu.TimeAttackMode();
				break;
			case "EveryLapElim":
				menu.EliminationMode();
				menu.EveryLapElimination();
				break;
			case "TimedElim":
				menu.EliminationMode();
				menu.TimedElimination();
				break;
			default:
				Console.Error.WriteLine("Unknown mode " + mode + ": use Race, TimeAttack, EveryLapElim or TimedElim");
				return 2;
		}
		menu.Load_Level2();
		Engine.Step();
		Console.WriteLine("Mode " + mode + " on " + SceneManager.GetActiveScene().name);

		UIWidget finishMenu = Scenes.finish.raceFinishMenu.GetComponent<UIWidget>();
		string[] shown = new string[Scenes.hud.Length];
		while (finishMenu.alpha < 1f)
		{
			if (Time.time > 600f)
			{
				Console.Error.WriteLine("The finish menu did not show within 600 s");
				return 1;
			}
			Scenes.Frame();
			for (int i = 0; i < shown.Length; i++)
			{
				UILabel label = Scenes.hud[i];
				// The total time changes each frame: it is printed each ten seconds.
				string text = label == Scenes.finish.totalTimeCounter ? label.text.Substring(0, label.text.Length - 4) : label.text;
				if (text != shown[i])
				{
					shown[i] = text;
					Console.WriteLine(string.Format("{0,7:F2} s  {1}: {2}", Time.time, label.name, label.text));
				}
			}
		}
		Console.WriteLine("Finish menu shown at " + Time.time.ToString("F2") + " s");
		Console.WriteLine("Place: " + Scenes.gameManager.placeLabel.text);
		Console.WriteLine("Best lap: " + Scenes.finish.bestLapTimeLabel.text);
		Console.WriteLine("Total time: " + Scenes.finish.totalTimeCounter.text);
		return 0;
	}
}
