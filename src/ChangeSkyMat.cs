/*
 * Each time the object is enabled, assigns its mesh renderer a material drawn at random from
 * MatList.
 */
using UnityEngine;

public class ChangeSkyMat : MonoBehaviour {

	private MeshRenderer meshRenderer; 
	
	public Material CurrentMat;
	public Material[]  MatList;
	
	private int MatNumberSky;

	void OnEnable(){
	meshRenderer = gameObject.GetComponent<MeshRenderer>();
	
	// The upper bound is exclusive, so the index runs from 0 to 10 and MatList must hold at least
	// eleven materials.
	MatNumberSky=Random.Range(0, 11);
	CurrentMat = MatList[MatNumberSky];
	
	meshRenderer.material = CurrentMat;	
	}
}
