/*
 * Shape of the JSON that Parse.GetFullScreen maps; its three lists start empty, so a missing key
 * leaves an empty list rather than null.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DataInfo {
	public string thumbnailUrl;
	public string appUrl;
	public TwiterShare twiter_share;
	public RewardInfo daily_reward;
	public List<SmartMoreApp> smartMoreApps = new List<SmartMoreApp>();
	public List<AdShow> lstBanner = new List<AdShow>();
	public List<AdShow> lstFullScreen = new List<AdShow>();

	[System.Serializable]
	public class TwiterShare {
		public string picture;
		public Texture2D twitterImage;
	}
}
