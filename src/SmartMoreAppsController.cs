/*
 * Hands VGLib's smart-app entries to the tiles in itemList and starts each tile's image load. The
 * static flag is reset in Awake, so this happens on the first enable after Awake but not on later
 * re-enables.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmartMoreAppsController : MonoBehaviour {
	public List<SmartMoreAppItem> itemList;

	private static bool isLoaded = false;

	void Awake(){
		isLoaded = false;
	}

	void OnEnable(){
		if(!isLoaded){
			LoadItemList();
			isLoaded = true;
		}
	}
	
	private void AddItemsList(){

	}

	private void LoadItemList(){
		// Stops at the shorter of the two lists. Extra entries and extra tiles are left untouched.
		for(int i = 0; i < VGLib.vgLib.smartMoreApps.Count && i < itemList.Count; i++){
			itemList[i].appUrl = VGLib.vgLib.smartMoreApps[i].url;
			itemList[i].imageUrl = VGLib.vgLib.smartMoreApps[i].image;
			itemList[i].gameObject.SetActive(true);
			itemList[i].LoadItem();
		}
	}
}
