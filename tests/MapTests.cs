/*
 * Tests for the level map scene: which levels are unlocked, where the flag and camera start, how
 * drags scroll the camera, how a level tap opens its dialog and starts a game, and how saved star
 * fractions become star icons. Map writes the finished count, one "Finish" entry per level and the
 * star fractions into PlayerPrefs. It writes them between the scene load and the frame when the
 * map starts. CameraY and Stars read the results back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest {
	// The map with levels 1..finished finished and their saved star fractions; its Start runs on
	// the frame after the load, so the prefs are set in between.
	static void Map(int finished, params float[] stars) {
		Open("SelectLevel");
		PlayerPrefs.SetInt("LevelFinish", finished);
		for (int i = 1; i <= finished; i++) PlayerPrefs.SetString("Level" + i, "Finish");
		// Level i reads stars[i - 1], so Map(3, 1, 1, 0.8f) stores valuestar1 = 1, valuestar2 = 1
		// and valuestar3 = 0.8.
		for (int i = 1; i <= stars.Length; i++) PlayerPrefs.SetFloat("valuestar" + i, stars[i - 1]);
		Host.Wait(Host.Step);
	}

	static float CameraY() {
		return Camera.main.transform.position.y;
	}

	static int Stars(string level) {
		var b = Get<ButtonClickLevel>(level);
		// Counts the lit star objects on one level button, giving 0 to 3.
		return (b.star1.activeSelf ? 1 : 0) + (b.star2.activeSelf ? 1 : 0) + (b.star3.activeSelf ? 1 : 0);
	}

	[Fact]
	public void MapStartsAtLastFinishedLevelScrollsAndBacksToMenu() {
		Map(8);
		Assert.False(Get("Dialog").activeSelf);
		Assert.All(new[] { "PopupStar1", "PopupStar2", "PopupStar3" }, n => Assert.False(Get(n).activeSelf));
		Assert.Equal(Get("8").transform.position, Get("flag").transform.position);
		Assert.Equal(70f, CameraY());
		Host.Drag(600, 200);
		// A 400-pixel upward drag moves the camera from 70 to 76.25, a rise of 6.25, compared to
		// three decimals.
		Assert.Equal(76.25f, CameraY(), 3);
		Host.Key(KeyCode.Escape);
		Assert.Equal("Menu", Application.loadedLevelName);
		NoScriptErrors();
	}

	[Fact]
	public void CameraStaysDownUpToLevel7AndScrollIsHeldWithin0To89_6() {
		Map(7);
		Assert.Equal(Get("7").transform.position, Get("flag").transform.position);
		Assert.Equal(0f, CameraY());
		Host.Drag(0, 1280);
		Assert.Equal(0f, CameraY());
		// Five full-height drags overshoot the top, so the check proves the camera stops at 89.6
		// and goes no higher.
		for (int i = 0; i < 5; i++) Host.Drag(1280, 0);
		Assert.Equal(89.6f, CameraY());
	}

	[Fact]
	public void OpenDialogBlocksDragAndEscapeShrinksThenHidesIt() {
		Map(0);
		Host.Tap("1");
		Host.Drag(1280, 0);
		Assert.Equal(0f, CameraY());
		Host.Key(KeyCode.Escape);
		Assert.True(until.DialogPopUp && Get("Dialog").activeSelf);
		Host.Wait(1f);
		Assert.Equal(0f, Get("Indialog").transform.localScale.x);
		Assert.False(until.DialogPopUp || Get("Dialog").activeSelf);
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		NoScriptErrors();
	}

	[Fact]
	public void TapOnLevelOpensDialogWithItsStarsAndPlayLoadsTheGame() {
		Map(3, 1, 1, 0.8f);
		Assert.True(Get<ButtonClickLevel>("4").bgLevelAn.activeSelf);
		Assert.Equal(2, Stars("3"));
		Host.Tap("3");
		Host.Wait(1f);
		Assert.Equal(1f, Get("Indialog").transform.localScale.x);
		Assert.Equal("Pets 3", Get<Text>("PetShow").text);
		Assert.Equal("03", Get<Text>("LevelShow").text);
		Assert.True(Get("PopupStar2").activeInHierarchy);
		Assert.False(Get("PopupStar3").activeSelf);
		Assert.Equal(3, until.LEVEL);
		Assert.True(Logged("Sound button"));
		Host.Click("Main Camera", "PlayGame");
		Assert.Equal("PlayGame", Application.loadedLevelName);
		NoScriptErrors();
	}

	[Fact]
	public void LockedLevelAndOpenPopupIgnoreTaps() {
		Map(1);
		Assert.False(Get<ButtonClickLevel>("3").bgLevelAn.activeSelf);
		Host.Tap("3");
		Assert.False(until.DialogPopUp || Get("Dialog").activeSelf);
		Host.Tap("1");
		// The dialog for level 1 is already open, so this tap must leave the shown level and
		// until.LEVEL at 1.
		Host.Tap("2");
		Assert.Equal("01", Get<Text>("LevelShow").text);
		Assert.Equal(1, until.LEVEL);
	}

	[Fact]
	public void MapStarsFollowTheSavedFraction() {
		Map(6, 1, 0.99f, 0.75f, 0.74f, 0.6f, 0.59f);
		// The thresholds traced here are 1 gives 3, 0.75 to 0.99 gives 2, 0.6 to 0.74 gives 1, and
		// 0.59 gives 0.
		Assert.Equal(new[] { 3, 2, 2, 1, 1, 0 }, new[] { "1", "2", "3", "4", "5", "6" }.Select(Stars));
	}
}
