/*
 * Toggles fullscreen and windowed mode from an on-screen button in the lower-left corner or the F
 * key, using resolutions cached at start. The button shows toWin while fullscreen and toFS while
 * windowed.
 */
using UnityEngine;

public class JSwitchFS : MonoBehaviour {
	
	public Texture2D toFS;
	public Texture2D toWin;
	
	int    winx;
	int    winy;
	int    fsx;
	int    fsy;
	int    refresh;
	void  Start (){
		//cache current resolution
		Resolution screen  = Screen.currentResolution;
		fsx = screen.width;
		fsy = screen.height;
		refresh = screen.refreshRate;
		//cache the window resolution
		winx = Screen.width;
		winy = Screen.height;
		if(Screen.fullScreen){
			// When the game starts fullscreen, the window becomes 640×480. If the screen is under
			// 680 wide or 520 tall, that dimension instead loses 8 or 40 pixels; for example,
			// 672×500 gives 664×460.
			winx = winx < 680 ? winx - 8 : 640;
			winy = winy < 520 ? winy - 40 : 480;
		}
	}
	void  OnGUI (){
		// The button sits 16 pixels from the left and 40 from the bottom, 34 by 24 pixels.
		// GUIStyle.none draws only the texture.
		if((GUI.Button(new Rect(16,Screen.height-40,34,24), 	Screen.fullScreen ? toWin : toFS, GUIStyle.none)) || Input.GetKeyUp(KeyCode.F)){
			if(Screen.fullScreen){
				Screen.SetResolution(winx, winy, false, refresh);
			}else{
				Screen.SetResolution(fsx, fsy, true, refresh);
			}
		}
	}
}
