/*
 * In time-attack mode, deactivates every assigned computer car at start and sets the position
 * label to 1/1, as only the player remains.
 */
using UnityEngine;

public class RaceMode : MonoBehaviour {

	public GameObject[] compCars;
	public GameObject positionCounterGo;
	private UILabel positionCounter;
	
	void Start () {
	
	positionCounter = positionCounterGo.GetComponent<UILabel>();
	if(PlayerPrefs.GetString("raceModePref", "Race") == "TimeAttack"){
	
	 for (int i=0; i < compCars.Length; i++) {                    
			compCars[i].SetActive(false);
			}
	 
	positionCounter.text = "1/1";
	}
	}
}
