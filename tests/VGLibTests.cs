/*
 * Tests for VGLib, the ad and promotion hub. They check what it fetches from the test ad server
 * and what happens when that server is down. They also cover banner and interstitial fallback
 * between networks with capped retries, analytics logging, the free-coin offer button and the
 * connectivity check. The server is stopped in only one test and restarted on the same port.
 * Reflection reaches one private image-loading coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class VGLibTests : GameTest {
	static string Names(List<AdShow> list) {
		// Joins the network names in list order, giving for example "admob facebook".
		return string.Join(" ", list.Select(a => a.name));
	}

	[Fact]
	public void StartFetchesAdMoreAppsRateUrlAndOffersFromTheServer() {
		Open("Menu");
		Host.Wait(Host.Step);
		var lib = VGLib.vgLib;
		// The server's answer fills the full-screen URL and image, the share image, four More
		// Apps, the rate URL, two install offers, the reward time, three smart apps, and the order
		// of both ad lists.
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.fullscreen", lib.dataInfo.appUrl);
		Assert.Equal(320, lib.FullSceenImage.width);
		Assert.Equal(120, lib.dataInfo.twiter_share.twitterImage.width);
		Assert.Equal(4, lib.MoreApp.Count);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game", lib.RateURL);
		Assert.Equal(2, lib.InstallApp.Count);
		Assert.Equal("2026-12-13 00:00:00", PlayerPrefs.GetString("timereward"));
		Assert.Equal(3, lib.smartMoreApps.Count);
		Assert.Equal("admob facebook", Names(lib.lstBanner));
		Assert.Equal("admob facebook", Names(lib.lstFullScreen));
		NoScriptErrors();
	}

	[Fact]
	public void UnreachableServerFallsBackToAdmobAndLeavesPromotionsOff() {
		int port = Server.Port;
		Server.Stop();
		try {
			Open("Menu");
		} finally {
			// The server is restarted on the same port in finally, so later tests find it even if
			// Open throws.
			Server = AdServer.Start(port);
		}
		Assert.Equal("admob", Names(VGLib.vgLib.lstBanner));
		Assert.Equal("admob", Names(VGLib.vgLib.lstFullScreen));
		// Promotions stay off: More keeps scale 0 past its 3.2 s mark, and neither popup opens.
		Host.Wait(3.2f);
		Assert.Equal(0, Get("More").transform.localScale.x);
		Host.Tap("More");
		Host.Click("VGAdsController", "ShowFullScreen");
		Assert.False(Get("SmartMoreApp").activeSelf);
		Assert.False(Get("FullScreen").activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void FullScreenImageUrlWithoutAThreeLetterExtensionIsCountedAndNotLoaded() {
		Open("Menu");
		var lib = VGLib.vgLib;
		int loaded = lib.finishLoadedAds;
		lib.FullSceenImage = null;
		// The ".png?v=2" tail does not end in a three-letter extension. The coroutine still raises
		// finishLoadedAds by 1, so waiting on the count can finish, but it leaves the image null.
		lib.StartCoroutine((IEnumerator)typeof(VGLib).GetMethod("IELoadImageFullScreen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lib, new object[] { "http://ads.example/images/full.png?v=2" }));
		Assert.Equal(loaded + 1, lib.finishLoadedAds);
		Assert.Null(lib.FullSceenImage);
		NoScriptErrors();
	}

	[Fact]
	public void ParseOfTextThatIsNotJsonGivesNothing() {
		var parse = new Parse();
		var reward = new RewardInfo();
		var extra = "kept";
		// For text that is not JSON, each getter yields null or an empty list, and the ref string
		// is left as it was.
		Assert.Null(parse.GetFullScreen("Not Found"));
		Assert.Empty(parse.GetMoreApp("Not Found"));
		Assert.Null(parse.GetRateUrl("Not Found"));
		Assert.Empty(parse.GetInstallApp("Not Found", ref reward, ref extra));
		Assert.Equal("kept", extra);
	}

	[Fact]
	public void BannerShowsOnlyInPlayGameAndHidesAndShowsAgain() {
		Open("Menu");
		Host.Click("VGLib", "RequestBanner");
		// Outside PlayGame a banner request ends hidden and is never shown.
		Assert.True(Logged("Admob banner hidden"));
		Assert.False(Logged("Admob banner shown"));
		Application.LoadLevel("PlayGame");
		Host.Wait(Host.Step);
		Host.Click("VGLib", "ShowBanner");
		Assert.True(Logged("Admob banner shown"));
		Host.Click("VGLib", "HideBanner");
		// Two hides are logged: one from the Menu request and one from HideBanner.
		Assert.Equal(2, Log.Count(l => l == "Admob banner hidden"));
		NoScriptErrors();
	}

	[Fact]
	public void FailedBannerTriesTheNextNetworkAtMostFourTimesAndOnlyOnline() {
		Open("PlayGame");
		AdStandIn.NoFill = true;
		Application.internetReachability = NetworkReachability.NotReachable;
		Host.Click("VGLib", "RequestBanner");
		// While offline no request is counted.
		Assert.Equal(0, VGLib.vgLib.countRequestBanner);
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Host.Click("VGLib", "RequestBanner");
		Host.Wait(0.2f);
		// Five requests are counted: the first plus four retries.
		Assert.Equal(5, VGLib.vgLib.countRequestBanner);
		Assert.Equal(2, Log.Count(l => l == "Ad view failed to load with error: No fill"));
		Assert.DoesNotContain(Log, l => l.StartsWith("Audience Network test device"));
		NoScriptErrors();
	}

	[Fact]
	public void InterstitialShowsAdmobHidesTheBannerAndTracksOpened() {
		Open("PlayGame");
		Host.Click("VGLib", "RequestBanner");
		Host.Click("VGLib", "RequestInterstitial");
		bool opened = false;
		// The handler captures the flag during the open event. The next assert shows it is cleared
		// afterwards.
		GoogleMobileAd.OnInterstitialOpened += () => opened = VGLib.vgLib.openedInterstitial;
		Host.Click("VGLib", "ShowInterstitial");
		Assert.True(Logged("Admob banner hidden"));
		Assert.True(Logged("Admob interstitial shown"));
		Assert.True(opened);
		Assert.False(VGLib.vgLib.openedInterstitial);
		NoScriptErrors();
	}

	[Fact]
	public void FailedInterstitialFallsBackToFacebookRetriesFourTimesAndShowsNothingUnloaded() {
		Open("PlayGame");
		AdStandIn.NoFill = true;
		Host.Click("VGLib", "RequestInterstitial");
		// AdMob got no fill, so the reloaded interstitial that is shown comes from Audience
		// Network.
		AdStandIn.NoFill = false;
		Host.Wait(Host.Step);
		Host.Click("VGLib", "ShowInterstitial");
		Assert.True(Logged("Audience Network interstitial shown"));
		Log.Clear();
		// With nothing newly loaded, a second show displays no interstitial.
		Host.Click("VGLib", "ShowInterstitial");
		Assert.DoesNotContain(Log, l => l.Contains("interstitial shown"));
		AdStandIn.NoFill = true;
		Host.Click("VGLib", "RequestInterstitial");
		Host.Wait(0.2f);
		Assert.Equal(5, VGLib.vgLib.countRequestInterstitial);
		Assert.DoesNotContain(Log, l => l.StartsWith("Audience Network test device"));
		Host.Click("VGLib", "DestroyInterstitialFB");
		Host.Click("VGLib", "DestroyBannerFB");
		Assert.True(Logged("InterstitialAdTest was destroyed!"));
		Assert.True(Logged("AdViewTest was destroyed!"));
		NoScriptErrors();
	}

	[Fact]
	public void AnalyticsSessionScreenAndEventReachGoogleAnalytics() {
		Open("Splash");
		Assert.True(Logged("Analytics session start"));
		Assert.True(Logged("Analytics screen: Home Screen"));
		VGLib.vgLib.SendEvent("Share");
		Assert.True(Logged("Analytics event: Social, Click, Share, 1"));
		// With GA cleared, the screen and event calls must run without script errors.
		VGLib.vgLib.GA = null;
		VGLib.vgLib.SendLogScreen("Menu");
		VGLib.vgLib.SendEvent("Share");
		NoScriptErrors();
	}

	[Fact]
	public void FreeCoinButtonShowsWhileAnOfferIsNotInstalledAndPays() {
		Open("Menu");
		var lib = VGLib.vgLib;
		var button = new GameObject("FreeCoin");
		button.SetActive(false);
		lib.StartCoroutine(lib.HandleSetEnableGetFreeCoinButton(button, 5));
		Assert.True(button.activeSelf);
		// Marking offer 0 as installed makes it unavailable. Offer 1 is still counted.
		PlayerPrefs.SetInt(CoinManager.KEY_INSTALL + lib.InstallApp[0].installUrl, 1);
		Assert.False(lib.isItemAvailable(lib.InstallApp[0]));
		Assert.True(lib.CheckHasItemInstall());
		// Once offer 1 pays no coins, no offer is left, so the button turns off.
		lib.InstallApp[1].coin = 0;
		lib.StartCoroutine(lib.HandleSetEnableGetFreeCoinButton(button, 5));
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void InternetConnectionIsEitherReachableNetwork() {
		Open("Splash");
		// The default reachability counts as connected, and so does carrier data.
		Assert.True(VGLib.vgLib.IsInternetConnection());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(VGLib.vgLib.IsInternetConnection());
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(VGLib.vgLib.IsInternetConnection());
	}
}
