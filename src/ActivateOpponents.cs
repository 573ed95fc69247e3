/*
 * Activates a random subset of computer opponent cars at scene start, chosen from eleven assigned
 * cars according to the stored opponent count. In time-attack mode it activates nothing. The cars
 * are split into groups: cars 1–3, 4–6 and 7–9 in threes, and 10–11. Picking one car from a group
 * varies which cars appear while keeping their count fixed.
 */
using UnityEngine;

public class ActivateOpponents : MonoBehaviour {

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
	
	private GameObject [ ]  opponentCars1;
	private GameObject [ ]  opponentCars2;
	private GameObject [ ]  opponentCars3;
	private GameObject [ ]  opponentCars4;
	private GameObject [ ]  opponentCars5;
	
	private string opponentsPrefs;
	private string raceModePref;
	
	void Awake (){

	raceModePref = PlayerPrefs.GetString("raceModePref", "Race");
	// Time-attack returns before the arrays are built, so they stay null and no opponent is
	// switched on.
	if(raceModePref == "TimeAttack"){
	return;
	}

	opponentCars1 = new GameObject [] { 
	compCar1,
	compCar2,
	compCar3,
	compCar4,
	compCar5,
	compCar6,
	compCar7,
	compCar8,
	compCar9,
	compCar10,
	compCar11
	};
	
	opponentCars2 = new GameObject [] { 
	compCar1,
	compCar2,
	compCar3
	};
	
	opponentCars3 = new GameObject [] { 
	compCar4,
	compCar5,
	compCar6
	};
	
	opponentCars4 = new GameObject [] { 
	compCar7,
	compCar8,
	compCar9
	};
	
	opponentCars5 = new GameObject [] { 
	compCar10,
	compCar11
	};


	// Only "1", "3", "7" and "11" have branches. A missing key or any other value falls through to
	// the three-car setup at the end.
	opponentsPrefs = PlayerPrefs.GetString("opponentsPrefs", "3");
	
	
	
	if(opponentsPrefs == "1"){
	// Random.Range with integers excludes the upper bound, so the index runs from 0 to Length-1
	// across all eleven cars.
	opponentCars1[Random.Range(0, opponentCars1.Length)].SetActive(true);
	return;
	}
	
	if(opponentsPrefs == "3"){
	opponentCars2[Random.Range(0, opponentCars2.Length)].SetActive(true);
	opponentCars3[Random.Range(0, opponentCars3.Length)].SetActive(true);
	opponentCars4[Random.Range(0, opponentCars4.Length)].SetActive(true);
	return;
	}
	
	if(opponentsPrefs == "7"){
	// Activates seven cars: one from 4–6, one from 7–9, and cars 1, 2, 3, 10 and 11 always.
	opponentCars3[Random.Range(0, opponentCars3.Length)].SetActive(true);
	opponentCars4[Random.Range(0, opponentCars4.Length)].SetActive(true);
	compCar1.SetActive(true);
	compCar2.SetActive(true);
	compCar3.SetActive(true);
	compCar10.SetActive(true);
	compCar11.SetActive(true);
	return;
	}
	
	if(opponentsPrefs == "11"){
	foreach(var obj in opponentCars1){
	obj.SetActive(true);
	}
	return;
	}
	
	opponentCars2[Random.Range(0, opponentCars2.Length)].SetActive(true);
	opponentCars3[Random.Range(0, opponentCars3.Length)].SetActive(true);
	opponentCars4[Random.Range(0, opponentCars4.Length)].SetActive(true);

	}
}
