using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AudienceNetwork;

public class VGLib : MonoBehaviour {
	private string packAndroid;
	private string packIOS;
	private string packWP;
	public string APPID_ANDROID;
	public string APPID_IOS;
	public string APPID_WP;
	public string VERSION_CODE = "1";
	public string VERSION_NAME = "1.0";
	public string UUID = "000000000000000";
	public string MERCHANTID = "1";
	public List<AdShow> lstBanner = new List<AdShow>();
	public List<AdShow> lstFullScreen = new List<AdShow>();
	private string urlFreeScreen = "http://ads.example/product/index.php/global_advertise/get_android_ad";
	private string urlMoreApp = "http://ads.example/product/index.php/global_advertise/get_more_app";
	private string urlRate = "http://ads.example/product/index.php/global_advertise/get_vote_url";
	private string urlGetFreeCoin = "http://ads.example/product/index.php/coins/get_free_coins";
	private const float INTERSTITIAL_DELAY = 2f;
	private string appId;
	public DataInfo dataInfo;
	public RewardInfo rewardInfo;
	public static VGLib vgLib;
	public string packageName;
	public int finishLoadedAds = 0;
	public string RateURL;
	public List<MoreVo> MoreApp;
	public List<InstallItem> InstallApp;
	public List<Sprite> IconInstallAppList = new List<Sprite>();
	public Texture2D FullSceenImage;
	public List<SmartMoreApp> smartMoreApps = new List<SmartMoreApp>();
	//ADMOB
	private GoogleMobileAdBanner banner = null;
	public TextAnchor textAnchor = TextAnchor.LowerCenter;
	public GADBannerSize bannerSize = GADBannerSize.BANNER;

	// GoogeAnalytic
	public GoogleAnalyticsV4 GA;

	public VungleController VideoAds;

	// Facebook Key
	public const string fbBannerId = "YOUR_FB_BANNER_PLACEMENT_ID";
	public const string fbInterstitialId =  "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
	private AdView adView;
	private InterstitialAd interstitialAdFB;

	private bool isLoadedFBInterstitial;
	private bool isRequestFBBanner;

	// request count, ads index
	public int countRequestBanner = 0;
	public int countRequestInterstitial = 0;
	public int indexBanner = 0;
	public int indexFullScreen = 0;
	public bool _isInterstitialshow = false;
	private int maxRequestFail = 4;

