/*
 * Holds an AI car in place with high drag until the race starts, then hands it to its AI control.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class EnableCarAIControl : MonoBehaviour
{
	CarAIControl carAIControl;
	// Use this for initialization
	void Start()
	{
		//Get the car AI control script
		carAIControl = gameObject.GetComponent<CarAIControl>();

		GetComponent<Rigidbody>().drag = 50.0f;

		// Checks the race flag every 0.2 seconds, starting 0.1 seconds after Start.
		InvokeRepeating("IsRaceStarted", 0.1f, 0.2f);


	}

	void IsRaceStarted()
	{
		if (GameManager.raceStarted)
		{
			carAIControl.enabled = true;
			GetComponent<Rigidbody>().drag = 0f;

			// Stops polling and turns this script off, so drag and AI state are not touched again.
			CancelInvoke();
			enabled = false;
		}
		else if(!GameManager.raceStarted)
		{
			GetComponent<Rigidbody>().drag = 50.0f;
		}

	}


}
