/*
 * Fills one app card from a MoreVo record and lets the player open that app's link. SetItem is the
 * entry point: it writes the shortened title and description, adds star icons and starts a
 * coroutine that downloads the thumbnail. When the image arrives it becomes the card's sprite.
 * DestroyItem frees the downloaded sprite and texture along with the card.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Item : MonoBehaviour {
    const int TITLE_CHAR_LIMIT = 15;
    const int DES_CHAR_LIMIT = 50;

    private MoreVo item;
    public Text Description, Title;
    public Image image;
    public GameObject Star;

	private Sprite sprite;
	private Texture2D text2d;
	private WWW www;

    // Use this for initialization
	public void SetItem (MoreVo _item) {
      item = _item;
      Description.text = getLimit(item.description,DES_CHAR_LIMIT);
      Title.text = getLimit(item.title,TITLE_CHAR_LIMIT);
      // The star field must hold an integer string, because int.Parse throws on anything else.
      setStar(int.Parse(item.star));
	  StartCoroutine(LoadImage ());
	}

	/// <summary>
	/// Makes stars - 1 copies of the Star template and offsets copy i by 15 * i units from the
	/// template's position. For example, 4 stars give 3 copies at 15, 30 and 45. The offset is
	/// vertical in landscape and horizontal otherwise.
	/// </summary>
	private void setStar(int stars){
        GameObject itemStar;
        RectTransform rect;
		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft || Input.deviceOrientation == DeviceOrientation.LandscapeRight){
			for(int i = 1; i < stars ; i++){
	            itemStar = Instantiate<GameObject>(Star);
	            itemStar.transform.SetParent(transform,false);
				rect = itemStar.GetComponent<RectTransform>();
				rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, rect.anchoredPosition.y + TITLE_CHAR_LIMIT * i);
			}
		}else{
            for (int i = 1; i < stars; i++)
            {
                itemStar = Instantiate<GameObject>(Star);
                itemStar.transform.SetParent(transform, false);
                rect = itemStar.GetComponent<RectTransform>();
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x + TITLE_CHAR_LIMIT * i, rect.anchoredPosition.y);
            }
        }
	}

	IEnumerator LoadImage() {
		string URL = item.thumbnailUrl;
		if(URL.LastIndexOf('.') == 4) {
			URL = string.Empty;
		}
		www = new WWW(URL);
		yield return www;
		if (www.error == null) {
			text2d = new Texture2D (1, 1, TextureFormat.RGB24, false );
			// The 1x1 texture is resized by LoadImage to the downloaded image's dimensions, so the
			// sprite rect below covers the whole picture.
			text2d.LoadImage(www.bytes);
			yield return new WaitForSeconds(0.5f);
			sprite = Sprite.Create (text2d, new Rect (0, 0, text2d.width, text2d.height), new Vector2 (0.5f, 0.5f));
			sprite.name = item.title;
			image.sprite = sprite;
			// Removes the card's second child once the sprite is set.
			Destroy(transform.GetChild(1).gameObject);
			www.Dispose();
		} else {
			www.Dispose();
		}
	}

	/// <summary>
	/// A 17-character title with a limit of 15 becomes its first 15 characters plus "...", giving
	/// 18 characters. Input at or under the limit is returned unchanged.
	/// </summary>
	string getLimit(string input,int limit){
		if(input.Length > limit){
            return input.Substring(0,limit) + "...";
        }
		return input;
	}

    public void DestroyItem(){
		Destroy (sprite);
		Destroy (text2d);
		Destroy (gameObject);
	}

	public void ItemClick(){
		Application.OpenURL(item.appUrl);
	}
}
