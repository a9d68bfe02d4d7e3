/*
 * Tests for the PlayGame scene: the intro slide before a round, pausing, the score and star bars,
 * the kill bar power-ups, and the win and lose screens with best score, stars and interstitial
 * timing. They also cover the native ad panels, the tile sparkles, the rabbit effect, sorting
 * order and the FPS readout. Play waits one step so that the scripts have started. End stands in
 * for the board by setting SCORE, the star value and one end flag before it activates the matching
 * screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest {
	// PlayGame after its first frame: the scripts have started and the native ad has answered.
	static void Play() {
		Open("PlayGame");
		Host.Wait(Host.Step);
	}

	static bool On(string name) {
		return Get(name).activeSelf;
	}

	static float X(string name) {
		return Get(name).transform.position.x;
	}

	static string Text(string name) {
		return Get<Text>(name).text;
	}

	// The board's output at the end of a round; it shows the screen that YouWin/GameOver hid.
	static void End(string screen, int score, float stars = 0) {
		// The score, star value and end flag are set before the screen is activated, so the screen
		// reads final values on its first frame.
		until.SCORE = score;
		SlideStar.value = stars;
		if (screen == "YouWin") until.YOUWIN = true;
		else until.GAMEOVER = true;
		Get(screen).SetActive(true);
		Host.Wait(Host.Step);
	}

	[Fact]
	public void IntroShowsGoalSlidesInAndOutThenStartsRound() {
		// Set before the scene opens, so the goal text reads "Save 5 Pets".
		GridBox.rabbitCount = 5;
		Play();
		Assert.Equal("Save 5 Pets", Text("GoalText"));
		// Timeline: at 1.6 s Load sits at y 3.54. At 3.4 s the round has not started. At 3.6 s
		// START is true and Load rests at y 10.
		Host.Wait(1.6f);
		Assert.Equal(3.54f, Get("Load").transform.position.y, 3);
		Host.Wait(1.8f);
		Assert.False(until.START);
		Host.Wait(0.2f);
		Assert.True(until.START);
		Assert.Equal(10f, Get("Load").transform.position.y);
		NoScriptErrors();
	}

	[Fact]
	public void EscapeOrButtonPausesTheRoundAndResumes() {
		Play();
		// Waits out the 3.6 s intro so that pausing is allowed.
		Host.Wait(3.6f);
		Host.Key(KeyCode.Escape);
		Assert.True(until.PAUSE && On("PauseCanvas") && Time.timeScale == 0);
		Host.Key(KeyCode.Escape);
		Assert.False(until.PAUSE || On("PauseCanvas") || Time.timeScale == 0);
		Host.Click("Pause", "OnClick");
		Assert.True(until.PAUSE && On("PauseCanvas") && Time.timeScale == 0);
		Host.Click("Resume", "click");
		Assert.False(until.PAUSE || On("PauseCanvas") || Time.timeScale == 0);
		NoScriptErrors();
	}

	[Fact]
	public void PauseIsRefusedBeforeTheRoundStartsAndAfterItEnds() {
		Play();
		// Both Escape and the Pause button are tried, and neither may pause.
		void Refused() {
			Host.Key(KeyCode.Escape);
			Host.Click("Pause", "OnClick");
			Assert.False(until.PAUSE || On("PauseCanvas") || Time.timeScale == 0);
		}
		Refused();
		Host.Wait(3.6f);
		until.YOUWIN = true;
		Refused();
		until.YOUWIN = false;
		until.GAMEOVER = true;
		Refused();
	}

	[Fact]
	public void ScoreTextFollowsScore() {
		Play();
		until.SCORE = 120;
		Host.Wait(Host.Step);
		Assert.Equal("120", Text("Score"));
	}

	[Fact]
	public void StarBarFillsAndLightsAStarAt06075And1() {
		Play();
		// Each pair is a bar value and the number of lit bar stars expected for it.
		foreach (var (v, n) in new[] { (0.59f, 0), (0.6f, 1), (0.74f, 1), (0.75f, 2), (0.99f, 2), (1f, 3) }) {
			SlideStar.value = v;
			Host.Wait(Host.Step);
			Assert.Equal(v, Get<Image>("StarFill").fillAmount);
			Assert.Equal(n, new[] { "BarStar1", "BarStar2", "BarStar3" }.Count(On));
		}
	}

	[Fact]
	public void StarBarValueIsCappedAt1() {
		Play();
		SlideStar.value = 1.4f;
		Host.Wait(Host.Step);
		Assert.Equal(1f, SlideStar.value);
	}

	[Fact]
	public void KillBarShowsAPowerUpAndItsPairPerQuarter() {
		Play();
		string[] ups = { "bom", "roi", "thanhgia", "nhan" };
		// The final 0.2 after 1 checks that every power-up switches off again when the bar drops.
		foreach (var v in new[] { 0.25f, 0.5f, 0.75f, 1f, 0.2f }) {
			FooterKill.value = v;
			Host.Wait(Host.Step);
			Assert.Equal(v, Get<Image>("KillFill").fillAmount);
			for (int i = 0; i < 4; i++) {
				// Power-up i shows once (i + 1) * 0.25 ≤ v, so v = 0.5 shows bom and roi.
				Assert.Equal((i + 1) * 0.25f <= v, On(ups[i]));
				Assert.Equal((i + 1) * 0.25f <= v, On("cyl_" + ups[i]));
			}
		}
	}

	[Fact]
	public void WinPlaysScoresSlidesInAwardsStarsThenResets() {
		Play();
		VGLib.vgLib.RequestInterstitial(); // nothing in src/ requests one
		End("YouWin", 50, 0.8f);
		Assert.True(Logged("Sound levelsucces"));
		Assert.Equal("50", Text("WinScoreNative"));
		Assert.Equal("50", Text("BestScore"));
		Assert.Equal(50, PlayerPrefs.GetInt("bestscore"));
		// The interstitial appears between 1.9 s and 3.2 s after the win.
		Host.Wait(1.9f);
		Assert.False(Logged("Admob interstitial shown"));
		Host.Wait(1.3f);
		Assert.True(Logged("Admob interstitial shown"));
		// When the slide is done, the mask rests at x -8 and the panel at x 0.
		Assert.Equal(-8f, X("WinMask"));
		Assert.Equal(0f, X("WinPanelNative"));
		Assert.True(On("WinStar1Native") && On("WinStar2Native"));
		Assert.False(On("WinStar3Native"));
		// A 0.8 value lights two stars, and each logs one "Sound star".
		Assert.Equal(2, Log.FindAll(l => l == "Sound star").Count);
		Assert.NotNull(Get("StarEffect(Clone)"));
		Host.Wait(0.5f);
		Assert.Null(Get("StarEffect(Clone)"));
		// Clearing the flag hides the screen and its stars within 0.7 s.
		until.YOUWIN = false;
		Host.Wait(0.7f);
		Assert.False(On("YouWin") || On("WinStar1Native"));
		NoScriptErrors();
	}

	[Fact]
	public void WinKeepsAHigherBestScoreAndRewritesItOnATie() {
		Play();
		PlayerPrefs.SetInt("bestscore", 100);
		End("YouWin", 80);
		Assert.Equal("80", Text("WinScoreNative"));
		// A lower score of 80 leaves the stored best at 100, while a tie at 100 still writes and
		// shows it.
		Assert.Equal(100, PlayerPrefs.GetInt("bestscore"));
		until.YOUWIN = false;
		Host.Wait(0.7f);
		End("YouWin", 100);
		Assert.Equal("100", Text("BestScore"));
	}

	[Fact]
	public void LosePlaysShowsScoreSlidesInThenResets() {
		Play();
		VGLib.vgLib.RequestInterstitial(); // nothing in src/ requests one
		End("GameOver", 30);
		Assert.True(Logged("Sound gamefail"));
		Assert.Equal("30", Text("LoseScore"));
		Host.Wait(3.1f);
		Assert.True(Logged("Admob interstitial shown"));
		Assert.Equal(-8f, X("LoseMask"));
		Assert.Equal(0f, X("LosePanelNative"));
		Assert.Equal("30", Text("LoseScoreNative"));
		until.GAMEOVER = false;
		Host.Wait(0.7f);
		Assert.False(On("GameOver"));
		// After the reset the panel is back at x 8, within two decimals.
		Assert.Equal(8f, X("LosePanelNative"), 2);
		NoScriptErrors();
	}

	[Fact]
	public void NativeAdFillsBothPanelsOpensAdChoicesAndIsDisposed() {
		Play();
		Host.Wait(Host.Step);
		Assert.True(until.nativeLoaded);
		foreach (var side in new[] { "Win", "Lose" }) {
			Assert.Equal("Pet Rescue Deluxe", Text("NativeTitle" + side));
			Assert.Equal("Install Now", Text("NativeCallToAction" + side));
			Assert.NotNull(Get<Image>("NativeCover" + side).sprite);
			Assert.NotNull(Get<Image>("NativeIcon" + side).sprite);
		}
		Host.Click("NativeAds", "AdChoices");
		Assert.True(Logged("OpenURL https://m.facebook.com/ads/ad_choices"));
		Application.LoadLevel("Menu");
		Host.Wait(Host.Step);
		Assert.True(Logged("NativeAd was destroyed!"));
		NoScriptErrors();
	}

	[Fact]
	public void WithoutNativeFillWinAndLoseUseThePlainPanels() {
		Open("PlayGame");
		AdStandIn.NativeTitle = null; // the native ad answers on the next frame
		Host.Wait(Host.Step);
		Assert.False(until.nativeLoaded);
		// Without fill the native title stays empty.
		Assert.Equal("", Text("NativeTitleWin"));
		PlayerPrefs.SetInt("bestscore", 100);
		End("YouWin", 80, 0.6f);
		Host.Wait(3.1f);
		Assert.Equal("80", Text("WinScore"));
		Assert.Equal("100", Text("BestScore"));
		// The plain panel slides to x 0, while the native one stays parked at x 8.
		Assert.Equal(0f, X("WinPanel"));
		Assert.Equal(8f, X("WinPanelNative"));
		Assert.True(On("WinStar1"));
		Assert.False(On("WinStar2"));
		until.YOUWIN = false;
		End("GameOver", 80);
		Host.Wait(3.1f);
		Assert.Equal(0f, X("LosePanel"));
		Assert.Equal(8f, X("LosePanelNative"));
		NoScriptErrors();
	}

	[Fact]
	public void PlainTilesSparkleNearTheirCentreFor06s() {
		Play();
		Transform box = Get("Box1").transform, box8 = Get("Box3").transform;
		int run = 0, lit = 0;
		for (int i = 0; i < 300; i++) {
			Host.Wait(Host.Step);
			// Box3 must never gain a child during the 300 steps.
			Assert.Equal(0, box8.childCount);
			// run counts consecutive steps with a sparkle child and resets to 0 when there is
			// none. The cap of 30 is the span the test name gives as 0.6 s.
			run = box.childCount > 0 ? run + 1 : 0;
			lit += run;
			Assert.InRange(run, 0, 30);
			// On a sparkle's first step it lies within 0.35 of x -1, y 0, at z 1.
			if (run == 1) {
				var p = box.GetChild(0).position;
				Assert.InRange(p.x, -1.35f, -0.65f);
				Assert.InRange(p.y, -0.35f, 0.35f);
				Assert.Equal(1f, p.z);
			}
		}
		// This ensures that at least one sparkle appeared at all.
		Assert.True(lit > 0);
	}

	[Fact]
	public void RabbitEffectEasesTowardTheRabbitText() {
		Play();
		Host.Wait(0.2f);
		// After 0.2 s the effect is partway along. After another 2 s it has reached (2, 4.5).
		Assert.InRange(X("RabbitEffect"), 0.1f, 1.9f);
		Host.Wait(2f);
		var p = Get("RabbitEffect").transform.position;
		Assert.Equal(2f, p.x, 3);
		Assert.Equal(4.5f, p.y, 3);
	}

	[Fact]
	public void OrderTextSetsSortingLayerAndOrder() {
		Play();
		var r = Get<Renderer>("OrderText");
		Assert.Equal("item", r.sortingLayerName);
		Assert.Equal(5, r.sortingOrder);
	}

	[Fact]
	public void FpsTextRefreshesEveryHalfSecond() {
		Play();
		// The first reading stays until at least 0.46 s and changes by 0.52 s. The ms and fps
		// values are reciprocals: 1000 / 20 = 50.
		Assert.Equal("2.0 ms (500 fps)", Text("FPS"));
		Host.Wait(0.46f);
		Assert.Equal("2.0 ms (500 fps)", Text("FPS"));
		Host.Wait(0.06f);
		Assert.NotEqual("2.0 ms (500 fps)", Text("FPS"));
		Host.Wait(3f);
		Assert.Equal("20.0 ms (50 fps)", Text("FPS"));
	}
}
