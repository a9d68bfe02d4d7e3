/*
 * Loads one Audience Network native ad in Awake and mirrors it into two parallel UI sets, win and
 * lose. The load callback starts the icon and cover downloads, copies the title and call-to-action
 * text and sets until.nativeLoaded. OnGUI then copies the cover and icon sprites on every GUI
 * call, so the images appear once their downloads finish. The ad is disposed when this object is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

using AudienceNetwork;

[RequireComponent (typeof(RectTransform))]
[RequireComponent (typeof(CanvasRenderer))]
public class NativeAds : MonoBehaviour
{
	private NativeAd nativeAd;
    public Text titleWin, titleLose;
    public Image coverImageWin, coverImageLose, iconImageWin, iconImageLose;
    public Text callToActionWin, callToActionLose;
    public Button callToActionButtonWin, callToActionButtonLose, panelWin, panelLose;
    

    void Awake ()
    {
        // Reset first so other code sees false until this instance's load callback fires.
        until.nativeLoaded = false;
        NativeAd nativeAd = new NativeAd ("YOUR_PLACEMENT_ID");
		this.nativeAd = nativeAd;

		// Passes the call-to-action buttons and panels of both sets, so either set can register
		// the ad.
		nativeAd.RegisterGameObjectForImpression (this.gameObject, callToActionButtonWin, callToActionButtonLose,panelLose, panelWin);

		nativeAd.NativeAdDidLoad = delegate() {
			StartCoroutine (nativeAd.LoadIconImage (nativeAd.IconImageURL));
			StartCoroutine (nativeAd.LoadCoverImage (nativeAd.CoverImageURL));
            titleWin.text = nativeAd.Title;
            titleLose.text = nativeAd.Title;
            callToActionWin.text = nativeAd.CallToAction;
            callToActionLose.text = nativeAd.CallToAction;
            until.nativeLoaded = true;
		};

		nativeAd.NativeAdDidFailWithError = delegate(string error) {
			Debug.Log ("Native ad failed to load with error: " + error);
		};

		nativeAd.NativeAdWillLogImpression = delegate() {
			Debug.Log ("Native ad logged impression.");
		};

		nativeAd.NativeAdDidClick = delegate() {
			Debug.Log ("Native ad clicked.");
		};

		nativeAd.LoadAd ();

	}



    /// <summary>
    /// Reassigning on every call is the only way the downloaded images reach the four Image
    /// components; no completion callback sets them.
    /// </summary>
    void OnGUI ()
    {
        coverImageWin.sprite = nativeAd.CoverImage;
        coverImageLose.sprite = nativeAd.CoverImage;

        iconImageWin.sprite = nativeAd.IconImage;
        iconImageLose.sprite = nativeAd.IconImage;
    }

	void OnDestroy ()
	{
		if (nativeAd) {
			nativeAd.Dispose ();
		}
		Debug.Log ("NativeAd was destroyed!");
	}

	public void AdChoices ()
	{
		Debug.Log ("Open Link");
		Application.OpenURL("https://m.facebook.com/ads/ad_choices");
	}

}
