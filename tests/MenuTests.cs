/*
 * Tests for the main menu and the promotion layer around it. They cover the aspect fix, the sound
 * toggle and its persistence, store links for rating and promotions, the timed More button, the
 * full-screen ad, the More Apps grid in both orientations, and the smart More Apps icons. They
 * also check the order in which the Escape key closes each open popup before the app quits. Store
 * links are checked as the Store prefix followed by a per-item package suffix.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Every store-link check appends a suffix such as "pets" or "more2" to this prefix.
	/// </summary>
	const string Store = "OpenURL https://play.google.com/store/apps/details?id=com.example.";

	static string[] Children(Transform t) {
		// Returns child names in sibling-index order, so the results can be searched by name
		// prefix.
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).ToArray();
	}

	static Vector2 At(Transform t) {
		// The cast throws InvalidCastException for a child that is not a RectTransform.
		return ((RectTransform)t).anchoredPosition;
	}

	[Fact]
	public void PlaySetsAspectThenTapSoundsAndLoadsSelectLevel() {
		Open("Menu");
		// The aspect is forced to 1 before the first frame, so reading 0.625 afterwards proves the
		// scene resets it.
		Camera.main.aspect = 1;
		Host.Wait(Host.Step);
		Assert.Equal(0.625f, Camera.main.aspect);
		Host.Tap("Play");
		Assert.True(Logged("Sound btnplay"));
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		NoScriptErrors();
	}

	[Fact]
	public void SoundToggleFlipsStateSpriteAndListenerAndANewButtonShowsIt() {
		Open("Menu");
		Host.Wait(Host.Step);
		Assert.Equal("sound_on", Get<SpriteRenderer>("Sound").sprite.name);
		Host.Tap("Sound");
		Assert.False(until.sound);
		Assert.True(AudioListener.pause);
		Assert.Equal("sound_off", Get<SpriteRenderer>("Sound").sprite.name);
		// After a reload the new Sound button must show the stored off state rather than a
		// default.
		Application.LoadLevel("Menu");
		Host.Wait(0.04f);
		Assert.Equal("sound_off", Get<SpriteRenderer>("Sound").sprite.name);
		Host.Tap("Sound");
		Assert.True(until.sound);
		Assert.False(AudioListener.pause);
		Assert.Equal("sound_on", Get<SpriteRenderer>("Sound").sprite.name);
	}

	[Fact]
	public void RateTapSoundsAndOpensStorePageOfPackage() {
		Open("Menu");
		Host.Tap("Rate");
		Assert.True(Logged("Sound btn"));
		Assert.True(Logged(Store + "pets"));
	}

	[Fact]
	public void MoreButtonHidesBannerGrowsAfterTwoSecondsAndOpensSmartMoreApps() {
		Open("PlayGame");
		Host.Click("VGLib", "RequestBanner");
		Assert.True(Logged("Admob banner shown"));
		// The banner was requested in PlayGame, and loading the menu must hide it.
		Application.LoadLevel("Menu");
		Host.Wait(0.04f);
		Assert.True(Logged("Admob banner hidden"));
		var more = Get("More").transform;
		// After 1.9 s the button is still at scale 0, and by 3.1 s it has grown to full scale.
		Host.Wait(1.9f);
		Assert.Equal(0, more.localScale.x);
		Host.Wait(1.2f);
		Assert.Equal(1, more.localScale.x);
		Assert.False(Get("SmartMoreApp").activeSelf);
		Host.Tap("More");
		Assert.True(Logged("Sound btn"));
		Assert.True(Get("SmartMoreApp").activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void HomeShowsSmartMoreAppsFirstAndBackKeyClosesPromotionsThenQuits() {
		Open("Menu");
		// Shortening the delay lets the smart More Apps popup appear inside the 0.3 s wait.
		Get<VGAdsController>("VGAdsController").delayShowFull = 0.2f;
		Host.Wait(0.3f);
		Assert.True(Get("SmartMoreApp").activeSelf);
		// Each Escape closes only the topmost promotion: SmartMoreApp, then MoreApp, then
		// FullScreen. Only when none is left does a further press quit.
		Host.Key(KeyCode.Escape);
		Assert.False(Get("SmartMoreApp").activeSelf);
		Host.Click("VGAdsController", "ShowFullScreen");
		Assert.True(Get("FullScreen").activeSelf);
		Assert.Equal(320, Get<Image>("FullImage").sprite.texture.width);
		Host.Click("VGAdsController", "MoreAppShow");
		Assert.True(Get("MoreApp").activeSelf);
		Host.Key(KeyCode.Escape);
		Assert.False(Get("MoreApp").activeSelf);
		Host.Key(KeyCode.Escape);
		Assert.Null(Get("FullScreen"));
		Assert.False(Logged("Application.Quit"));
		Host.Key(KeyCode.Escape);
		Assert.True(Logged("Application.Quit"));
		// On a second menu load the smart More Apps popup does not show again.
		Application.LoadLevel("Menu");
		Host.Wait(Host.Step);
		Get<VGAdsController>("VGAdsController").delayShowFull = 0.2f;
		Host.Wait(0.3f);
		Assert.False(Get("SmartMoreApp").activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void FullScreenAdShowsOnceAndItsClickOpensTheApp() {
		Open("Menu");
		Host.Wait(Host.Step);
		Host.Click("VGAdsController", "ShowFullScreen");
		// Calling it twice must log the analytics screen only once.
		Host.Click("VGAdsController", "ShowFullScreen");
		Assert.Single(Log, "Analytics screen: Home FullScreen");
		Host.Click("VGAdsController", "ClickImageFull");
		Assert.True(Logged(Store + "fullscreen"));
		Assert.True(Logged("Analytics event: Advertisment, Download, Click FullScreen, 1"));
		Assert.Null(Get("FullScreen"));
		Host.Click("VGAdsController", "ExitOK");
		Assert.True(Logged("Application.Quit"));
	}

	[Fact]
	public void MoreAppsListsItemsInTwoColumnsOpensAndDestroysThem() {
		Open("Menu");
		Host.Click("VGAdsController", "MoreAppShow");
		Host.Wait(0.7f);
		var list = Get("Container").transform;
		Assert.Equal(4, list.childCount);
		// With two columns, child 3 is the right item of the second row, at x 150 and y -295.
		Assert.Equal(new Vector2(150, -295), At(list.GetChild(3)));
		var jungle = list.GetChild(1).GetComponent<Item>();
		Assert.Equal("Example Jungle ...", jungle.Title.text);
		// The description is cut to its first 50 characters followed by "...".
		Assert.Equal("Race through sixty tracks, unlock new cars and bea...", list.GetChild(2).GetComponent<Item>().Description.text);
		// Each item carries exactly four children whose names start with "Star".
		Assert.Equal(4, Children(jungle.transform).Count(n => n.StartsWith("Star")));
		Assert.Equal("Example Jungle Runner Adventure", jungle.image.sprite.name);
		// The Loading child is gone once the icon has arrived.
		Assert.DoesNotContain("Loading", Children(jungle.transform));
		// Clicking the right-column clone opens the store page with the "more2" suffix.
		Host.Click("ItemRight(Clone)", "ItemClick");
		Assert.True(Logged(Store + "more2"));
		Host.Click("VGAdsController", "MoreAppHide");
		// Hiding the list destroys every item it created.
		Assert.Equal(0, list.childCount);
		NoScriptErrors();
	}

	[Fact]
	public void MoreAppsInLandscapeGoInTwoRows() {
		Open("Menu");
		Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		Host.Click("VGAdsController", "MoreAppShow");
		Host.Wait(0.1f);
		var item = Get("Container").transform.GetChild(3);
		// In landscape the grid coordinates swap, so (150, -295) becomes (295, -150).
		Assert.Equal(new Vector2(295, -150), At(item));
		Assert.Equal(new Vector2(0, 15), At(item.GetChild(5)));
	}

	[Fact]
	public void SmartMoreAppsLoadOnceWithIconsAndOpenTheApp() {
		Open("Menu");
		Host.Click("VGAdsController", "ShowSmartMoreApps");
		Assert.Equal(64, Get<Image>("SmartIcon3").sprite.texture.width);
		Assert.True(Get("SmartDownload3").activeSelf);
		Assert.False(Get("SmartLoading3").activeSelf);
		Assert.False(Get("SmartItem4").activeSelf);
		Host.Key(KeyCode.Escape);
		// Changing the URL after the first show still opens the "smart1" page. This shows the
		// items are built once and then kept.
		VGLib.vgLib.smartMoreApps[0].url = "changed";
		Host.Click("VGAdsController", "ShowSmartMoreApps");
		Host.Click("SmartItem1", "OnClickItem");
		Assert.True(Logged(Store + "smart1"));
		Assert.True(Logged("Analytics event: More App, Download, More App Click, 1"));
		NoScriptErrors();
	}

	[Fact]
	public void SmartItemWithBadIconUrlShowsItsDownloadButtonWithoutIconAndTheOthersLoad() {
		Open("Menu");
		// This icon URL ends in a four-letter extension, and its item still shows the download
		// button with no sprite.
		VGLib.vgLib.smartMoreApps[0].image = "http://ads.example/images/smart1.jpeg";
		Host.Click("VGAdsController", "ShowSmartMoreApps");
		Assert.Null(Get<Image>("SmartIcon1").sprite);
		Assert.True(Get("SmartDownload1").activeSelf);
		Assert.False(Get("SmartLoading1").activeSelf);
		Assert.True(Get("SmartDownload2").activeSelf);
		NoScriptErrors();
	}
}
