/*
 * Polls every 0.15 s until GameManager.raceStarted is true, then enables this object's GameManager
 * and stops polling and itself.
 */
using UnityEngine;

public class EnableGameManagerScript : MonoBehaviour {
  GameManager script;
  private void Start() {
    script = this.gameObject.GetComponent("GameManager") as GameManager;
    InvokeRepeating("IsRaceStarted", 0.1f, 0.15f);
  }
  void IsRaceStarted() {
    if (GameManager.raceStarted) {
      script.enabled = true;
      CancelInvoke();
      enabled = false;
    }
  }
}
