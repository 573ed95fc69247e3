/*
 * Mirror-image rear-view camera that the player toggles with B, with the choice stored in player
 * prefs. Start flips the projection horizontally once, and that reverses triangle winding. Because
 * of this, back-face culling is inverted around each of this camera's renders, and the listed
 * renderers are hidden only for that pass.
 */
using UnityEngine;

public class RearViewMirrorCam : MonoBehaviour
{
	/// <summary>
	/// Static so that JFinish can switch it off at race end; OnEnable sets it before Start reads
	/// it.
	/// </summary>
	public static Camera MyCamera = null;

    public Renderer[] Renderers;

    private int renderMirrorPref;

    void OnEnable()
	{
        MyCamera = GetComponent<Camera>();
    }

	void Start ()
	{
        var m = GetComponent<Camera>().projectionMatrix;
		m *= Matrix4x4.Scale(new Vector3(-1, 1, 1)); // flipping horizontally
        GetComponent<Camera>().projectionMatrix = m;

        renderMirrorPref = PlayerPrefs.GetInt("renderMirrorPref", 0);

        if (renderMirrorPref == 1)
        {
            MyCamera.enabled = true;
        }
        else
        {
            MyCamera.enabled = false;
        }
    }

    void Update()
    {
        // RearViewMirrorManager flips its flag on the same key and starts from the same pref, so
        // the two switch together.
        if (Input.GetKeyUp(KeyCode.B))
        {
            if (MyCamera.enabled)
            {
                MyCamera.enabled = false;
                PlayerPrefs.SetInt("renderMirrorPref", 0);
            }
            else if (!MyCamera.enabled)
            {
                MyCamera.enabled = true;
                PlayerPrefs.SetInt("renderMirrorPref", 1);
            }
        }
    }

    void OnPreCull()
	{
        GL.SetRevertBackfacing(true);
        // hide the listed renderers from the mirror camera
        if (Renderers != null && Renderers.Length > 0)
            foreach (Renderer R in Renderers) R.enabled = false;
    }
    
    /// <summary>
    /// Restores normal culling and re-enables the renderers so other cameras still draw them.
    /// </summary>
    void OnPostRender()
	{
        GL.SetRevertBackfacing(false);

        if (Renderers != null && Renderers.Length > 0) // restore the renderers
            foreach (Renderer R in Renderers) R.enabled = true;
    }
}
