/*
 * Gives the attached mesh renderer one material picked at random from MatList when the scene
 * starts. The renderer is cached in Awake before Start uses it.
 */
using UnityEngine;

public class ChangeAdBannerMat : MonoBehaviour {

	private MeshRenderer meshRenderer; 
	
	private Material CurrentMat;
	
	public Material[]  MatList;
	
	private int MatNumber;
	
	void Awake (){
	meshRenderer = gameObject.GetComponent<MeshRenderer>();
	}
	
	void Start (){
	// MatList needs at least one entry, because the integer Random.Range returns 0 to Length-1.
	MatNumber = MatList.Length;

	CurrentMat = MatList[Random.Range(0, MatNumber)];
	meshRenderer.material = CurrentMat;
	}
}
