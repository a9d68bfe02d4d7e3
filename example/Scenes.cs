// The host's part of the game, as Unity's scenes would hold it: builds each scene the game loads
// with its scripts and the objects their fields name, wired as the scene is. Blank sprites and
// clips stand for the art and the sound. The scripts decide everything else.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Engine.LoadScene calls this while it defers new scripts, so nothing wired here gets Awake or
	/// OnEnable until the whole scene is built; an unknown name only logs a warning.
	/// </summary>
	public static void Build(string name) {
		switch (name) {
			case "Splash": Splash(); break;
			case "Menu": Menu(); break;
			case "SelectLevel": SelectLevel(); break;
			case "PlayGame": PlayGame(); break;
			default: Debug.LogWarning("The example has no scene " + name); break;
		}
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) {
		var go = new GameObject(name);
		// worldPositionStays false makes x and y local to the parent.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		// Activation comes last and scripts are added after return, so an object built inactive
		// holds back its scripts' Awake and OnEnable until something activates it.
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "") {
		var label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(string name, GameObject parent) {
		return Obj(name, parent).AddComponent<Image>();
	}

	static Sprite Blank(string name) {
		// A 1x1 texture gives Host's show a readable size, such as sound_on 1x1.
		return new Sprite { name = name, texture = new Texture2D(1, 1) };
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static GameObject Camera(float y = 0) {
		var cam = Obj("Main Camera", null, 0, y);
		// World z -10 puts the camera in front of the z 0 plane Obj gives everything else.
		cam.transform.position = new Vector3(0, y, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		return cam;
	}

	static void Splash() {
		Camera();
		var go = Obj("VGLib");
		var lib = go.AddComponent<VGLib>();
		lib.APPID_ANDROID = "com.example.pets";
		lib.packageName = "com.example.pets";
		lib.GA = go.AddComponent<GoogleAnalyticsV4>();
		lib.VideoAds = go.AddComponent<VungleController>();
		Obj("LoadGame").AddComponent<LoadGame>();
	}

	static void Menu() {
		Camera();
		Obj("Play", null, 0, -1).AddComponent<Btn_Play>().btnplay = Clip("btnplay");
		var sound = Obj("Sound", null, -2, -4);
		// Btn_sound gets this SpriteRenderer and both sprites, so show Sound tells which one is
		// set.
		sound.AddComponent<SpriteRenderer>();
		var toggle = sound.AddComponent<Btn_sound>();
		toggle.on = Blank("sound_on");
		toggle.off = Blank("sound_off");
		Obj("Rate", null, 0, -4).AddComponent<Btn_Rate>().btn = Clip("btn");
		var ads = Obj("VGAdsController").AddComponent<VGAdsController>();
		var more = Obj("More", null, 2, -4);
		// Scale zero keeps More invisible until a script scales it up.
		more.transform.localScale = new Vector3(0, 0, 0);
		var btnMore = more.AddComponent<Btn_More>();
		// The controller is handed over before its panels below are set; that order holds only
		// because Awake and OnEnable wait for the build to end.
		btnMore.vgaController = ads;
		btnMore.btn = Clip("btn");

		// The three ad panels start inactive, so their scripts wake only when something activates
		// them.
		ads.FullScreen = Obj("FullScreen", null, 0, 0, false);
		Picture("FullImage", ads.FullScreen);

		ads.MoreApp = Obj("MoreApp", null, 0, 0, false);
		var moreApp = ads.MoreApp.AddComponent<MoreApp>();
		moreApp.Container = Obj("Container", ads.MoreApp);
		moreApp.Container.AddComponent<RectTransform>();
		// Two prefabs kept out of the scene by Engine.Prefab; only their Instantiate copies
		// appear.
		moreApp.ItemPrefab = new[] { MoreAppItem("ItemLeft"), MoreAppItem("ItemRight") };

		ads.SmartMoreApp = Obj("SmartMoreApp", null, 0, 0, false);
		var smart = ads.SmartMoreApp.AddComponent<SmartMoreAppsController>();
		for (int i = 1; i <= 4; i++) {
			// Four inactive items at local y -1 to -4, each with an icon, an inactive loading
			// marker and an inactive download button.
			var item = Obj("SmartItem" + i, ads.SmartMoreApp, 0, -i, false).AddComponent<SmartMoreAppItem>();
			item.imageAds = Picture("SmartIcon" + i, item.gameObject);
			item.loading = Obj("SmartLoading" + i, item.gameObject, 0, 0, false);
			item.downloadBtn = Obj("SmartDownload" + i, item.gameObject, 0, 0, false);
			smart.itemList.Add(item);
		}
	}

	// A more-apps item prefab; child 1 is the loading placeholder that Item removes.
	static GameObject MoreAppItem(string name) {
		var go = Obj(name);
		// Child order matters: Icon is added first so Loading lands at index 1; a child added
		// before Icon would shift it.
		go.AddComponent<RectTransform>().anchoredPosition = new Vector2(-150, 150);
		var item = go.AddComponent<Item>();
		item.image = Picture("Icon", go);
		Obj("Loading", go);
		item.Title = Label("Title", go);
		item.Description = Label("Description", go);
		item.Star = Obj("Star", go);
		item.Star.AddComponent<RectTransform>();
		// Prefab recurses only over children present at the call, so it must come after all of
		// them are added.
		Engine.Prefab(go);
		return go;
	}

	static void SelectLevel() {
		// MoveCamera sits on the camera, and every level button gets that camera's transform as
		// mCamera.
		var map = Camera().AddComponent<MoveCamera>();
		map.pos = Obj("pos");
		map.flag = Obj("flag");
		map.dialog = Obj("Dialog");
		map.Indialog = Obj("Indialog", map.dialog);
		map.Indialog.transform.localScale = new Vector3(0, 0, 0);
		map.Pstar1 = Obj("PopupStar1", map.Indialog, -1, 1);
		map.Pstar2 = Obj("PopupStar2", map.Indialog, 0, 1);
		map.Pstar3 = Obj("PopupStar3", map.Indialog, 1, 1);
		// One pair of labels serves all ten buttons.
		var petShow = Label("PetShow", map.Indialog);
		var levelShow = Label("LevelShow", map.Indialog);
		for (int i = 1; i <= 10; i++) {
			// Levels are named 1 to 10, so tap 3 finds one; odd ones sit at x -1, even at x 1, and
			// y is (i - 1) * 10, putting level 3 at (-1, 20).
			var level = Obj(i.ToString(), null, i % 2 == 0 ? 1 : -1, (i - 1) * 10);
			var button = level.AddComponent<ButtonClickLevel>();
			button.star1 = Obj("LevelStar1", level, -0.5f, 0.5f);
			button.star2 = Obj("LevelStar2", level, 0, 0.5f);
			button.star3 = Obj("LevelStar3", level, 0.5f, 0.5f);
			button.bgLevelAn = Obj("Unlocked", level);
			button.pet = Obj("Pet", level, 0, -0.5f);
			button.pet.AddComponent<TextMesh>().text = "Pets " + i;
			button.button = Clip("button");
			// All buttons share the one popup and its stars, not copies.
			button.Pstar1 = map.Pstar1;
			button.Pstar2 = map.Pstar2;
			button.Pstar3 = map.Pstar3;
			button.dialog = map.dialog;
			button.Indialog = map.Indialog;
			button.petShow = petShow;
			button.levelShow = levelShow;
			button.mCamera = map.transform;
		}
	}

	static void PlayGame() {
		Camera();
		var intro = Obj("LoadingGame").AddComponent<LoadingGame>();
		intro.load = Obj("Load", null, 0, 10);
		intro.text = Label("GoalText", intro.load).gameObject;
		Obj("Score", null, 0, 4.5f).AddComponent<Text>().gameObject.AddComponent<Score>();

		var stars = Obj("SlideStar", null, 0, 4).AddComponent<SlideStar>();
		// StarFill and the three bar stars are children, with the stars at local x 0.6, 0.75 and
		// 1.
		stars.slide = Picture("StarFill", stars.gameObject).gameObject;
		stars.star1 = Obj("BarStar1", stars.gameObject, 0.6f);
		stars.star2 = Obj("BarStar2", stars.gameObject, 0.75f);
		stars.star3 = Obj("BarStar3", stars.gameObject, 1);

		var kill = Obj("FooterKill", null, 0, -4.5f).AddComponent<FooterKill>();
		kill.slide = Picture("KillFill", kill.gameObject).gameObject;
		kill.bom = Obj("bom", kill.gameObject, -1.5f);
		kill.roi = Obj("roi", kill.gameObject, -0.5f);
		kill.thanhgia = Obj("thanhgia", kill.gameObject, 0.5f);
		kill.nhan = Obj("nhan", kill.gameObject, 1.5f);
		kill.cyl_bom = Obj("cyl_bom", kill.gameObject, -1.5f, -0.3f);
		kill.cyl_roi = Obj("cyl_roi", kill.gameObject, -0.5f, -0.3f);
		kill.cyl_thanhgia = Obj("cyl_thanhgia", kill.gameObject, 0.5f, -0.3f);
		kill.cyl_nhan = Obj("cyl_nhan", kill.gameObject, 1.5f, -0.3f);

		var pauseCanvas = Obj("PauseCanvas");
		Obj("Pause", null, 2, 4.5f).AddComponent<Btn_Pause>().canvasPause = pauseCanvas;
		// Resume is a child of PauseCanvas, and Pause and Resume both hold that canvas.
		Obj("Resume", pauseCanvas).AddComponent<Pause_play>().canvas_pause = pauseCanvas;

		var effect = Obj("StarEffect");
		// StarEffect is made and turned into a prefab before YouWin takes it as star_effect.
		Engine.Prefab(effect);
		var win = Obj("YouWin").AddComponent<YouWin>();
		win.alice = Obj("WinAlice", win.gameObject, 6.4f, -2);
		win.sucess1 = Obj("Success", win.gameObject, 0, 7.6f);
		win.mask = Obj("WinMask", win.gameObject);
		// Both win panels start at local x 8, and each has its own stars and score label.
		win.win = Obj("WinPanel", win.gameObject, 8);
		win.win_n = Obj("WinPanelNative", win.gameObject, 8);
		win.star1 = Obj("WinStar1", win.win, -1, 1);
		win.star2 = Obj("WinStar2", win.win, 0, 1);
		win.star3 = Obj("WinStar3", win.win, 1, 1);
		win.star1_n = Obj("WinStar1Native", win.win_n, -1, 1);
		win.star2_n = Obj("WinStar2Native", win.win_n, 0, 1);
		win.star3_n = Obj("WinStar3Native", win.win_n, 1, 1);
		win.star_effect = effect;
		win.score = Label("WinScore", win.win);
		win.bestscore = Label("BestScore", win.win);
		win.score_n = Label("WinScoreNative", win.win_n);
		win.star = Clip("star");
		win.levelsucces = Clip("levelsucces");

		var over = Obj("GameOver").AddComponent<GameOver>();
		over.alice = Obj("LoseAlice", over.gameObject, 6.4f, -2);
		over.fail = Obj("Fail", over.gameObject, 0, 7.6f);
		over.mask = Obj("LoseMask", over.gameObject);
		over.over = Obj("LosePanel", over.gameObject, 8);
		over.over_n = Obj("LosePanelNative", over.gameObject, 8);
		over.score = Label("LoseScore", over.over);
		over.score_n = Label("LoseScoreNative", over.over_n);
		over.gamefail = Clip("gamefail");

		var native = Obj("NativeAds").AddComponent<NativeAds>();
		// One NativeAds drives both the win and the lose native panel.
		NativePanel(native, win.win_n, "Win");
		NativePanel(native, over.over_n, "Lose");

		var sparkle = Obj("Sparkle");
		Engine.Prefab(sparkle);
		for (int i = 1; i <= 3; i++) {
			// Three boxes at x -1, 0 and 1; the third gets Type 8, the others 1, and all share the
			// Sparkle prefab.
			var box = Obj("Box" + i, null, i - 2, 0).AddComponent<Box>();
			box.star = sparkle;
			box.Type = i == 3 ? 8 : 1;
		}
		Obj("RabbitText", null, 2, 4.5f).tag = "rabbitext";
		Obj("RabbitEffect", null, 0, 0).AddComponent<MoveEffectRabit>();
		var order = Obj("OrderText");
		// OrderText gets a Renderer on its object before sortingOrder is set to 5.
		order.AddComponent<Renderer>();
		order.AddComponent<OrderText>().sortingOrder = 5;
		var fps = Obj("FPS", null, -2, 4.5f).AddComponent<fpsdisplay1>();
		fps.textui = fps.gameObject.AddComponent<Text>();
		Obj("CoinManager").AddComponent<CoinManager>();
	}

	static void NativePanel(NativeAds native, GameObject panel, string side) {
		// Each panel gets a title, cover, icon and a call-to-action label with a Button, plus a
		// Button on the whole panel; Win fills the Win fields, any other side the Lose ones.
		var title = Label("NativeTitle" + side, panel);
		var cover = Picture("NativeCover" + side, panel);
		var icon = Picture("NativeIcon" + side, panel);
		var action = Label("NativeCallToAction" + side, panel);
		var button = action.gameObject.AddComponent<Button>();
		var whole = panel.AddComponent<Button>();
		if (side == "Win") {
			native.titleWin = title; native.coverImageWin = cover; native.iconImageWin = icon;
			native.callToActionWin = action; native.callToActionButtonWin = button; native.panelWin = whole;
		} else {
			native.titleLose = title; native.coverImageLose = cover; native.iconImageLose = icon;
			native.callToActionLose = action; native.callToActionButtonLose = button; native.panelLose = whole;
		}
	}
}