	private void Awake() {
		if(vgLib == null) {
			DontDestroyOnLoad (gameObject);
			vgLib = this;
		}
		else if(vgLib != this) {
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		PlatformDependent();
		InitAdmob ();
		StartCoroutine (GetFullScreen ());
		StartCoroutine (GetMoreApp ());
		StartCoroutine (GetRateUrl ());
		StartCoroutine (GetFreeCoin ());
		try{
			GA.StartSession();
		}catch{}
		SendLogScreen("Home Screen");
	}

	private void PlatformDependent() {
		#if UNITY_ANDROID
		appId = APPID_ANDROID;
		#endif

		#if UNITY_IOS
		appId = APPID_IOS;
		#endif

		#if UNITY_WP8
		appId = APPID_WP;
		#endif
	}

	IEnumerator GetFullScreen() {
		WWWForm form = new WWWForm ();
		form.AddField ("appId", appId);
		form.AddField ("uuid", UUID);
		form.AddField("merchantId", MERCHANTID);
		form.AddField ("versionCode", VERSION_CODE);
		form.AddField ("versionName", VERSION_NAME);
		form.AddField ("screenWidth", Screen.width.ToString ());
		form.AddField ("screenHigh", Screen.height.ToString ());
		form.AddField ("time", PlayerPrefs.GetString( "timereward", null));
		WWW www = new WWW (urlFreeScreen,form);
		yield return www;
		finishLoadedAds++;
		if (www.error == null) {
			Parse parse = new Parse ();
			dataInfo = parse.GetFullScreen (www.text);
			if (dataInfo != null && !string.IsNullOrEmpty(dataInfo.thumbnailUrl))
            {
                try
                {
                    StartCoroutine(IELoadImageFullScreen(dataInfo.thumbnailUrl));
                }
                catch
                {
                    finishLoadedAds += 1;
                }
            }
			else
            {
                finishLoadedAds += 1;
            }
				
			if (dataInfo != null) {
				if (dataInfo.twiter_share != null && !string.IsNullOrEmpty(dataInfo.twiter_share.picture)) {
					string[] urls = dataInfo.twiter_share.picture.Split (';');
					dataInfo.twiter_share.twitterImage = new Texture2D (1, 1, TextureFormat.RGB24, false);
					string url = urls[UnityEngine.Random.Range(0, urls.Length)];
					StartCoroutine (IELoadImageAndAddToList (url, dataInfo.twiter_share.twitterImage));
				}

				PlayerPrefs.SetString ("timereward", dataInfo.daily_reward.time);
				smartMoreApps = dataInfo.smartMoreApps;
				lstBanner = dataInfo.lstBanner;
				lstFullScreen = dataInfo.lstFullScreen;
			} else {
				finishLoadedAds += 1;
			}

		} else {
			finishLoadedAds++;
			finishLoadedAds++;
			lstBanner.Add (new AdShow("admob",1));
			lstFullScreen.Add (new AdShow("admob",1));
		}
	}

	IEnumerator IELoadImageFullScreen(string URL) {
		if(URL.LastIndexOf('.') != URL.Length - 4) {
			finishLoadedAds++;
			yield break;
		}
		WWW imgurl = new WWW (URL);
		yield return imgurl;
		finishLoadedAds++;
		if (imgurl.error == null) {
			FullSceenImage = new Texture2D (1, 1, TextureFormat.RGB24, false);
			FullSceenImage.LoadImage (imgurl.bytes);
			imgurl.Dispose ();
		}
	}

	IEnumerator IELoadImageAndAddToList(string URL,Texture2D destination) {
		if(URL.LastIndexOf('.') != URL.Length - 4) {
			finishLoadedAds+=1;
			yield break;
		}
		WWW imgurl = new WWW (URL);
		yield return imgurl;
		if (imgurl.error == null) {
			destination.LoadImage (imgurl.bytes);
			imgurl.Dispose ();
			finishLoadedAds+=1;
		} else {
			Debug.Log (imgurl.error);
			finishLoadedAds+=1;
		}
	}

	IEnumerator GetMoreApp() {
		WWWForm form = new WWWForm ();
		form.AddField ("appId", appId);
		form.AddField ("screenWidth", Screen.width.ToString ());
		form.AddField ("screenHigh", Screen.height.ToString ());
		WWW www = new WWW (urlMoreApp,form);
		yield return www;
		finishLoadedAds++;
		if (www.error == null) {
			Parse parse = new Parse ();
			Debug.Log(www.text);
			MoreApp = parse.GetMoreApp (www.text);
		}
	}
	
	IEnumerator GetRateUrl() {
		WWWForm form = new WWWForm ();
		form.AddField ("appId", appId);
		WWW www = new WWW (urlRate,form);
		yield return www;
		if (www.error == null) {
			Parse parse = new Parse ();
			RateURL = parse.GetRateUrl (www.text);
		}
	}

	IEnumerator GetFreeCoin() {
		WWWForm form = new WWWForm ();
		form.AddField ("appId", appId);
		WWW www = new WWW (urlGetFreeCoin,form);
		yield return www;
		if (www.error == null) {
			Parse parse = new Parse ();
			Debug.Log(www.text);
			string extraData = string.Empty;
			InstallApp = parse.GetInstallApp(www.text,ref rewardInfo,ref extraData);
			for (int i = 0; i < InstallApp.Count; i++) {
				IconInstallAppList.Add(null);
			}
			Debug.Log(extraData);
		}
	}

	public void SendLogScreen(string name){
		try{
			GA.LogScreen(name);
		}catch{}
	}

	public void Rate(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + packageName);
	}

	private void InitAdmob(){
		try {
			if(!GoogleMobileAd.IsInited) {
				GoogleMobileAd.Init();
			}
			GoogleMobileAd.SetGender(GoogleGender.Male);
			GoogleMobileAd.AddKeyword("game");
			GoogleMobileAd.SetBirthday(1989, AndroidMonth.MARCH, 18);
			GoogleMobileAd.TagForChildDirectedTreatment(false);
			GoogleMobileAd.OnInterstitialOpened += OnInterstitialOpened;
			GoogleMobileAd.OnInterstitialClosed += OnInterstitialClosed;
			GoogleMobileAd.OnInterstitialFailedLoading += OnInterstitialFailedLoading;
		}
		catch(System.Exception e) {
			Debug.Log("vg InitAdmob : " + e.Message);
		}
	}

