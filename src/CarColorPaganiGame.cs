/*
 * At Start, fetches this car's stored RGB channels from PlayerPrefs and writes the resulting color
 * to the body renderer's material.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorPaganiGame : MonoBehaviour
{
    public GameObject PaganiBody;
    private float redColorPaganiPrefs;
    private float greenColorPaganiPrefs;
    private float blueColorPaganiPrefs;

    void Start()
    {
        // A key never written returns its default, so the body gets these literal values.
        redColorPaganiPrefs = PlayerPrefs.GetFloat("redColorPagani", .165f);
        greenColorPaganiPrefs = PlayerPrefs.GetFloat("greenColorPagani", 0f);
        blueColorPaganiPrefs = PlayerPrefs.GetFloat("blueColorPagani", .059f);

        PaganiBody.GetComponent<Renderer>().material.color = new Color(redColorPaganiPrefs, greenColorPaganiPrefs, blueColorPaganiPrefs);
    }
}
