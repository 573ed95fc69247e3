/*
 * Loads this car's saved red, green and blue body channels from PlayerPrefs at Start and tints the
 * assigned body's material with them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorEnzoGame : MonoBehaviour
{
    public GameObject EnzoBody;
    private float redColorEnzoPrefs;
    private float greenColorEnzoPrefs;
    private float blueColorEnzoPrefs;

    void Start()
    {
        // Each missing key falls back to the literal default.
        redColorEnzoPrefs = PlayerPrefs.GetFloat("redColorEnzo", 0f);
        greenColorEnzoPrefs = PlayerPrefs.GetFloat("greenColorEnzo", .298f);
        blueColorEnzoPrefs = PlayerPrefs.GetFloat("blueColorEnzo", .698f);

        EnzoBody.GetComponent<Renderer>().material.color = new Color(redColorEnzoPrefs, greenColorEnzoPrefs, blueColorEnzoPrefs);
    }

}
