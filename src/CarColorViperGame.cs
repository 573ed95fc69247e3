/*
 * Paints this car's body at Start with the red, green and blue values stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorViperGame : MonoBehaviour
{
    public GameObject ViperBody;
    private float redColorViperPrefs;
    private float greenColorViperPrefs;
    private float blueColorViperPrefs;

    void Start()
    {
        redColorViperPrefs = PlayerPrefs.GetFloat("redColorViper", .667f);
        greenColorViperPrefs = PlayerPrefs.GetFloat("greenColorViper", 0f);
        blueColorViperPrefs = PlayerPrefs.GetFloat("blueColorViper", 0f);

        // Throws if ViperBody is unassigned or has no Renderer component.
        ViperBody.GetComponent<Renderer>().material.color = new Color(redColorViperPrefs, greenColorViperPrefs, blueColorViperPrefs);
    }

}
