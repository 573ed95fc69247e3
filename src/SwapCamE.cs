/*
 * Turns this object each frame to face one of several look targets, moving to the next one
 * whenever C is released.
 */
using UnityEngine;

public class SwapCamE : MonoBehaviour {

	// Looks at one object at a time during a set camera path.
	
	public Transform[] LookObjects;
	public int CamNum;
	/// <summary>
	/// Start overwrites this with the last index of LookObjects.
	/// </summary>
	public int MaxCam = 1;
	 
	public Transform target;
	public float damping = 1;
	public bool smooth = true;
	
	public bool Getswap = true;

	void LateUpdate () {
		if(Getswap)
		target = LookObjects[CamNum];
		if (target)
		{
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// A larger damping turns the camera toward the target faster.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else transform.LookAt(target);
		}
			
		if(Input.GetKeyUp(KeyCode.C)){
			CamSwap();
		}
	}

	void Start () {
		MaxCam = LookObjects.Length - 1;
			
		// Stops physics from rotating the body against the rotation set in LateUpdate.
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}

	
	void CamSwap(){
		
		// With three targets, CamNum goes 0, 1, 2, then back to 0.
		if(CamNum == MaxCam){	
			CamNum = 0;
		}
		else{
			CamNum = CamNum + 1;
		}
	}
}
