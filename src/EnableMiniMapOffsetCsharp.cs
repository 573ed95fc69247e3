/*
 * Waits for the Player-tagged object to appear, then enables the MiniMapOffset component on the
 * same object and stops itself.
 */
using UnityEngine;

public class EnableMiniMapOffsetCsharp : MonoBehaviour {

	MiniMapOffset script;
	GameObject player;
	
	void Start(){
	script = gameObject.GetComponent("MiniMapOffset") as MiniMapOffset;
	
	// Polls every 0.3 seconds, first after 0.35 seconds, so a car spawned after this Start is
	// still found.
	InvokeRepeating("PlayerExists", 0.35f, 0.3f);
	}
	
	void PlayerExists(){
	player = GameObject.FindWithTag("Player");
	if(player==null){
	return;
	}
	
	script.enabled = true;
	// CancelInvoke stops the polling, and disabling this component ends its work.
	CancelInvoke();
	this.enabled = false;
	}
}
