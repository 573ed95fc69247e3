/*
 * Each frame, checks two key chords: Ctrl+Alt+X reloads the scene that was active at start, and
 * Ctrl+Shift+F12 deletes all saved PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarSelectionManager : MonoBehaviour {
  int currLoadedLevel;

  void Start() {
    currLoadedLevel = SceneManager.GetActiveScene().buildIndex;
  }

  void Update() {
    // Because GetKeyUp is true only on the frame X is released, holding the chord reloads once,
    // not every frame.
    if (Input.GetKey(KeyCode.LeftControl) &&
      Input.GetKey(KeyCode.LeftAlt) &&
      Input.GetKeyUp(KeyCode.X)) {
      RestartLevel();
    }
    if (Input.GetKey(KeyCode.LeftControl) &&
        Input.GetKey(KeyCode.LeftShift) &&
        Input.GetKeyUp(KeyCode.F12)) {
      PlayerPrefs.DeleteAll();
    }
  }
  public void RestartLevel() {
    SceneManager.LoadScene(currLoadedLevel);
  }
}
