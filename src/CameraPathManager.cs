/*
 * On start, activates one randomly chosen camera path object from the array.
 */
using UnityEngine;

public class CameraPathManager : MonoBehaviour {

	public GameObject[] cameraPaths;

	void Start(){
		cameraPaths[Random.Range(0,cameraPaths.Length)].SetActive(true);
	}
}