	//banner request
	public void RequestBanner() {
		try{
			if(lstBanner.Count > 0 && IsInternetConnection()){
				if(indexBanner > lstBanner.Count - 1){
					indexBanner = 0;
				}
				if(lstBanner[indexBanner].name.Equals("admob")){
					RequestBannerAdmob();
				}else if(lstBanner[indexBanner].name.Equals("facebook")){
					RequestBannerFB();
				}
			}
		}catch(System.Exception e) {
			Debug.Log("vg RequestBanner " + e.Message);
		}
	}

	public void RequestBannerAdmob() {
		try {
			if (banner != null) {
				GoogleMobileAd.DestroyBanner(banner.id);
			}
			banner = GoogleMobileAd.CreateAdBanner(textAnchor, bannerSize);
			banner.OnLoadedAction += OnLoadedAction;
			banner.OnFailedLoadingAction += OnFailedLoadingAction;
		}
		catch(System.Exception e) {
			Debug.Log("vg RequestBannerAdmob : " + e.Message);
		}
	}

	private void OnLoadedAction(GoogleMobileAdBanner banner) {
		banner.OnLoadedAction -= this.OnLoadedAction;
		try {
			if (Application.loadedLevelName == "PlayGame") {
				banner.Show();
			}else{
				banner.Hide();
			}
		}
		catch(System.Exception e) {
			Debug.Log("vg OnLoadedAction : " + e.Message);
		}
	}

	private void OnFailedLoadingAction(GoogleMobileAdBanner banner) {
		banner.OnFailedLoadingAction -= this.OnFailedLoadingAction;
		countRequestBanner++;
		indexBanner++;
        try{
			if(IsInternetConnection() && countRequestBanner <= maxRequestFail){		
				RequestBanner();		
			}
		}catch(System.Exception e) {
			Debug.Log("vg OnFailedLoadingAction : " + e.Message);
		}
	}

	public void RequestBannerFB() {
		try{
			isRequestFBBanner = true;
			if (adView) {
				adView.Dispose();
			}
			adView = new AdView (fbBannerId, AdSize.BANNER_HEIGHT_50);
			// Register the ad view's scene so you can receive ad callbacks.
			adView.Register (this.gameObject);
			adView.AdViewDidLoad = delegate() {
				double yPos = Utility.AdUtility.convert(Screen.height);
				adView.Show (yPos-50);
			};
			adView.AdViewDidFailWithError = delegate (string error) {
				Debug.Log ("Ad view failed to load with error: " + error);
				countRequestBanner++;
				indexBanner++;
				if(IsInternetConnection() && countRequestBanner <= maxRequestFail){
					RequestBanner();
				}
			};
			adView.AdViewWillLogImpression = delegate() {
				Debug.Log("Ad view logged impression.");
			};
			adView.AdViewDidClick = delegate() {
				Debug.Log("Ad view clicked.");
			};
			
			if (Debug.isDebugBuild) {
				AdSettings.AddTestDevice(SystemInfo.deviceUniqueIdentifier);
			}
			adView.LoadAd();
		}catch(System.Exception e) {
			Debug.Log("vg RequestFBBanner " + e.Message);
		}
	}

	// Show banner
	public void ShowBanner() {
		try{
			if(lstBanner[indexBanner].name.Equals("admob")){
				if(banner != null && banner.IsLoaded && !banner.IsOnScreen){
					banner.Show();
				}else{
					RequestBanner();
				}
			}else if(lstBanner[indexBanner].name.Equals("facebook")){
				if(!isRequestFBBanner) RequestBanner();
			}
		}catch(System.Exception e) {
			Debug.Log("vg ShowBanner : " + e.Message);
		}
	}

	// Hide banner
	public void HideBanner() {
		try{
			if(banner != null && banner.IsLoaded && banner.IsOnScreen) {
				banner.Hide();
			}
		}catch(System.Exception e) {
			Debug.Log("vg HideBanner " + e.Message);
		}
	}

	// Destroy the banner view.
	public void DestroyBannerFB() {
		try{
			if (adView) {
				adView.Dispose();
				adView = null;
				isRequestFBBanner = false;
			}
			Debug.Log("AdViewTest was destroyed!");
		}catch(System.Exception e) {
			Debug.Log("vg DestroyBannerFB : " + e.Message);
		}
	}

    public void RequestInterstitial()
    {
		try{
			if(lstFullScreen.Count > 0 && IsInternetConnection()){
				if(indexFullScreen > lstFullScreen.Count - 1){
					indexFullScreen = 0;
				}
				if(lstFullScreen[indexFullScreen].name.Equals("admob")){
					GoogleMobileAd.LoadInterstitialAd();
				}else if(lstFullScreen[indexFullScreen].name.Equals("facebook")){
					RequestInterstitialFB();
				}
			}
		}catch(System.Exception e) {
			Debug.Log("vg RequestInterstitial " + e.Message);
		}
    }

