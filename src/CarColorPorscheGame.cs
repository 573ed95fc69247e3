/*
 * Colors this car's body at Start from three PlayerPrefs floats, using fixed defaults for any
 * channel not yet stored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarColorPorscheGame : MonoBehaviour
{
    public GameObject PorscheBody;
    private float redColorPorschePrefs;
    private float greenColorPorschePrefs;
    private float blueColorPorschePrefs;

    void Start()
    {
        redColorPorschePrefs = PlayerPrefs.GetFloat("redColorPorsche", .12f);
        greenColorPorschePrefs = PlayerPrefs.GetFloat("greenColorPorsche", .14f);
        blueColorPorschePrefs = PlayerPrefs.GetFloat("blueColorPorsche", .15f);

        // Throws if PorscheBody is unassigned or lacks a Renderer, so the reference must be set in
        // the Inspector.
        PorscheBody.GetComponent<Renderer>().material.color = new Color(redColorPorschePrefs, greenColorPorschePrefs, blueColorPorschePrefs);
    }
}
