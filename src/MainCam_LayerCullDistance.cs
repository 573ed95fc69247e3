/*
 * Sets per-layer cull distances on the attached camera at start, in edit mode as well; any layer
 * left at zero uses the camera's far clip plane.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MainCam_LayerCullDistance : MonoBehaviour {

   void Start () {

         // The camera expects one entry for each of the 32 layers.
         float[] distances = new float[32];

         distances[8] = 800;
		 distances[9] = 100;
		 distances[13] = 400;
		 distances[14] = 50;
		 distances[15] = 500;
		 distances[16] = 200;
		 distances[17] = 300;
		 distances[18] = 650;
         distances[19] = 600;
         distances[21] = 600;
         distances[27] = 180;
         distances[28] = 60;
         distances[30] = 300;

         GetComponent<Camera>().layerCullDistances = distances;
     }
}
