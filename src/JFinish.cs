/*
 * Tracks the player's progress around a checkpoint course and drives the lap and timing display.
 * Each JPort trigger reports to PassPort, which advances targetPort only when ports are hit in
 * array order. The finish line's own trigger starts the race on first contact. Once targetPort has
 * run past the last port, the next crossing closes a lap, updates the lap and best-lap times and
 * clears the ports. The lap limit comes from player prefs and race mode; when round exceeds it,
 * ApplyFinishTasks freezes the clock, shows the finish menu and switches the rear-view mirror off.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class JFinish : MonoBehaviour {

    public GameManager gameManager;
    public GameObject raceFinishMenu;

    public GameObject MGLogoButton;
    TweenPosition mgLogoTweenPositionScript;

    public GameObject Y8LogoButton;
    TweenPosition Y8LogoTweenPositionScript;

    /// <summary>
    /// One-based number of the lap in progress, so it is always one more than the laps completed;
    /// the race ends when it exceeds nr_Of_Laps.
    /// </summary>
    [HideInInspector] public int round = 1;

    private float lapTime = -1.0f;
    /// <summary>
    /// Starts high so that any first lap under 1000 seconds replaces it.
    /// </summary>
    private float bestLap = 1000.0f;

    public UILabel lapNumberCounter;
    public UILabel totalTimeCounter;
    public UIWidget bestLapTimeContainer;
    public UILabel bestLapTimeLabel;

    /// <summary>
    /// Only crossings by this body count, here and in JPort; DoesPlayerExists fills it in once the
    /// player car exists.
    /// </summary>
    public Rigidbody who;   // The Rigidbody who triggered us with OnTriggerEnter.

    /// <summary>
    /// Index of the next port that must be hit; it equals ports.Length once every port has been
    /// passed in order.
    /// </summary>
    public int targetPort = 0;     // Where we are now
    [HideInInspector] public float distToTarget;

    public JPort[] ports;           // All the ports, in the order they are to be passed.
    /// <summary>
    /// Static copy of the port count set in Start, readable without a JFinish reference.
    /// </summary>
    public static int portsLength;

    bool raceStarted = false;
    bool raceFinished = false;
    float totalTime = 0f;
    int bestLapTimeInt;

    float averageLapTime;
    int totalPoints;
    float totalPointsFloat;

    private float startTime = 0f;
    private float passTime = 0f;

    private int nr_Of_Laps;
    private string elimModePref;
    private string raceModePref;
    private GameObject[] compCars;
    [HideInInspector] public int currentLevel;
    private int nrOfCars;

    /// <summary>
    /// Resets the clock, best lap and finished flag; raceStarted, round and targetPort keep their
    /// values.
    /// </summary>
    private void OnDisable()
    {
        startTime = 0f;
        totalTime = 0f;
        bestLap = 1000.0f;
        raceFinished = false;
    }

    void Start ()
    {
        // Gives each port a back-reference and its array index, which is the order PassPort
        // enforces.
        for (int i = 0; i < ports.Length; i++)
        {
            JPort port = ports[i];
            port.finish = this;
            port.nr = i;
        }

        portsLength = ports.Length;

        totalTimeCounter.text = "0:00.00";

        currentLevel = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        raceModePref = PlayerPrefs.GetString("raceModePref", "Race");
        elimModePref = PlayerPrefs.GetString("elimModePref", "EveryLapElim");

        // Values other than "2", "4", "8" or "10" match no branch and leave nr_Of_Laps unchanged.
        if (PlayerPrefs.GetString("lapsPrefs", "2") == "2")
        {
            nr_Of_Laps = 2;
        }
        else if (PlayerPrefs.GetString("lapsPrefs", "2") == "4")
        {
            nr_Of_Laps = 4;
        }
        else if (PlayerPrefs.GetString("lapsPrefs", "2") == "8")
        {
            nr_Of_Laps = 8;
        }
        else if (PlayerPrefs.GetString("lapsPrefs", "2") == "10")
        {
            nr_Of_Laps = 10;
        }

        lapNumberCounter.text = "1/" + nr_Of_Laps;

        // Every-lap elimination runs one lap per computer car: with 5 CompCar objects there are 5
        // laps, and one car is eliminated at the end of each.
        if (raceModePref == "Elimination" && elimModePref == "EveryLapElim")
        {
            nr_Of_Laps = CountCompCars();
            lapNumberCounter.text = "1/" + nr_Of_Laps;
        }

        // Timed elimination uses 100 as its lap limit and shows no total in the counter.
        if (raceModePref == "Elimination" && elimModePref == "TimedElim")
        {
            nr_Of_Laps = 100;
            lapNumberCounter.text = "1/-";
        }

        // Polls every 0.3 seconds until the player Rigidbody is known; the best-lap panel stays
        // hidden until a lap is done.
        InvokeRepeating("DoesPlayerExists", 0.3f, 0.3f);
        bestLapTimeContainer.alpha = 0.0f;
        mgLogoTweenPositionScript = MGLogoButton.GetComponent<TweenPosition>();
        Y8LogoTweenPositionScript = Y8LogoButton.GetComponent<TweenPosition>();
    }

    /// <summary>
    /// Caches the player's Rigidbody once InstantiatePlayerCar reports the car exists, then stops
    /// the repeating call.
    /// </summary>
    void DoesPlayerExists()
    {
        if (InstantiatePlayerCar.playerExists)
        {
            who = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
            CancelInvoke("DoesPlayerExists");
        }
    }

    public int CountCompCars()
    {
        compCars = GameObject.FindGameObjectsWithTag("CompCar");
        return compCars.Length;
    }
     
    void ClearPorts()                   // Clears all the ports and sets targetPort to zero.
    {
        foreach (JPort port in ports)
        {
            port.passed = false;
        }

        targetPort = 0;
    }

    /// <summary>
    /// Example with targetPort 0: hitting port 1 returns false; hitting port 0 returns true and
    /// moves the target to 1; hitting port 0 again still returns true because 0 &lt; 1.
    /// </summary>
    public bool PassPort(int nr)        // Called from a JPort.
    {
        if (!raceStarted)
        {
            return false;       // From here on out, we ignore the ports until the first time OnTriggerEnter in this script is called.
        }

        if (targetPort == nr)           // We are at the target.
        {
            targetPort = nr + 1;
            return true;                //Gives "passed = true;" to the port.  This prevents backtracking.
        }

        return (nr < targetPort);       // If we've moved backwards from where we were, the port is labeled as passed.

    }

    /// <summary>
    /// After the last port it returns this object's own position, so the finish line becomes the
    /// target.
    /// </summary>
    public Vector3 Target()             // Called by JGetTarget.  Returns the target port's position.
    {
        if (raceStarted && (targetPort < ports.Length))
        {
            return ports[targetPort].transform.position;
        }

        return transform.position;
    }
    
    void OnTriggerEnter(Collider colInfo)
    {
        // Ignores every other body and any crossing after the race has finished.
        if (colInfo.attachedRigidbody != who || raceFinished)
        {
            return;
        }
             
        // The first crossing only starts the clock and does not count as a lap; later crossings
        // before all ports are passed do nothing.
        if (!raceStarted)
        {
            raceStarted = true;
            startTime = Time.time;
            passTime = startTime;
        }
        else if (targetPort >= ports.Length)    // All ports have been passed in order: a lap is complete.
        {
            if (raceModePref == "Elimination" && elimModePref == "EveryLapElim")
            {
                if (CountCompCars() > 0)
                    gameManager.EliminateCar();
            }

            ClearPorts();
            round++;
            var t = Time.time;
            totalTime = t - startTime;
            // Measured from the previous crossing, so the first lap runs from the race start.
            lapTime = t - passTime;
            passTime = t;

            if (lapTime < bestLap)
            {
                bestLap = lapTime;
            }

            // Best lap in whole milliseconds: 75.26 seconds becomes 75260 and shows as "1:15.260".
            bestLapTimeInt = Mathf.RoundToInt(bestLap * 1000);
            bestLapTimeLabel.text = FormatTimeMilliSec(bestLapTimeInt);

            if (raceModePref == "Elimination" && elimModePref == "TimedElim")
            {
                lapNumberCounter.text = round + "/-";
            }
            else
            {
                lapNumberCounter.text = round + "/" + nr_Of_Laps;
            }

            // Remaining computer cars plus the player.
            nrOfCars = CountCompCars() + 1;

            // With 2 laps: the first completed lap makes round 2 and the race continues; the
            // second makes round 3, which exceeds 2 and finishes the race.
            if (round > nr_Of_Laps)
            {
                ApplyFinishTasks();
            }
            else
            {
                // Not the final lap: the best-lap panel is shown for 10 seconds, then dimmed.
                StartCoroutine(WaitAFewSeconds(10));
            }
        }
    }

    public void ApplyFinishTasks()  // We are now called once all laps have been completed.
    {
        raceFinished = true;

        if (raceModePref == "Elimination" && elimModePref == "TimedElim")
        {
            lapNumberCounter.text = round + "/-";
        }
        else
        {
            // Shows the full total, since round has already passed it.
            lapNumberCounter.text = nr_Of_Laps + "/" + nr_Of_Laps;
        }

        gameManager.StopUpdatePos();

        TweenAlpha.Begin(raceFinishMenu, 0.1f, 1, 0);
        mgLogoTweenPositionScript.enabled = true;
        Y8LogoTweenPositionScript.enabled = true;

        // Shows the best lap only if at least one lap was completed.
        if (round > 1)
        {
            bestLapTimeContainer.alpha = 1f;
        }

        RearViewMirrorCam.MyCamera.enabled = false;
        RearViewMirrorManager.renderMirrorTex = false;
    }

    void Update ()
    {
        // Recomputed every frame, but the label only updates while the race runs, so it freezes at
        // finish.
        totalTime = Time.time - startTime;

        if (raceStarted && !raceFinished)
        {
            totalTimeCounter.text = FormatTimeSec(totalTime);
        }

        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyUp(KeyCode.F8))      //for debugging. to immediately finish race.
        {
            bestLapTimeInt = 182450;
            ApplyFinishTasks();
        }
    }

    string FormatTimeMilliSec(int t)
    {
        // Format the time for display

        int mins = ((t % 3600000) / 60000);
        // The modulo by 3600000 drops whole hours: 75260 gives 1, 15 and 260, or "1:15.260", and
        // so does 3675260.
        int secs = ((t % 3600000) % 60000) / 1000;
        int msecs = t % 1000;
        return string.Format("{0:0}:{1:00}.{2:000}", mins, secs, msecs);
    }

    /// <summary>
    /// t is in seconds, rounded to hundredths first. Example: 75.256 gives 75.26, so "1:15.26";
    /// 59.996 gives "1:00.00".
    /// </summary>
    string FormatTimeSec(float t)
    {
        // Format the time for display
        t = Mathf.RoundToInt(t * 100) / 100f;

        int minutes = (int)(t / 60);

        int seconds = (int)(t % 60);

        // The fraction in hundredths: 75.26 gives 7526 % 100, rounded to 26.
        int hundreds = Mathf.RoundToInt(t * 100 % 100);

        return string.Format("{0:0}:{1:00}.{2:00}", minutes, seconds, hundreds);
    }

    IEnumerator WaitAFewSeconds(int seconds)
    {
        bestLapTimeContainer.alpha = 1f;
        yield return new WaitForSeconds(seconds);
        // About 0.2 alpha, leaving the panel faintly visible.
        bestLapTimeContainer.alpha = 50 / 255f;
    }
}
