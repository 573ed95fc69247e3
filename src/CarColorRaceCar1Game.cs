/*
 * Reads this car's saved body color from PlayerPrefs when the scene starts and paints the assigned
 * body object's material with it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorRaceCar1Game : MonoBehaviour
{
    public GameObject RaceCar1Body;
    private float redColorRaceCar1Prefs;
    private float greenColorRaceCar1Prefs;
    private float blueColorRaceCar1Prefs;

    void Start()
    {
        redColorRaceCar1Prefs = PlayerPrefs.GetFloat("redColorRaceCar1", .77f);
        greenColorRaceCar1Prefs = PlayerPrefs.GetFloat("greenColorRaceCar1", .5f);
        blueColorRaceCar1Prefs = PlayerPrefs.GetFloat("blueColorRaceCar1", .04f);

        // The Color built here has alpha 1, and its channels are used as stored.
        RaceCar1Body.GetComponent<Renderer>().material.color = new Color(redColorRaceCar1Prefs, greenColorRaceCar1Prefs, blueColorRaceCar1Prefs);
    }
}
