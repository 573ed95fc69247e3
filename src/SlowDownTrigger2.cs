/*
 * Raises the drag of the Rigidbody on this object while it touches tagged slow-down zones, and
 * resets drag to zero when it leaves one. Zone caps start at fixed defaults. After a two-second
 * delay, they are replaced by values for the car class stored in preferences. OnTriggerStay ramps
 * drag up gradually, while the AI and player triggers set it in one step on entry.
 */
using UnityEngine;

public class SlowDownTrigger2 : MonoBehaviour {
	
	Rigidbody aiCarRigidbody;
	float rigidbodyDrag_ST1 = 0.2f;
	float rigidbodyDrag_ST2 = 0.4f;
	float rigidbodyDrag_ST3 = 0.8f;
	
	float rigidbodyDrag_Player_Trigger = 2f;
	
	void Start(){
	aiCarRigidbody = transform.root.GetComponent<Rigidbody>();
	Invoke("SetRigidbodyDrag", 2f);
	}
	
	void SetRigidbodyDrag(){
	// Any class other than D, C, B or A keeps the defaults 0.2, 0.4, 0.8 and 2.
	if(PlayerPrefs.GetString("carsClassPrefs", "D") == "D"){
	rigidbodyDrag_ST1 = 0.15f;
	rigidbodyDrag_ST2 = 0.25f;
	rigidbodyDrag_ST3 = 0.35f;
	rigidbodyDrag_Player_Trigger = 1f;
	}
	else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "C"){
	rigidbodyDrag_ST1 = 0.25f;
	rigidbodyDrag_ST2 = 0.45f;
	rigidbodyDrag_ST3 = 0.65f;
	rigidbodyDrag_Player_Trigger = 1.5f;
	}
	else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "B"){
	rigidbodyDrag_ST1 = 0.45f;
	rigidbodyDrag_ST2 = 0.65f;
	rigidbodyDrag_ST3 = 0.9f;
	rigidbodyDrag_Player_Trigger = 1f;
	}
	else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "A"){
	rigidbodyDrag_ST1 = 0.75f;
	rigidbodyDrag_ST2 = 1.4f;
	rigidbodyDrag_ST3 = 1.9f;
	rigidbodyDrag_Player_Trigger = 2.5f;
	}
	}
	
	void OnTriggerStay (Collider colInfo ){
	if (colInfo.tag == "SlowTrigger1"){
	// Drag grows by a fixed amount each physics step until it reaches the cap, and may overshoot
	// by one increment. For example, class C in SlowTrigger2 climbs by 0.002 to 0.45 in about 225
	// steps.
	if( GetComponent<Rigidbody>().drag < rigidbodyDrag_ST1 ){
	GetComponent<Rigidbody>().drag += 0.001f;
	}
	}
	
	if (colInfo.tag == "SlowTrigger2"){
	if( GetComponent<Rigidbody>().drag < rigidbodyDrag_ST2 ){
	GetComponent<Rigidbody>().drag += 0.002f;
	}
	}
	
	if (colInfo.tag == "SlowTrigger3"){
	if( GetComponent<Rigidbody>().drag < rigidbodyDrag_ST3 ){
	GetComponent<Rigidbody>().drag += 0.006f;
	}
	}
	}
	
	void OnTriggerEnter (Collider colInfo ){
	if (colInfo.tag == "AI_Trigger"){
	// This value is the same for every car class.
	GetComponent<Rigidbody>().drag = 2f;
	}
	
	if (colInfo.tag == "Player_Trigger"){
	GetComponent<Rigidbody>().drag = rigidbodyDrag_Player_Trigger;
	}
	}
	
	void OnTriggerExit (Collider colInfo ){
	if (colInfo.tag == "SlowTrigger1" || colInfo.tag == "SlowTrigger2" || colInfo.tag == "SlowTrigger3" || colInfo.tag == "Player_Trigger" || colInfo.tag == "AI_Trigger" ){
	// Leaving any listed zone sets drag to zero, even if the car still touches another zone; a
	// Stay zone then ramps it up from 0 again.
	GetComponent<Rigidbody>().drag = 0;
	}
	}
}
