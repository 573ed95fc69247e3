using UnityEngine;

public class SetActiveRecursively2 : MonoBehaviour {

	/// <summary>
	/// Sets go and every object under it to state.
	/// </summary>
	public static void SetGoActiveRecursively(GameObject go, bool state){
	go.SetActive(state);
	foreach(Transform child in go.transform){
	SetGoActiveRecursively(child.gameObject, state);
	}
	}
}
