/*
 * Every half second, shows only the tagged shadow controllers that are near this object and not
 * far behind it, and hides the rest.
 */
using UnityEngine;

public class DistanceToObject : MonoBehaviour {

	public GameObject[] AIblobShadowControllers;
	Transform myTransform;

	void Awake(){
		myTransform = transform;
	}

	void Start () {
		
		// The array is filled once, so controllers tagged after Start are never checked.
		AIblobShadowControllers = GameObject.FindGameObjectsWithTag("AIBlobShadowController");

		InvokeRepeating("DistanceToProjectors",0.1f,0.5f);
		
	}

	void DistanceToProjectors(){
	
	Vector3 parentPosition = myTransform.position;
		

	foreach(GameObject blobShadowController in AIblobShadowControllers){

		Vector3 relativePoint = blobShadowController.transform.position-parentPosition;


		float relativeLocFacing = Vector3.Dot(relativePoint,myTransform.forward); // if you are to the front or back of parent

		float blobShadowDistance = relativePoint.sqrMagnitude/100;
		
		// Squared distance over 100 below 30 means a distance under about 54.8 units, and the dot
		// with the unit forward vector allows up to 2.5 units behind.
		if(blobShadowDistance < 30 && relativeLocFacing > -2.5f)
		{
		
			blobShadowController.gameObject.SetActive(true);
		
		}
	
		else{
		
		
		blobShadowController.gameObject.SetActive(false);
		
		}
		
		}
}
}
