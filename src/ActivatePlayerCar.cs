/*
 * Switches on the player's chosen car, but only when no object tagged Player exists yet, so a car
 * already in the scene is left alone. The stored selection index picks one of eleven assigned
 * cars. That car and its children are activated through SetActiveRecursively2.
 */
using UnityEngine;

public class ActivatePlayerCar : MonoBehaviour {

	private GameObject player;
	public GameObject fordGT;
	public GameObject catamount;
	public GameObject ferrari;
	public GameObject mustang;
	public GameObject lamb;
	public GameObject porsche;
	public GameObject stockcar;
	public GameObject countach;
	public GameObject astonMartin;
	public GameObject logan;
	public GameObject shelby;
	int selectedCarPref;
	
	void Start (){
	// Index 0 is used when nothing is stored, which selects the fordGT field.
	selectedCarPref = PlayerPrefs.GetInt("selectedCarPref", 0);
	
	player = GameObject.FindWithTag("Player");
	// Every branch repeats the null check, so if a Player object is found, none of them runs.
	if(player == null && selectedCarPref == 0){
	SetActiveRecursively2.SetGoActiveRecursively(fordGT, true);
	}
	else if(player == null && selectedCarPref == 1){
	SetActiveRecursively2.SetGoActiveRecursively(catamount, true);
	}
	else if(player == null && selectedCarPref == 2){
	SetActiveRecursively2.SetGoActiveRecursively(ferrari, true);
	}
	else if(player == null && selectedCarPref == 3){
	SetActiveRecursively2.SetGoActiveRecursively(mustang, true);
	}
	else if(player == null && selectedCarPref == 4){
	SetActiveRecursively2.SetGoActiveRecursively(lamb, true);
	}
	else if(player == null && selectedCarPref == 5){
	SetActiveRecursively2.SetGoActiveRecursively(porsche, true);
	}
	else if(player == null && selectedCarPref == 6){
	SetActiveRecursively2.SetGoActiveRecursively(stockcar, true);
	}
	else if(player == null && selectedCarPref == 7){
	SetActiveRecursively2.SetGoActiveRecursively(countach, true);
	}
	else if(player == null && selectedCarPref == 8){
	SetActiveRecursively2.SetGoActiveRecursively(astonMartin, true);
	}
	else if(player == null && selectedCarPref == 9){
	SetActiveRecursively2.SetGoActiveRecursively(logan, true);
	}
	else if(player == null && selectedCarPref == 10){
	SetActiveRecursively2.SetGoActiveRecursively(shelby, true);
	}
	else if(player == null){
	SetActiveRecursively2.SetGoActiveRecursively(lamb, true);
		}
	}
}
