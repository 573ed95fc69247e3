/*
 * Toggles between fullscreen and windowed mode when F is released, using resolutions cached at
 * start.
 */
using UnityEngine;

public class Fullscreen : MonoBehaviour {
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
			// When the game starts fullscreen, a window size is derived. A dimension below 800
			// wide or 600 tall loses 8 or 40 pixels; otherwise it becomes 800 or 600. For example,
			// 1920×1080 gives 800×600, and 640×480 gives 632×440.
			winx = winx < 800 ? winx - 8 : 800;
			winy = winy < 600 ? winy - 40 : 600;
		}
	}
	void  Update (){
		if(Input.GetKeyUp(KeyCode.F)){
			if(Screen.fullScreen){
				Screen.SetResolution(winx, winy, false, refresh);
			}else{
				Screen.SetResolution(fsx, fsy, true, refresh);
			}
		}
	}
}
