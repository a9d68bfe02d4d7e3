/*
 * Lays out the "more apps" cards from VGLib.vgLib.MoreApp in a two-row (landscape) or two-column
 * (portrait) grid inside Container. ShowMoreApp resets the card list and starts Spawner. Spawner
 * sizes the container and adds one card per frame. Each card is added to MoreAppItem, so
 * HideMoreApp can destroy every card before deactivating the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoreApp : MonoBehaviour {
	public List<GameObject> MoreAppItem;
    public GameObject[] ItemPrefab;
    public GameObject Container;
	private GameObject tmp;
	private RectTransform mrect;
	private float dtsize;
    
	/// <summary>
	/// The card at index d of a row sits at x = d * 295. hs = -1 mirrors the prefab's y to the
	/// opposite side and pulls its edges in by fixed insets. Passing b false leaves the card
	/// without data.
	/// </summary>
	private void InsItemHorizontal(int index,int d,GameObject prefab,bool b,int hs){
		tmp = Instantiate<GameObject> (prefab);
		mrect = tmp.GetComponent<RectTransform> ();
		mrect.SetParent (Container.transform,false);
		mrect.anchoredPosition = new Vector2 (d*295,hs*mrect.anchoredPosition.y);
		if(hs < 0){
			mrect.offsetMax = new Vector2(mrect.offsetMax.x,-20);
			mrect.offsetMin = new Vector2(mrect.offsetMin.x,10);
		}
		if(b){
			tmp.GetComponent<Item> ().SetItem (VGLib.vgLib.MoreApp [index]);
		}
		MoreAppItem.Add (tmp);
	}

	/// <summary>
	/// This is the portrait counterpart: it steps down by 295 per row and mirrors x instead of y.
	/// </summary>
	private void InsItemVerticle(int index,int d,GameObject prefab,bool b,int hs){
		tmp = Instantiate<GameObject> (prefab);
		mrect = tmp.GetComponent<RectTransform> ();
		mrect.SetParent (Container.transform,false);
		mrect.anchoredPosition = new Vector2 (hs*mrect.anchoredPosition.x,-d*295);
		if(hs < 0){
			mrect.offsetMax = new Vector2(-20,mrect.offsetMax.y);
			mrect.offsetMin = new Vector2(10,mrect.offsetMin.y);
		}
		if(b){
			tmp.GetComponent<Item> ().SetItem (VGLib.vgLib.MoreApp [index]);
		}
		MoreAppItem.Add (tmp);
	}

	IEnumerator Spawner() {
		     // Sizes the container for at least 8 apps. For example, 11 apps give 5 + 1 = 6
		     // columns, and 6 * 295 = 1770.
		     int count = 8;
		     if (count < VGLib.vgLib.MoreApp.Count)
		           count = VGLib.vgLib.MoreApp.Count;
		     dtsize = ((count / 2) + count%2)*(295);
		     mrect = Container.GetComponent<RectTransform>();
		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight || Input.deviceOrientation == DeviceOrientation.LandscapeLeft){
			mrect.sizeDelta = new Vector2(dtsize - 140,mrect.sizeDelta.y);
			mrect.anchoredPosition = new Vector2(dtsize/2,mrect.anchoredPosition.y);
			int d = 0;
			for(int i = 0; i< VGLib.vgLib.MoreApp.Count; i++){
				// Even indices use ItemPrefab[0] and odd indices use ItemPrefab[1], so ItemPrefab
				// needs two entries. d advances only after the odd card, so each pair shares a
				// column or row.
				if(i%2 == 0) {
					InsItemHorizontal(i,d,ItemPrefab[0],true,1);
				}else{
					InsItemHorizontal(i,d,ItemPrefab[1],true,-1);
					d++;
				}
				// Waiting a frame spreads card creation and thumbnail downloads across frames.
				yield return new WaitForEndOfFrame();
			}
		}else{
			mrect.sizeDelta = new Vector2(mrect.sizeDelta.x, dtsize + 10);
			mrect.anchoredPosition = new Vector2(mrect.anchoredPosition.x,-dtsize/2 - 140);

			int d = 0;
			for(int i = 0; i< VGLib.vgLib.MoreApp.Count; i++){
				if(i%2 == 0 ) {
					InsItemVerticle(i,d,ItemPrefab[0],true,1);
				}else{
					InsItemVerticle(i,d,ItemPrefab[1],true,-1);
					d++;
				}
				yield return new WaitForEndOfFrame();
			}
		}
	}

    public void HideMoreApp()
	{
		for (int i = 0; i < MoreAppItem.Count; i++) {
			MoreAppItem[i].GetComponent<Item>().DestroyItem();
		}
        gameObject.SetActive(false);
	}

	public void ShowMoreApp()
    {
		// Starts a new list so cards destroyed by HideMoreApp are not destroyed again.
		MoreAppItem = new List<GameObject> ();
        StartCoroutine(Spawner());
    }
}
