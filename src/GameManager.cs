/*
 * Runs one race scene: it reads race mode and settings from PlayerPrefs, runs a start countdown,
 * and once the static raceStarted flag flips it ranks the player and up to eleven computer cars by
 * waypoint progress on a repeating timer. Start schedules ActivateCameras, which starts Countdown.
 * A 0.1 s poll in RaceHasStarted waits for raceStarted, then starts the ranking loop and, in timed
 * elimination mode, a repeating EliminateCar that removes whichever car the latest ranking put
 * last. The rank indices written by UpdatePosition are the state that EliminateCar and
 * StopUpdatePos read. Build index 1 is treated as the menu scene throughout.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{   
	public UILabel countdown;
	public UILabel messages;
	public UILabel elimMessages;
	public GameObject audioVolumeSliderGo;
	public GameObject slowTriggers;
	private bool HelpGUI_Enabled = false;
	private VehicleControl vehicleControl;
	
	/// <summary>
	/// Static, so the value survives LoadScene; OnEnable resets it to false so a reloaded race
	/// doesn't start already running.
	/// </summary>
	public static bool raceStarted = false;
	private int currLoadedLevel;
	/// <summary>
	/// Player's 1-based rank. It starts at 12 until the TimeAttack branch of Start or
	/// UpdatePosition sets it, and StopUpdatePos turns it into the place label.
	/// </summary>
	private int currentPos = 12;
	/// <summary>
	/// Seconds between timed eliminations as shown in the message. The repeat interval actually
	/// scheduled is this plus 10, i.e. 60 s with the default.
	/// </summary>
	private float timedElimTime = 50.0f;
	public static UISlider audioVolumeSlider = null;
	
	
	public GameObject camerasManager;
	
	/// <summary>
	/// Counts M presses toward the double-press menu shortcut. ClearMessageText2 clears it five
	/// seconds after a press.
	/// </summary>
	int key_M_pressed = 0;
	
	public UILabel positionCounter;
	public UILabel carClassLabel;
	public UILabel placeLabel;
	public JFinish finish;
	
	public GameObject playerCar;
	/// <summary>
	/// Start reads a WaypointProgressTracker from every compCar field, so all eleven must be
	/// assigned even when some cars are inactive.
	/// </summary>
	public GameObject compCar1;
	public GameObject compCar2;
	public GameObject compCar3;
	public GameObject compCar4;
	public GameObject compCar5;
	public GameObject compCar6;
	public GameObject compCar7;
	public GameObject compCar8;
	public GameObject compCar9;
	public GameObject compCar10;
	public GameObject compCar11;
	
	private WaypointProgressTracker waypointPT0;
	private WaypointProgressTracker waypointPT1;
	private WaypointProgressTracker waypointPT2;
	private WaypointProgressTracker waypointPT3;
	private WaypointProgressTracker waypointPT4;
	private WaypointProgressTracker waypointPT5;
	private WaypointProgressTracker waypointPT6;
	private WaypointProgressTracker waypointPT7;
	private WaypointProgressTracker waypointPT8;
	private WaypointProgressTracker waypointPT9;
	private WaypointProgressTracker waypointPT10;
	private WaypointProgressTracker waypointPT11;
	
	private float PlayerFloat;
	private float compCar1Float;
	private float compCar2Float;
	private float compCar3Float;
	private float compCar4Float;
	private float compCar5Float;
	private float compCar6Float;
	private float compCar7Float;
	private float compCar8Float;
	private float compCar9Float;
	private float compCar10Float;
	private float compCar11Float;
	
	/// <summary>
	/// Positions in the sorted list from the latest UpdatePosition. Index 0 is last place, and a
	/// car left out of the list gets -1 from IndexOf.
	/// </summary>
	private int PlayerIndex;
	private int compCar1Index;
	private int compCar2Index;
	private int compCar3Index;
	private int compCar4Index;
	private int compCar5Index;
	private int compCar6Index;
	private int compCar7Index;
	private int compCar8Index;
	private int compCar9Index;
	private int compCar10Index;
	private int compCar11Index;
	
	private ArrayList myArrayList;
	/// <summary>
	/// Active CompCar-tagged objects plus the player, refreshed by each CountCompCars call.
	/// </summary>
	private int nrOfCars;
	private GameObject[] compCars;
	
	private RaceCar myPlayer;
	private RaceCar mycompCar1;
	private RaceCar mycompCar2;
	private RaceCar mycompCar3;
	private RaceCar mycompCar4;
	private RaceCar mycompCar5;
	private RaceCar mycompCar6;
	private RaceCar mycompCar7;
	private RaceCar mycompCar8;
	private RaceCar mycompCar9;
	private RaceCar mycompCar10;
	private RaceCar mycompCar11;
	
	private int myArrayListCount;
	private bool race_finished;
	private string raceModePref;
	
	void OnEnable()
	{
		raceStarted = false;
		key_M_pressed = 0;
		
		// Kept in the static field that AudioVolumeUpdate reads.
		audioVolumeSlider = audioVolumeSliderGo.GetComponent<UISlider>();
		
		//Set saved setting from player prefs to slider
		audioVolumeSlider.value = PlayerPrefs.GetFloat("audioVolumePref", 0.6f);
	}
	// Use this for initialization
	void Start ()
	{	
	
		// TimeAttack is a solo run: position is fixed at 1/1 and RaceHasStarted is never
		// scheduled, so no ranking or eliminations happen.
		raceModePref = PlayerPrefs.GetString ("raceModePref", "Race");
		if(raceModePref == "TimeAttack")
		{
			currentPos = 1;
			positionCounter.text = "1/1";
		}
		else
		{
			// Example: 7 active CompCar objects give 8, shown as 8/8 until the first ranking.
			nrOfCars = CountCompCars() + 1;
			positionCounter.text = nrOfCars.ToString() + "/" + nrOfCars.ToString();
			// Polls every 0.1 s from 2 s onward because raceStarted only becomes true at the end
			// of Countdown, about 6 s after Start.
			InvokeRepeating("RaceHasStarted", 2.0f, 0.1f);
		}
		

		
		// Replaces any inspector value with the object tagged Player; its tracker becomes
		// waypointPT0.
		playerCar = GameObject.FindWithTag("Player");
		
		waypointPT0 = playerCar.GetComponent<WaypointProgressTracker>();
		waypointPT1 = compCar1.GetComponent<WaypointProgressTracker>();
		waypointPT2 = compCar2.GetComponent<WaypointProgressTracker>();
		waypointPT3 = compCar3.GetComponent<WaypointProgressTracker>();
		waypointPT4 = compCar4.GetComponent<WaypointProgressTracker>();
		waypointPT5 = compCar5.GetComponent<WaypointProgressTracker>();
		waypointPT6 = compCar6.GetComponent<WaypointProgressTracker>();
		waypointPT7 = compCar7.GetComponent<WaypointProgressTracker>();
		waypointPT8 = compCar8.GetComponent<WaypointProgressTracker>();
		waypointPT9 = compCar9.GetComponent<WaypointProgressTracker>();
		waypointPT10 = compCar10.GetComponent<WaypointProgressTracker>();
		waypointPT11 = compCar11.GetComponent<WaypointProgressTracker>();
		
		// Get current level number for level-menu speeds adjustments
		currLoadedLevel = SceneManager.GetActiveScene().buildIndex;
		
		// carClass label show intro and menu class values
		carClassLabel.text = PlayerPrefs.GetString ("carsClassPrefs", "D");
		
		// Outside the menu scene the slow triggers start off, and Countdown turns them back on 10
		// s after GO.
		if(currLoadedLevel != 1)
		{
			slowTriggers.SetActive(false);	
		}
		
		// In the menu scene ActivateCameras does nothing, so no countdown runs there and
		// raceStarted stays false.
		Invoke("ActivateCameras", 1.0f); 

	}
	
	/// <summary>
	/// AudioListener.volume is the global 0–1 volume. Saving it here lets OnEnable restore the
	/// slider on the next load.
	/// </summary>
	public void AudioVolumeUpdate()
	{
		AudioListener.volume = audioVolumeSlider.value;	
		
		PlayerPrefs.SetFloat("audioVolumePref", audioVolumeSlider.value);
	}
	
	public void MphPrefsUpdate()
	{
		// Reads UIPopupList.current, so it only works when invoked as a popup's change callback.
		// Any value other than MPH sets mphSpeed false; AutomaticPrefsUpdate follows the same
		// pattern.
		if(UIPopupList.current.value == "MPH")
			{
				VehicleControl.mphSpeed = true;
			}
			else
			{
				VehicleControl.mphSpeed = false;
			}
	}
	
	public void AutomaticPrefsUpdate()
	{
		if(UIPopupList.current.value == "Automatic")
			{
				VehicleControl.CarSetting.automatic = true;
			}
			else
			{
				VehicleControl.CarSetting.automatic = false;
			}
	}
	
	/// <summary>
	/// Timeline from its start: 3 at 2 s, 2 at 3 s, 1 at 4 s, GO at 5 s, cleared at 7 s.
	/// raceStarted flips at GO, which is what RaceHasStarted waits for.
	/// </summary>
	private IEnumerator Countdown() 
	{
		yield return new WaitForSeconds(2);
		countdown.text = "3";
		yield return new WaitForSeconds(1);
		countdown.text = "2";
		yield return new WaitForSeconds(1);
		countdown.text = "1";
		yield return new WaitForSeconds(1);
		countdown.text = "GO !";
		
		raceStarted = true;
		
		if(currLoadedLevel != 1){
		StartCoroutine(EnableSlowTriggers());
		}
		// Looks the player up again by tag. The null check lets a player object without
		// VehicleControl skip the sound.
		vehicleControl = GameObject.FindWithTag("Player").GetComponent("VehicleControl") as VehicleControl;
		if(vehicleControl != null)
		{
		 	vehicleControl.PlaySkidSound();
		}
		yield return new WaitForSeconds(2);
		countdown.text = string.Empty;
	}
	
	/// <summary>
	/// Paired with the deactivation in Start, this holds the slow triggers off until 10 s into the
	/// race.
	/// </summary>
	private IEnumerator EnableSlowTriggers() 
	{
		yield return new WaitForSeconds(10);
		slowTriggers.SetActive(true);
	}
	
	public void ActivateCameras()
	{
		if(currLoadedLevel != 1)
		{
			camerasManager.SetActive(true);
			StartCoroutine(Countdown()); 
		}
	}
	
	void RaceHasStarted()
	{
		// Runs once. After starting the ranking loop (first call 5 s later, then every 0.3 s), it
		// cancels its own polling so nothing is scheduled twice.
		if(raceStarted)
		{
			TimedElimOptions();
			InvokeRepeating("UpdatePosition", 5.0f, 0.3f);
			CancelInvoke("RaceHasStarted");
		}	
	}
	
	void TimedElimOptions()
	{
		//Check if player choose timed eliminations
		if(PlayerPrefs.GetString ("raceModePref", "Race") == "Elimination" && PlayerPrefs.GetString ("elimModePref", "EveryLapElim") == "TimedElim")
		{
			// First elimination at 90 s, then every timedElimTime + 10 s, i.e. 60 s with the
			// default 50.
			InvokeRepeating("EliminateCar", 90.0f, timedElimTime + 10.0f);
			elimMessages.text = "First elimination in 90 seconds !";
			StartCoroutine(ClearMessageTextFirst()); 
		}
	}
	
	public int CountCompCars()
	{
		// FindGameObjectsWithTag returns only active objects, so deactivating an eliminated car
		// lowers this count.
		compCars = GameObject.FindGameObjectsWithTag("CompCar");
		return compCars.Length;
	}
	
	
	public void UpdatePosition()
	{
		PlayerFloat = waypointPT0.progressDistance;
		compCar1Float = waypointPT1.progressDistance;
		compCar2Float = waypointPT2.progressDistance;
		compCar3Float = waypointPT3.progressDistance;
		compCar4Float = waypointPT4.progressDistance;
		compCar5Float = waypointPT5.progressDistance;
		compCar6Float = waypointPT6.progressDistance;
		compCar7Float = waypointPT7.progressDistance;
		compCar8Float = waypointPT8.progressDistance;
		compCar9Float = waypointPT9.progressDistance;
		compCar10Float = waypointPT10.progressDistance;
		compCar11Float = waypointPT11.progressDistance;
		
		// Rebuilt on each tick so that cars deactivated since the previous tick drop out of the
		// ranking.
		myArrayList = new ArrayList();
		
		myPlayer = new RaceCar(PlayerFloat, "Player");
		
		mycompCar1 = new RaceCar(compCar1Float, "compCar1");
		mycompCar2 = new RaceCar(compCar2Float, "compCar2");
		mycompCar3 = new RaceCar(compCar3Float, "compCar3");
		mycompCar4 = new RaceCar(compCar4Float, "compCar4");
		mycompCar5= new RaceCar(compCar5Float, "compCar5");
		mycompCar6 = new RaceCar(compCar6Float, "compCar6");
		mycompCar7 = new RaceCar(compCar7Float, "compCar7");
		mycompCar8 = new RaceCar(compCar8Float, "compCar8");
		mycompCar9 = new RaceCar(compCar9Float, "compCar9");
		mycompCar10 = new RaceCar(compCar10Float, "compCar10");
		mycompCar11 = new RaceCar(compCar11Float, "compCar11");
		
		// The player is always ranked. A comp car joins only while active, so an eliminated car's
		// index becomes -1.
		myArrayList.Add(myPlayer);
		
		if(compCar1.activeInHierarchy)
		{
			myArrayList.Add(mycompCar1);
		}
		
		if(compCar2.activeInHierarchy)
		{
			myArrayList.Add(mycompCar2);
		}
		
		if(compCar3.activeInHierarchy)
		{
			myArrayList.Add(mycompCar3);
		}
		
		if(compCar4.activeInHierarchy)
		{
			myArrayList.Add(mycompCar4);
		}
		
		if(compCar5.activeInHierarchy)
		{
			myArrayList.Add(mycompCar5);
		}
		
		if(compCar6.activeInHierarchy)
		{
			myArrayList.Add(mycompCar6);
		}
		
		if(compCar7.activeInHierarchy)
		{
			myArrayList.Add(mycompCar7);
		}
		
		if(compCar8.activeInHierarchy)
		{
			myArrayList.Add(mycompCar8);
		}
		
		if(compCar9.activeInHierarchy)
		{
			myArrayList.Add(mycompCar9);
		}
		
		if(compCar10.activeInHierarchy)
		{
			myArrayList.Add(mycompCar10);
		}
		
		if(compCar11.activeInHierarchy)
		{
			myArrayList.Add(mycompCar11);
		}
		
		// Ordering comes from RaceCar's comparison. The code below treats the end of the list as
		// the leader and index 0 as last place.
		myArrayList.Sort();
				
		myArrayListCount = myArrayList.Count;
		
		PlayerIndex = myArrayList.IndexOf(myPlayer);
		compCar1Index = myArrayList.IndexOf(mycompCar1);
		compCar2Index = myArrayList.IndexOf(mycompCar2);
		compCar3Index = myArrayList.IndexOf(mycompCar3);
		compCar4Index = myArrayList.IndexOf(mycompCar4);
		compCar5Index = myArrayList.IndexOf(mycompCar5);
		compCar6Index = myArrayList.IndexOf(mycompCar6);
		compCar7Index = myArrayList.IndexOf(mycompCar7);
		compCar8Index = myArrayList.IndexOf(mycompCar8);
		compCar9Index = myArrayList.IndexOf(mycompCar9);
		compCar10Index = myArrayList.IndexOf(mycompCar10);
		compCar11Index = myArrayList.IndexOf(mycompCar11);
		
		
		
		
		// Position is Count minus the player's index. Example: 8 cars with the player at index 5
		// gives 8 - 5 = 3, shown as 3/8.
		if(PlayerIndex == (myArrayListCount - 1))
		{
			currentPos = 1;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 2))
		{
			currentPos = 2;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 3))
		{
			currentPos = 3;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 4))
		{
			currentPos = 4;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 5))
		{
			currentPos = 5;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 6))
		{
			currentPos = 6;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 7))
		{
			currentPos = 7;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 8))
		{
			currentPos = 8;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 9))
		{
			currentPos = 9;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 10))
		{
			currentPos = 10;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 11))
		{
			currentPos = 11;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if(PlayerIndex == (myArrayListCount - 12))
		{
			currentPos = 12;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
	}
	
	
	/// <summary>
	/// Acts on the ranking from the most recent UpdatePosition rather than a fresh one, and removes
	/// at most one car per call because the branches form an else-if chain.
	/// </summary>
	public void EliminateCar()
	{
		//Count number of compCars and add the player = nrOfCars
		nrOfCars = CountCompCars() + 1;
		
		// When the player is last while others remain, the race ends for them. Cancelling stops
		// further timed eliminations.
		if(PlayerIndex == 0 && nrOfCars > 1)
		{
			elimMessages.text = "You were eliminated!";
			finish.ApplyFinishTasks();
			race_finished = true;
			CancelInvoke("EliminateCar");
		}
		else if(compCar1.activeInHierarchy && compCar1Index == 0)
		{
			compCar1.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar2.activeInHierarchy && compCar2Index == 0)
		{
			compCar2.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar3.activeInHierarchy && compCar3Index == 0)
		{
			compCar3.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar4.activeInHierarchy && compCar4Index == 0)
		{
			compCar4.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar5.activeInHierarchy && compCar5Index == 0)
		{
			compCar5.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar6.activeInHierarchy && compCar6Index == 0)
		{
			compCar6.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar7.activeInHierarchy && compCar7Index == 0)
		{
			compCar7.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar8.activeInHierarchy && compCar8Index == 0)
		{
			compCar8.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar9.activeInHierarchy && compCar9Index == 0)
		{
			compCar9.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar10.activeInHierarchy && compCar10Index == 0)
		{
			compCar10.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if(compCar11.activeInHierarchy && compCar11Index == 0)
		{
			compCar11.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}		
		
		
		//Count number of compCars and add the player = nrOfCars
		nrOfCars = CountCompCars() + 1;
		
		//If there is only one car left and game has not finished -> Finish => Game Over
		if(nrOfCars == 1 && PlayerPrefs.GetString ("elimModePref", "EveryLapElim") == "TimedElim" && race_finished != true)
		{
			finish.ApplyFinishTasks();
			race_finished = true;
			CancelInvoke("EliminateCar");
		}
		// Started on every call, including the player's elimination. The next-elimination notice
		// inside it is suppressed once race_finished is set.
		StartCoroutine(ClearMessageText()); 
	}
	
	/// <summary>
	/// Timeline after an elimination: the message is cleared at 10 s, the next-elimination notice
	/// appears at 11 s while more than one car remains, and it is cleared at 16 s.
	/// </summary>
	private IEnumerator ClearMessageText() 
	{
		yield return new WaitForSeconds(10);
		elimMessages.text = string.Empty;
		yield return new WaitForSeconds(1);
		
		nrOfCars = CountCompCars() + 1;
		if(nrOfCars > 1)
		{
			if(PlayerPrefs.GetString ("elimModePref", "EveryLapElim") == "TimedElim" && race_finished != true)
			{
				elimMessages.text = "Next elimination in " + timedElimTime.ToString() + " seconds";
			}
		}
		
		yield return new WaitForSeconds(5);
		elimMessages.text = string.Empty;	
	}
	private IEnumerator ClearMessageTextFirst() 
	{
		yield return new WaitForSeconds(10);
		elimMessages.text = string.Empty;
	}

	
	/// <summary>
	/// Freezes the shown place. It maps currentPos 1–12 to an ordinal label and leaves the label
	/// unchanged for any other value, then stops the ranking loop so currentPos no longer changes.
	/// </summary>
	public void StopUpdatePos()
	{
		if(currentPos == 1)
		{
			placeLabel.text = "1 st";
		}
		else if(currentPos == 2)
		{
			placeLabel.text = "2 nd";
		}
		else if(currentPos == 3)
		{
			placeLabel.text = "3 rd";
		}
		else if(currentPos == 4)
		{
			placeLabel.text = "4 th";
		}
		else if(currentPos == 5)
		{
			placeLabel.text = "5 th";
		}
		else if(currentPos == 6)
		{
			placeLabel.text = "6 th";
		}
		else if(currentPos == 7)
		{
			placeLabel.text = "7 th";
		}
		else if(currentPos == 8)
		{
			placeLabel.text = "8 th";
		}
		else if(currentPos == 9)
		{
			placeLabel.text = "9 th";
		}
		else if(currentPos == 10)
		{
			placeLabel.text = "10 th";
		}
		else if(currentPos == 11)
		{
			placeLabel.text = "11 th";
		}
		else if(currentPos == 12)
		{
			placeLabel.text = "12 th";
		}
		
		CancelInvoke("UpdatePosition");	
	}
	
	
	
	void Update()
    {	
		// Restart
		if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyUp(KeyCode.X))
		{		
			RestartLevel();
		}

		// M
		if (Input.GetKeyUp(KeyCode.M))
		{	
			//Double press M go to menu level
			key_M_pressed += 1;
	
			// The prompt appears only during a race outside the menu scene, because that is the
			// only case that needs a second press.
			if(raceStarted && currLoadedLevel != 1)
			{
				messages.text = "Press M again to go to Menu Level";		
			}
			
			// Each press queues a 5 s reset, so the second press must come within 5 s of the
			// first.
			if(currLoadedLevel != 1)
			{
				StartCoroutine(ClearMessageText2()); 
			}				
		
			// Before the race starts, or in the menu scene where raceStarted stays false, a single
			// press loads scene 1. During a race it takes two.
			if( key_M_pressed > 0 && raceStarted == false)
			{
				key_M_pressed = 0;
				SceneManager.LoadScene(1);
				
			}
			else if( key_M_pressed > 1 && raceStarted == true)
			{
				key_M_pressed = 0;
				SceneManager.LoadScene(1);
			}
		}
		
        // Delete PlayerPrefs
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.F12))
        {
            // Wipes every saved key, so settings such as audioVolumePref and raceModePref fall
            // back to their defaults on the next read.
            PlayerPrefs.DeleteAll();
        }
    }
	
    public void RestartLevel()
    {
        // Reloads by the build index captured in Start, so a fresh GameManager runs OnEnable and
        // Start again.
        SceneManager.LoadScene(currLoadedLevel);
    }
	
	/// <summary>
	/// Clears the menu prompt and the press count five seconds after an M press.
	/// </summary>
	private IEnumerator ClearMessageText2() 
	{
		yield return new WaitForSeconds(5);
		messages.text = string.Empty;
		key_M_pressed = 0;
	}
	
}
