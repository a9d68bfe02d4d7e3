/*
 * Resume handler: restores Time.timeScale to 1, clears until.PAUSE and hides the pause canvas.
 */
using UnityEngine;

public class Pause_play : MonoBehaviour {
    public GameObject canvas_pause;
    public void click() {
        Time.timeScale = 1;
        until.PAUSE = false;
        canvas_pause.SetActive(false);
    }
}
