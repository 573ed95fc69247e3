/*
 * Restores this car's saved body color at Start by reading three PlayerPrefs floats and assigning
 * them to the body's material.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorFordGTGame : MonoBehaviour
{
    public GameObject FordGTBody;
    private float redColorFordGTPrefs;
    private float greenColorFordGTPrefs;
    private float blueColorFordGTPrefs;

    void Start()
    {
        redColorFordGTPrefs = PlayerPrefs.GetFloat("redColorFordGT", 1f);
        greenColorFordGTPrefs = PlayerPrefs.GetFloat("greenColorFordGT", .39f);
        blueColorFordGTPrefs = PlayerPrefs.GetFloat("blueColorFordGT", 0f);

        // Throws if FordGTBody is unassigned or has no Renderer component.
        FordGTBody.GetComponent<Renderer>().material.color = new Color(redColorFordGTPrefs, greenColorFordGTPrefs, blueColorFordGTPrefs);
    }

}
