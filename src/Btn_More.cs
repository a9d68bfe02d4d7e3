/*
 * Hides the banner on start, and after 2 s scales this button up to full size with iTween only if
 * VGLib lists any more-apps entries; a click plays a sound and shows more apps through the ads
 * controller.
 */
using UnityEngine;

public class Btn_More : MonoBehaviour
{

    public VGAdsController vgaController;

    public AudioClip btn;

    // Use this for initialization
    void Start ()
	{
		VGLib.vgLib.HideBanner ();

       
        Invoke("SetActiveMoreApp", 2);
	}

	void OnMouseUp ()
	{
		Singleton<AudioManager>.Instance.Play(btn);
        vgaController.ShowSmartMoreApps();
    }

	public void SetActiveMoreApp()
    { 
            if(VGLib.vgLib.smartMoreApps.Count > 0)
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3 (1f, 1f, 1f),
            "time", 1, "easetype", iTween.EaseType.easeOutCirc, "oncomplete", "SETACTIVE", "oncompletetarget", this.gameObject));
    }

	public void SETACTIVE()
	{
		
	}

}
