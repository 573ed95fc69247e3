/*
 * Reads three stored color channels for this car at Start and applies them to the body's material.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorLaFerrariGame : MonoBehaviour
{
    public GameObject LaFerrariBody;
    private float redColorLaFerrariPrefs;
    private float greenColorLaFerrariPrefs;
    private float blueColorLaFerrariPrefs;

    void Start()
    {
        redColorLaFerrariPrefs = PlayerPrefs.GetFloat("redColorLaFerrari", .92f);
        greenColorLaFerrariPrefs = PlayerPrefs.GetFloat("greenColorLaFerrari", .39f);
        blueColorLaFerrariPrefs = PlayerPrefs.GetFloat("blueColorLaFerrari", 0f);

        // Reading material gives this renderer its own material instance, so other objects sharing
        // the original material are not recolored.
        LaFerrariBody.GetComponent<Renderer>().material.color = new Color(redColorLaFerrariPrefs, greenColorLaFerrariPrefs, blueColorLaFerrariPrefs);
    }

}
