/*
 * Spawns the player's car prefab at spawnPoint during Awake and records in a static flag that a
 * player car exists. The prefab comes from the PlayerCars component's playerCars list. It is
 * indexed by the stored selection, or by selectedCarPrefDev when Dev is on.
 */
using UnityEngine;

public class InstantiatePlayerCar : MonoBehaviour {
	
	public Transform  spawnPoint ;
	private Transform  playerCar ;
	private Transform  player ;
	public Transform  player_cars ;
	private PlayerCars  player_carsScript ;
	private int  selectedCarPref  ;
	public int selectedCarPrefDev;
	/// <summary>
	/// The flag is static, so every instance shares it, and it stays true across scene loads until
	/// OnDisable resets it.
	/// </summary>
	public static bool playerExists = false;
	
	public bool Dev;
	
	void  Awake (){
	player_carsScript = player_cars.GetComponent <PlayerCars>() ;
	selectedCarPref = PlayerPrefs.GetInt("selectedCarPref", 0);
	
	if(Dev == false){
	// The stored index must lie within playerCars.
	playerCar = player_carsScript.playerCars[selectedCarPref];
	}
	else{
	playerCar = player_carsScript.playerCars[selectedCarPrefDev];
	}
	
	Instantiate(playerCar.gameObject, spawnPoint.position, spawnPoint.rotation);
	playerExists = true;
	}

	void OnDisable(){
	playerExists = false;
	}
}
