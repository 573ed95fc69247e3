/*
 * At start, in edit mode as well, culls layer 9 beyond 10 units; other layers use the far clip
 * plane.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Sel_LayerCullDist : MonoBehaviour {

     void Start () {

         float[] distances = new float[32];

		 distances[9] = 10;

         GetComponent<Camera>().layerCullDistances = distances;
     }
}
