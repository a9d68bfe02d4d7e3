// Base of the tests: the engine stand-in is static, so tests run one at a time, each from a fresh
// engine with the game's statics at their start values. The ad server stand-in runs in process
// and the game reaches it through the default proxy, as http_proxy does for the example.
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	protected static AdServer Server = AdServer.Start(0);
	protected static readonly List<string> Log = new List<string>();

	static GameTest() {
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Server.Port);
		Application.logMessageReceived += (message, stack, type) => Log.Add(type == LogType.Log ? message : type + ": " + message);
	}

	protected GameTest() {
		Log.Clear();
		until.SCORE = until.click = 0;
		until.GAMEOVER = until.PAUSE = until.YOUWIN = until.START = until.DialogPopUp = until.nativeLoaded = false;
		until.bom = until.nhan = until.thanhgia = until.roi = false;
		until.sound = until.FistMoreApp = true;
		until.LEVEL = 13;
		VGAdsController.isFirstTime = false;
		LevelAdsController.isPopupLevelAds = false;
		SlideStar.value = FooterKill.value = 0;
		GridBox.rabbitCount = 0;
	}

	// The game from its start (Splash, with VGLib fetching from the server), then the scene asked for.
	protected static void Open(string scene) {
		Host.Start();
		Host.Wait(Host.Step);
		if (scene != "Splash") {
			Application.LoadLevel(scene);
			Host.Wait(Host.Step);
		}
	}

	protected static GameObject Get(string name) {
		return Engine.Find(name);
	}

	protected static T Get<T>(string name) {
		return Engine.Find(name).GetComponent<T>();
	}

	protected static bool Logged(string line) {
		return Log.Contains(line);
	}

	protected static void NoScriptErrors() {
		Assert.DoesNotContain(Log, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}
}
