/*
 * Applies the stored body color to this car once when the scene starts, reading each channel from
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorHuracanGame : MonoBehaviour
{
    public GameObject HuracanBody;
    private float redColorHuracanPrefs;
    private float greenColorHuracanPrefs;
    private float blueColorHuracanPrefs;

    void Start()
    {
        redColorHuracanPrefs = PlayerPrefs.GetFloat("redColorHuracan", .11f);
        greenColorHuracanPrefs = PlayerPrefs.GetFloat("greenColorHuracan", .192f);
        blueColorHuracanPrefs = PlayerPrefs.GetFloat("blueColorHuracan", 0f);

        // The three-argument Color constructor fixes alpha at 1 and does not clamp the channels.
        HuracanBody.GetComponent<Renderer>().material.color = new Color(redColorHuracanPrefs, greenColorHuracanPrefs, blueColorHuracanPrefs);
    }

}
