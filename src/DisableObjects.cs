/*
 * Hides every renderer under theObject while the player's car is inside this trigger, and shows
 * them again when it leaves. Start finds the player's Rigidbody by tag when none is assigned. It
 * caches the renderers once, so renderers added later are not toggled.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour
{
	public GameObject  theObject  ;
	public Rigidbody  playerCar  ;
	private Renderer [ ]   renders  ;

	void  Start (){
		if (playerCar == null && GameObject.FindWithTag ("Player")) {
			playerCar = GameObject.FindWithTag ("Player").GetComponent<Rigidbody> ();
		}
		
		// GetComponentsInChildren includes theObject itself and, without the inactive flag, only
		// active objects.
		Component [ ] components = theObject.transform.GetComponentsInChildren (typeof (Renderer));
		renders = new Renderer [components.Length];

		for (int i = 0; i < components.Length; i++) {
			renders [i] = components [i] as Renderer;
		}
		
		if (renders == null) {
			renders = new Renderer [0];
		}
	}

	void  OnTriggerEnter ( Collider colInfo  ){
		// Matching on the attached Rigidbody lets any collider on the car trigger this, not just
		// one.
		if (colInfo.attachedRigidbody != playerCar)
			return;
		
		foreach (var obj  in renders) {
			obj.enabled = false;
		}
	}

	void  OnTriggerExit ( Collider colInfo  ){
		if (colInfo.attachedRigidbody != playerCar)
			return;
		
		foreach (var obj  in renders) {
			obj.enabled = true;
		}
	}
}
