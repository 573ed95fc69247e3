/*
 * Reads three saved color channels for this car at Start and assigns the resulting color to the
 * body's material.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorVenenoGame : MonoBehaviour
{
    public GameObject VenenoBody;
    private float redColorVenenoPrefs;
    private float greenColorVenenoPrefs;
    private float blueColorVenenoPrefs;

    void Start()
    {
        redColorVenenoPrefs = PlayerPrefs.GetFloat("redColorVeneno", .133f);
        greenColorVenenoPrefs = PlayerPrefs.GetFloat("greenColorVeneno", .28f);
        blueColorVenenoPrefs = PlayerPrefs.GetFloat("blueColorVeneno", 0f);

        // Only the body object's own material is changed, because material returns a per-renderer
        // instance.
        VenenoBody.GetComponent<Renderer>().material.color = new Color(redColorVenenoPrefs, greenColorVenenoPrefs, blueColorVenenoPrefs);
    }

}
