/*
 * Public, argument-free menu methods: random values for three color scrollbars, external pages,
 * race mode selection, scene loading and closing panels. Mode methods store the choice in
 * PlayerPrefs and use TweenAlpha to fade one panel in while hiding the previous one at once. Each
 * Close method hides its panel, slides four shared widgets to fixed local positions, then has
 * selectCarToDrive1 run ManageCarColorScripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NGUIButtonMethods : MonoBehaviour
{
    public SelectCarToDrive1 selectCarToDrive1;

    public GameObject firstSelectMenu, eliminationOptions, raceOptions, sceneSelect, enterToSelect;

    public GameObject MGLogoButton, Y8LogoButton, containerPaintTween;

    public UIScrollBar redUIScrollbar, greenUIScrollbar, blueUIScrollbar, carSelectScrollBar;

    private int selectedCarPref;

    public void RandomColor()
    {
        // Each value is drawn from 0 to 0.5 inclusive, so every bar lands in the lower half of its
        // range, for example 0.3, 0.1 and 0.45.
        redUIScrollbar.value = Random.Range(0f, 0.5f);
        greenUIScrollbar.value = Random.Range(0f, 0.5f);
        blueUIScrollbar.value = Random.Range(0f, 0.5f);
    }

    /// <summary>
    /// This and the next two methods each hand one fixed address to Application.OpenURL.
    /// </summary>
    public void GoToSeldeliaGames()
	{
		Application.OpenURL("http://www.racing-studio.example/");
	}

    public void GoToDownloadGame()
    {
        Application.OpenURL("http://www.racing-studio.example/download/");
    }

    public void Y8LogoClick()
    {
        Application.OpenURL("http://www.y8.com/");
    }

    public void TimeAttackMode()
    {
        // Stored under raceModePref; anything comparing against it must use this exact spelling.
        PlayerPrefs.SetString("raceModePref", "TimeAttack");

        // Fades sceneSelect to full opacity over 0.2 seconds, while the zero duration on the next
        // line hides firstSelectMenu immediately.
        TweenAlpha.Begin(sceneSelect, 0.2f, 1f, 0f);
        TweenAlpha.Begin(firstSelectMenu, 0f, 0f, 0f);
    }

    public void RaceMode()
    {
        PlayerPrefs.SetString("raceModePref", "Race");
        TweenAlpha.Begin(raceOptions, 0.2f, 1f, 0f);
        TweenAlpha.Begin(firstSelectMenu, 0f, 0f, 0f);
    }

    public void EliminationMode()
    {
        PlayerPrefs.SetString("raceModePref", "Elimination");
        TweenAlpha.Begin(eliminationOptions, 0.2f, 1f, 0f);
        TweenAlpha.Begin(firstSelectMenu, 0f, 0f, 0f);
    }

    /// <summary>
    /// Unlike RaceMode, writes no preference; it only moves from raceOptions to sceneSelect, so
    /// raceModePref keeps whatever was stored before.
    /// </summary>
    public void RaceMode2()
    {
        TweenAlpha.Begin(sceneSelect, 0.2f, 1f, 0f);
        TweenAlpha.Begin(raceOptions, 0f, 0f, 0f);
    }

    public void EveryLapElimination()
    {
        // elimModePref is a separate key from raceModePref, which EliminationMode sets to
        // Elimination.
        PlayerPrefs.SetString("elimModePref", "EveryLapElim");
        TweenAlpha.Begin(sceneSelect, 0.2f, 1f, 0f);
        TweenAlpha.Begin(eliminationOptions, 0f, 0f, 0f);
    }

    public void TimedElimination()
    {
        PlayerPrefs.SetString("elimModePref", "TimedElim");
        TweenAlpha.Begin(sceneSelect, 0.2f, 1f, 0f);
        TweenAlpha.Begin(eliminationOptions, 0f, 0f, 0f);
    }

    /// <summary>
    /// Loads by build index in single mode, replacing the current scene; the index must exist in
    /// the build's scene list.
    /// </summary>
    void SRPLoadScene(int level)
	{
		SceneManager.LoadScene(level);
	}

	/// <summary>
	/// These fixed-index wrappers let argument-free callbacks load scenes 2 through 7.
	/// </summary>
	public void Load_Level2()
	{
		SRPLoadScene (2);
	}

	public void Load_Level3()
	{
		SRPLoadScene (3);
	}

	public void Load_Level4()
	{
		SRPLoadScene (4);
	}

	public void Load_Level5()
	{
		SRPLoadScene (5);
	}

	public void Load_Level6()
	{
		SRPLoadScene (6);
	}

	public void Load_Level7()
	{
		SRPLoadScene (7);
	}

    /// <summary>
    /// The four position tweens are repeated unchanged in every Close method, so changing a target
    /// position means editing all four.
    /// </summary>
    public void CloseFirstSelectMenu()
    {
        TweenAlpha.Begin(firstSelectMenu, 0f, 0f, 0f);
        TweenPosition.Begin(enterToSelect, 0.2f, new Vector3(2f, 13f, 0f));
        TweenPosition.Begin(MGLogoButton, 0.2f, new Vector3(-57f, 30f, 0f));
        TweenPosition.Begin(Y8LogoButton, 0.2f, new Vector3(-57f, -30f, 0f));
        TweenPosition.Begin(containerPaintTween, 0.2f, new Vector3(77f, 2f, 0f));

        // Runs after the tweens start; selectCarToDrive1 must be assigned or this throws.
        selectCarToDrive1.ManageCarColorScripts();
    }
    public void CloseEliminationOptions()
    {
        TweenAlpha.Begin(eliminationOptions, 0f, 0f, 0f);
        TweenPosition.Begin(enterToSelect, 0.2f, new Vector3(2f, 13f, 0f));
        TweenPosition.Begin(MGLogoButton, 0.2f, new Vector3(-57f, 30f, 0f));
        TweenPosition.Begin(Y8LogoButton, 0.2f, new Vector3(-57f, -30f, 0f));
        TweenPosition.Begin(containerPaintTween, 0.2f, new Vector3(77f, 2f, 0f));

        selectCarToDrive1.ManageCarColorScripts();
    }
    public void CloseSceneSelect()
    {
        TweenAlpha.Begin(sceneSelect, 0f, 0f, 0f);
        TweenPosition.Begin(enterToSelect, 0.2f, new Vector3(2f, 13f, 0f));
        TweenPosition.Begin(MGLogoButton, 0.2f, new Vector3(-57f, 30f, 0f));
        TweenPosition.Begin(Y8LogoButton, 0.2f, new Vector3(-57f, -30f, 0f));
        TweenPosition.Begin(containerPaintTween, 0.2f, new Vector3(77f, 2f, 0f));

        selectCarToDrive1.ManageCarColorScripts();
    }
    public void CloseRaceOptions()
    {
        TweenAlpha.Begin(raceOptions, 0f, 0f, 0f);
        TweenPosition.Begin(enterToSelect, 0.2f, new Vector3(2f, 13f, 0f));
        TweenPosition.Begin(MGLogoButton, 0.2f, new Vector3(-57f, 30f, 0f));
        TweenPosition.Begin(Y8LogoButton, 0.2f, new Vector3(-57f, -30f, 0f));
        TweenPosition.Begin(containerPaintTween, 0.2f, new Vector3(77f, 2f, 0f));

        selectCarToDrive1.ManageCarColorScripts();
    }
}
