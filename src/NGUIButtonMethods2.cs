/*
 * Supplies button handlers for the race-finish screen. They fade the finish menu and options panel
 * with NGUI TweenAlpha, load scenes, and open external pages through a native call. Update also
 * toggles the options panel with the O key.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class NGUIButtonMethods2 : MonoBehaviour {

	public GameObject gameOptions;
	private UIWidget gameOptionsWidget;
	public GameObject raceFinishMenu;
	
	void Awake(){
	gameOptionsWidget = gameOptions.GetComponent<UIWidget>();
	}
	
	public void LoadCarSelectMenu(){
	// Fades the finish menu out over 0.1 seconds, then loads the scene at build index 1.
	TweenAlpha.Begin(raceFinishMenu, 0.1f, 0f, 0f);
	
	UnityEngine.SceneManagement.SceneManager.LoadScene(1);
	}
	
	public void ShowGameOptionsWidget(){
	TweenAlpha.Begin(gameOptions, 0.2f, 1f, 0f);
	TweenAlpha.Begin(raceFinishMenu, 0.1f, 0f, 0f);
	}
	
	public void RestartLoadedLevel(){
	// A zero duration hides the menu at once before the current scene is reloaded by its build
	// index.
	TweenAlpha.Begin(raceFinishMenu, 0f, 0f, 0f);
	
	int index = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
	UnityEngine.SceneManagement.SceneManager.LoadScene(index);
	}
	
	/// <summary>
	/// "__Internal" binds openWindow to a function linked into the player build, such as a WebGL
	/// JavaScript plugin. The call works only on platforms that provide it.
	/// </summary>
	[DllImport("__Internal")]
    private static extern void openWindow(string url);
	
	public void GoToSeldeliaGames(){
	openWindow("http://www.racinggames.example/");
	}
	
	public void GoToDownloadGame(){
	openWindow("http://www.racinggames.example/download/");
	}
	
	public void CloseGameOptions(){
	TweenAlpha.Begin(gameOptions, 0.1f, 0f, 0f);
	}
	
	public void CloseRaceFinishMenu(){
	TweenAlpha.Begin(raceFinishMenu, 0.1f, 0f, 0f);
	}
	
	void Update(){
	if(Input.GetKeyUp(KeyCode.O)){
	// Only an alpha of exactly 0 counts as hidden, so pressing O during a fade-in fades the panel
	// back out.
	if(gameOptionsWidget.alpha == 0){
	TweenAlpha.Begin(gameOptions, 0.2f, 1f, 0f);
	} else {
	TweenAlpha.Begin(gameOptions, 0.1f, 0f, 0f);
	}
	}
	}
	
	public void LoadLevelCarShowroom(){
	UnityEngine.SceneManagement.SceneManager.LoadScene("1_CarSelection");
	}
}