	public bool openedInterstitial;

	public void OnInterstitialClosed() {
		openedInterstitial = false;
	}

	public void OnInterstitialOpened() {
		openedInterstitial = true;
	}

	public void OnInterstitialFailedLoading() {
		countRequestInterstitial++;
		indexFullScreen++;
		try{
			if(IsInternetConnection() && countRequestInterstitial <= maxRequestFail){
				RequestInterstitial();
			}
		}catch(System.Exception e) {
			Debug.Log("vg OnInterstitialFailedLoading : " + e.Message);
		}
	}

	public void RequestInterstitialFB() {
		try{			
			isLoadedFBInterstitial = false;
			if (interstitialAdFB != null) {
				interstitialAdFB.Dispose();
			}
			interstitialAdFB = new InterstitialAd(fbInterstitialId);
			interstitialAdFB.Register(this.gameObject);
			interstitialAdFB.InterstitialAdDidLoad = delegate() {
				Debug.Log("Interstitial facebook ad loaded.");
				isLoadedFBInterstitial = true;
			};
			interstitialAdFB.InterstitialAdDidFailWithError = delegate(string error) {
				Debug.Log("Interstitial facebook ad failed to load with error: " + error);
				isLoadedFBInterstitial = false;
				countRequestInterstitial++;
				indexFullScreen++;
				try{
					if(IsInternetConnection() && countRequestInterstitial <= maxRequestFail){
						RequestInterstitial();
					}
				}catch(System.Exception e) {
					Debug.Log("vg InterstitialAdDidFailWithError : " + e.Message);
				}
			};
			interstitialAdFB.InterstitialAdWillLogImpression = delegate() {
				Debug.Log("Interstitial ad logged impression.");
			};
			interstitialAdFB.InterstitialAdDidClick = delegate() {
				Debug.Log("Interstitial ad clicked.");
			};
			if (Debug.isDebugBuild) {
				AdSettings.AddTestDevice(SystemInfo.deviceUniqueIdentifier);
			}
			interstitialAdFB.LoadAd();
		}catch(System.Exception e) {
			Debug.Log("vg RequestInterstitialFB " + e.Message);
		}
	}

	public void ShowInterstitial() {
		try{
			DestroyBannerFB();
			HideBanner();
			if (GoogleMobileAd.IsInterstitialReady) {
				GoogleMobileAd.ShowInterstitialAd();
			} else if(isLoadedFBInterstitial){
				interstitialAdFB.Show();
				isLoadedFBInterstitial = false;
			}else{
				openedInterstitial = false;
			}
		}catch(System.Exception e) {
			Debug.Log("vg ShowInterstitial : " + e.Message);
		}
	}
	
	public void DestroyInterstitialFB() {
		try {
			if (interstitialAdFB != null) {
				interstitialAdFB.Dispose();
				interstitialAdFB = null;
			}
			Debug.Log("InterstitialAdTest was destroyed!");
		}catch(System.Exception e) {
			Debug.Log("vg DestroyInterstitial " + e.Message);
		}
	}

	public void SendEvent(string label,string category = "Social",string action = "Click"){
		try{
			GA.LogEvent(new EventHitBuilder()
			            .SetEventAction(action)
			            .SetEventCategory(category)
			            .SetEventLabel(label)
			            .SetEventValue(1)
			            .Validate());
		}catch{}
	}
	
	public bool IsInternetConnection() {
		bool isOnline = false;
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork){
			isOnline = true;
		}
		return isOnline;
	}
	
	public IEnumerator HandleSetEnableGetFreeCoinButton(GameObject obj,int timeOut,GameObject replace = null)	{
		if(CheckHasItemInstall()) {
			obj.SetActive(true);
        } else {
			obj.SetActive(false);
		}
        yield return null ;
	}

    public bool CheckHasItemInstall()
    {
        for (int i = 0; i < vgLib.InstallApp.Count; i++)
        {
            if (vgLib.isItemAvailable(vgLib.InstallApp[i]))
            {
                return true;
            }
        }
        return false;
    }

    public bool isItemAvailable(InstallItem data)
	{
		if (PlayerPrefs.GetInt ("installed-" + data.installUrl, 0) ==0 && data.coin > 0)
        {
            return true;
        }
		return false;
	}
}
