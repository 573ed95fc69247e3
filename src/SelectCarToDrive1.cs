using UnityEngine;

public class SelectCarToDrive1 : MonoBehaviour {

	/// <summary>
	/// One car colour script per car, in selectedCarPref order.
	/// </summary>
	public MonoBehaviour[] carColorScripts;
	private int selectedCarPref;
	
	/// <summary>
	/// Enables the saved car's colour script and disables the others.
	/// </summary>
	public void ManageCarColorScripts(){
	selectedCarPref = PlayerPrefs.GetInt("selectedCarPref", 0);
	
	for (int i = 0; i < carColorScripts.Length; i++) {
	carColorScripts[i].enabled = (i == selectedCarPref);
	}
	}
}
