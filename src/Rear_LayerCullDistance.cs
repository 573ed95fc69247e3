/*
 * At start, in play mode only, sets per-layer cull distances on this camera, mostly shorter than
 * MainCam_LayerCullDistance uses; zero entries use the far clip plane.
 */
using UnityEngine;

public class Rear_LayerCullDistance : MonoBehaviour {

     void Start () {

         float[] distances = new float[32];

          distances[8] = 600;
		    distances[9] = 20;
		    distances[13] = 100;
		    distances[14] = 50;
		    distances[15] = 300;
		    distances[16] = 100;
		    distances[17] = 100;
		    distances[18] = 450;
         distances[19] = 200;
         distances[21] = 300;

         distances[27] = 10;
         distances[28] = 10;
         distances[30] = 100;

         GetComponent<Camera>().layerCullDistances = distances;

     }
}
