// Stand-in for the Google Mobile Ads plugin (not the real one), written from this project's calls.
// Loads answer on a later frame: they fill unless AdStandIn.NoFill is set. Showing an
// interstitial fires opened, then closed.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { BANNER }

public enum GoogleGender { Male }

public enum AndroidMonth { MARCH = 3 }

public static class GoogleMobileAd {
	public static event Action OnInterstitialOpened, OnInterstitialClosed, OnInterstitialFailedLoading;
	public static bool IsInited { get; private set; }
	public static bool IsInterstitialReady { get; private set; }
	internal static readonly Dictionary<int, GoogleMobileAdBanner> banners = new Dictionary<int, GoogleMobileAdBanner>();

	public static void Init() {
		IsInited = true;
	}

	/// <summary>
	/// Gender, keyword, birthday and child-directed settings are dropped in this stub, while the
	/// plugin passes them on to the native ad request.
	/// </summary>
	public static void SetGender(GoogleGender gender) {
	}

	public static void AddKeyword(string keyword) {
	}

	public static void SetBirthday(int year, AndroidMonth month, int day) {
	}

	public static void TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) {
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		var banner = new GoogleMobileAdBanner();
		Engine.Later(banner.Answer, 0);
		return banner;
	}

	public static void DestroyBanner(int id) {
		GoogleMobileAdBanner banner;
		if (!banners.TryGetValue(id, out banner)) return;
		banners.Remove(id);
		banner.destroyed = true;
	}

	public static void LoadInterstitialAd() {
		Engine.Later(() => {
			if (!AdStandIn.NoFill) IsInterstitialReady = true;
			else if (OnInterstitialFailedLoading != null) OnInterstitialFailedLoading();
		}, 0);
	}

	public static void ShowInterstitialAd() {
		if (!IsInterstitialReady) return;
		IsInterstitialReady = false;
		Debug.Log("Admob interstitial shown");
		if (OnInterstitialOpened != null) OnInterstitialOpened();
		if (OnInterstitialClosed != null) OnInterstitialClosed();
	}

	internal static void Reset() {
		IsInited = IsInterstitialReady = false;
		banners.Clear();
		OnInterstitialOpened = OnInterstitialClosed = OnInterstitialFailedLoading = null;
	}
}

public class GoogleMobileAdBanner {
	static int lastId;
	public event Action<GoogleMobileAdBanner> OnLoadedAction, OnFailedLoadingAction;
	public readonly int id = ++lastId;
	public bool IsLoaded { get; private set; }
	public bool IsOnScreen { get; private set; }
	internal bool destroyed;

	internal GoogleMobileAdBanner() {
		GoogleMobileAd.banners[id] = this;
	}

	internal void Answer() {
		if (destroyed) return;
		if (AdStandIn.NoFill) {
			if (OnFailedLoadingAction != null) OnFailedLoadingAction(this);
			return;
		}
		IsLoaded = true;
		if (OnLoadedAction != null) OnLoadedAction(this);
	}

	public void Show() {
		IsOnScreen = true;
		Debug.Log("Admob banner shown");
	}

	public void Hide() {
		IsOnScreen = false;
		Debug.Log("Admob banner hidden");
	}
}
