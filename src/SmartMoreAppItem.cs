/*
 * Shows one promoted app tile, whose image URL and store link are set by SmartMoreAppsController
 * before LoadItem is called. LoadItem shows the loading indicator and downloads the image. When
 * loading finishes, the loaded icon replaces the indicator with the image and a download button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SmartMoreAppItem : MonoBehaviour {
	[HideInInspector]
	public Sprite icon;
	public Image imageAds;
	public GameObject downloadBtn;
	public GameObject loading;

	public string appUrl = string.Empty;
	public string imageUrl = string.Empty;

	public void LoadItem(){
		if(!string.IsNullOrEmpty(imageUrl))
		{
			loading.SetActive(true);
			StartCoroutine(LoadIcon(imageUrl));
		}
	}

	IEnumerator LoadIcon(string URL) {
		// Only URLs with a three-letter extension are downloaded. For "x/a.png", the last '.' is
		// at 3, which equals Length - 4. Other URLs show the existing icon field immediately.
		if(URL.LastIndexOf('.') != URL.Length - 4) {
			SetSprite(icon);
			yield break;
		}
		WWW imgurl = new WWW (URL);
		yield return imgurl;
		if (imgurl.error == null) {
			Texture2D texture = new Texture2D (1, 1, TextureFormat.RGB24, false);
			texture.LoadImage (imgurl.bytes);
			icon = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2(0.5f,0.5f));
			SetSprite(icon);
			imgurl.Dispose ();
		} else {
			Debug.Log (imgurl.error);
		}
	}

	public void SetSprite(Sprite newSprite){
		imageAds.sprite = icon;
		loading.SetActive(false);
		downloadBtn.SetActive(true);
	}

	public void OnClickItem(){
		// The click is ignored while no link is assigned. The analytics event is sent only when a
		// link is opened.
		if(!string.IsNullOrEmpty(appUrl)){
			Application.OpenURL (appUrl);
			VGLib.vgLib.SendEvent("More App Click","More App","Download");
		}
	}
}
