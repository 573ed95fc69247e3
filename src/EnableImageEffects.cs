/*
 * Holds only an empty Start method, so attaching this component changes nothing.
 */
using UnityEngine;

public class EnableImageEffects : MonoBehaviour {

	void Start () {
	}
	


}
