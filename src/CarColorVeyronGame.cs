/*
 * When the scene starts, looks up this car's stored body channels in PlayerPrefs and colors the
 * assigned body with them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorVeyronGame : MonoBehaviour
{
    public GameObject VeyronBody;
    private float redColorVeyronPrefs;
    private float greenColorVeyronPrefs;
    private float blueColorVeyronPrefs;

    void Start()
    {
        // Any channel never stored takes the default given here.
        redColorVeyronPrefs = PlayerPrefs.GetFloat("redColorVeyron", 0f);
        greenColorVeyronPrefs = PlayerPrefs.GetFloat("greenColorVeyron", .3f);
        blueColorVeyronPrefs = PlayerPrefs.GetFloat("blueColorVeyron", .7f);

        VeyronBody.GetComponent<Renderer>().material.color = new Color(redColorVeyronPrefs, greenColorVeyronPrefs, blueColorVeyronPrefs);
    }

}
