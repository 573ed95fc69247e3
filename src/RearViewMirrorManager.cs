/*
 * Draws the RearViewMirror texture as an overlay near the top centre of the screen while the
 * static renderMirrorTex flag is set. The flag starts from the stored mirror pref, flips on B and
 * is cleared by JFinish when the race ends.
 */
using UnityEngine;

public class RearViewMirrorManager : MonoBehaviour
{

    public Texture2D RearViewMirror;

    public static bool renderMirrorTex = false;

    private int renderMirrorPref;

    private Rect mirrorTextureRect;

    void Start()
    {
        renderMirrorPref = PlayerPrefs.GetInt("renderMirrorPref", 0);

        if (renderMirrorPref == 1)
        {
            renderMirrorTex = true;
        }
        else
        {
            renderMirrorTex = false;
        }
    }

    void Update ()
	{
        if (Input.GetKeyUp(KeyCode.B))
        {
            if (renderMirrorTex)
            {
                renderMirrorTex = false;
            }
            else if (!renderMirrorTex)
            {
                renderMirrorTex = true;
            }
        }

        // Recomputed every frame, so it follows resolution changes; at 1920x1080 it gives x 624, y
        // 10.8 and a size of 681.6 by 237.6.
        mirrorTextureRect = new Rect(Screen.width / 2 - Screen.width * 0.35f / 2, Screen.height * 0.01f,
                Screen.width * 0.355f, Screen.height * 0.22f);
	}

    void OnGUI()
    {
        if (renderMirrorTex)
        {
            GUI.DrawTexture(mirrorTextureRect, RearViewMirror);
        }
    }
}
