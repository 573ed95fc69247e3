/*
 * Polls every 0.4 seconds, starting after 0.3, until the player car exists, then activates the map
 * camera and stops.
 */
using UnityEngine;

public class SetActiveMapCamera : MonoBehaviour {

    public GameObject mapCamera;

    void Start()
    {
        InvokeRepeating("DoesPlayerExists", 0.3f, 0.4f);
    }

    void DoesPlayerExists()
    {
        if (InstantiatePlayerCar.playerExists)
        {
            mapCamera.SetActive(true);
            CancelInvoke("DoesPlayerExists");
        }
    }
}
