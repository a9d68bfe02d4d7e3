/*
 * Runs the level-select map: a vertical drag scrolls the camera by parenting it to the helper
 * object pos, which follows the pointer, and the camera is clamped between y 0 and 89.6. Escape
 * closes the level dialog or returns to the menu. Start moves flag onto the object named after the
 * saved LevelFinish number. Exit shrinks the dialog, and its SETACTIVE callback resets
 * until.DialogPopUp and hides the popup stars, which ButtonClickLevel relies on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveCamera : MonoBehaviour
{
    private Vector3 target;
	public GameObject pos, flag, dialog, Indialog, Pstar1, Pstar2, Pstar3;

    // Use this for initialization
    void Start ()
	{
        Camera.main.aspect = 0.625F;
        Pstar1.SetActive(false);
        Pstar2.SetActive(false);
        Pstar3.SetActive(false);
        until.DialogPopUp = false;
		dialog.SetActive (false);
		if(PlayerPrefs.GetInt("LevelFinish") > 0)
		{
			// Find looks up the level number as an object name, so an object named, for example,
			// "12" must exist or Find returns null and this line throws.
			flag.transform.position = GameObject.Find(PlayerPrefs.GetInt("LevelFinish").ToString()).transform.position;
		}
		// Past level 7 the camera jumps to the flag's height, keeping x at 0 and z at -10.
		if(PlayerPrefs.GetInt("LevelFinish") > 7)
		{
			transform.position = new Vector3(0,flag.transform.position.y,-10);
		}
        VGLib.vgLib.HideBanner();

    }
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0)&& LevelAdsController.isPopupLevelAds == false && until.DialogPopUp == false)
        {
            // On press the camera is parented to pos after 0.05 s if the button is still held, so
            // it follows pos while the drag moves it; release unparents it.
            pos.transform.position = Camera.main.ScreenToViewportPoint (new Vector3 (0, Input.mousePosition.y, 0));
			StartCoroutine (done ());

        }
        if (Input.GetMouseButton(0) && LevelAdsController.isPopupLevelAds == false && until.DialogPopUp == false)
        {
            
            // When the camera leaves the 0–89.6 range it is detached from pos and snapped to the
            // nearest bound; it stays detached until the next press attaches it again.
            if (gameObject.transform.position.y < 0)
            {
                transform.parent = null;
                gameObject.transform.position = new Vector3(0, 0, -10);
            }
            else if (gameObject.transform.position.y > 89.6f)
            {
                transform.parent = null;
                gameObject.transform.position = new Vector3(0, 89.6f, -10);
            }

            // The y value is -20 times the pointer's fraction of screen height, so a drag from the
            // bottom to the top of the screen moves pos, and the attached camera, 20 units down.
            // Since the camera is attached only 0.05 s after the press, pos jumps to this value
            // while detached, and the camera then follows only the later change.
            target = Camera.main.ScreenToViewportPoint(new Vector3(0, -Input.mousePosition.y * 20, -10));

            pos.transform.position = target;
        }

        if (Input.GetMouseButtonUp (0))
		{
			transform.parent = null;
		}

        // While a level ad popup is up Escape does nothing; with the dialog open it only closes
        // the dialog.
        if (Input.GetKeyDown(KeyCode.Escape) && LevelAdsController.isPopupLevelAds == false)
        {
            if(until.DialogPopUp == true)
            {
                Exit();
            }
            else
            {
                Application.LoadLevel("Menu");
            }
        }
    }
   
	/// <summary>
	/// The 0.05 s wait means a quick tap released in that time never attaches the camera to pos.
	/// </summary>
	IEnumerator done()
	{
		yield return new WaitForSeconds (0.05f);
		if (Input.GetMouseButton(0))
		{
			gameObject.transform.parent = pos.transform;
		}
	}


	public void PlayGame()
	{
		// The level to play is the one ButtonClickLevel already stored in until.LEVEL.
		Application.LoadLevel ("PlayGame");
	}

	public void Exit()
	{
		// SETACTIVE on this object runs only after the 1 s shrink ends, so DialogPopUp stays true
		// and input stays blocked until then.
		iTween.ScaleTo(Indialog, iTween.Hash("scale", new Vector3 (0f, 0f, 0f),
			"time", 1, "easetype", iTween.EaseType.easeInCirc,"oncomplete", "SETACTIVE", "oncompletetarget", this.gameObject));
        
	}

	public void SETACTIVE()
	{
        until.DialogPopUp = false;
        Pstar1.SetActive(false);
        Pstar2.SetActive(false);
        Pstar3.SetActive(false);
		dialog.SetActive (false);
	}


}
