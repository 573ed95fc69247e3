/*
 * Holds an inspector-assigned list of player car transforms for other scripts.
 */
using UnityEngine;

public class PlayerCars : MonoBehaviour {

	public Transform[] playerCars;

}
