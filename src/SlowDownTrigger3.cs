/*
 * Slows the Rigidbody at the root of this object's hierarchy while it stays in tagged zones. Drag
 * rises in small steps toward a cap for each zone and resets to zero on leaving any of them. All
 * caps are zero until SetRigidbodyDrag runs two seconds after Start, so drag cannot rise before
 * then.
 */
using UnityEngine;

public class SlowDownTrigger3 : MonoBehaviour {
	
	Rigidbody aiCarRigidbody;
	float rigidbodyDrag_ST1;
	float rigidbodyDrag_ST2;
	float rigidbodyDrag_ST3;
	float rigidbodyDrag_AI_Trigger;
	float rigidbodyDrag_Player_Trigger;

	
	void Start(){
	aiCarRigidbody = transform.root.GetComponent<Rigidbody>();
	Invoke("SetRigidbodyDrag", 2f);
	}
	
	void SetRigidbodyDrag(){
	rigidbodyDrag_ST1 = 0.2f;
	rigidbodyDrag_ST2 = 0.3f;
	rigidbodyDrag_ST3 = 0.4f;
	rigidbodyDrag_AI_Trigger = 0.3f;
	rigidbodyDrag_Player_Trigger = 0.6f;
	}
	
	void OnTriggerStay (Collider colInfo ){
	if (colInfo.tag == "SlowTrigger1"){
	if( aiCarRigidbody.drag < rigidbodyDrag_ST1 ){
	aiCarRigidbody.drag += 0.002f;
	}
	}
	
	if (colInfo.tag == "SlowTrigger2"){
	if( aiCarRigidbody.drag < rigidbodyDrag_ST2 ){
	aiCarRigidbody.drag += 0.002f;
	}
	}
	
	if (colInfo.tag == "SlowTrigger3"){
	if( aiCarRigidbody.drag < rigidbodyDrag_ST3 ){
	// For example, from 0.396 one step gives 0.402, so the cap of 0.4 can be passed by less than
	// one increment.
	aiCarRigidbody.drag += 0.006f;
	}
	}
	
	if (colInfo.tag == "AI_Trigger"){
	if( aiCarRigidbody.drag < rigidbodyDrag_AI_Trigger ){
	aiCarRigidbody.drag += 0.05f;
	}
	}
	
	if (colInfo.tag == "Player_Trigger"){
	// AI and player triggers ramp faster: the player cap of 0.6 is reached in nine steps of 0.07.
	if( aiCarRigidbody.drag < rigidbodyDrag_Player_Trigger ){
	aiCarRigidbody.drag += 0.07f;
	}
	}
	
	}
	
	void OnTriggerExit (Collider colInfo ){
	if (colInfo.tag == "SlowTrigger1" || colInfo.tag == "SlowTrigger2" || colInfo.tag == "SlowTrigger3" || colInfo.tag == "Player_Trigger" || colInfo.tag == "AI_Trigger" ){
	aiCarRigidbody.drag = 0;
	}
	}
}
