/*
 * Applies this car's stored red, green and blue body channels, read once at Start, to the body's
 * material.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorRaceCar2Game : MonoBehaviour
{
    public GameObject RaceCar2Body;
    private float redColorRaceCar2Prefs;
    private float greenColorRaceCar2Prefs;
    private float blueColorRaceCar2Prefs;

    void Start()
    {
        // These defaults are the same three values CarColorVenenoGame uses, though each car reads
        // its own keys.
        redColorRaceCar2Prefs = PlayerPrefs.GetFloat("redColorRaceCar2", .133f);
        greenColorRaceCar2Prefs = PlayerPrefs.GetFloat("greenColorRaceCar2", .28f);
        blueColorRaceCar2Prefs = PlayerPrefs.GetFloat("blueColorRaceCar2", 0f);

        RaceCar2Body.GetComponent<Renderer>().material.color = new Color(redColorRaceCar2Prefs, greenColorRaceCar2Prefs, blueColorRaceCar2Prefs);
    }
}
