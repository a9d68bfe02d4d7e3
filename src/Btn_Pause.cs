/*
 * Pauses by setting Time.timeScale to 0 and until.PAUSE together and showing the pause canvas,
 * only once the game has started and is neither won nor over. Escape toggles both ways, while
 * OnClick only pauses.
 */
using UnityEngine;

public class Btn_Pause : MonoBehaviour
{
    public GameObject canvasPause;
    // Use this for initialization
    void Start ()
    {
        canvasPause.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(Input.GetKeyDown(KeyCode.Escape) && !until.GAMEOVER && !until.YOUWIN && until.START)
        {
            if(!until.PAUSE)
            {
                Time.timeScale = 0;
                until.PAUSE = true;
                canvasPause.SetActive(true);
            }
            else
            {
                Time.timeScale = 1;
                until.PAUSE = false;
                canvasPause.SetActive(false);
            }
        }
	}

    public void OnClick()
    {
        if (!until.GAMEOVER && !until.YOUWIN && until.START && !until.PAUSE)
        {
            Time.timeScale = 0;
            until.PAUSE = true;
            canvasPause.SetActive(true);
        }
    }
}
