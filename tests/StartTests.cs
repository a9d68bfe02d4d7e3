/*
 * Tests for the splash and loading screens: the splash forces a 0.625 aspect and switches to Menu
 * between 0.9 s and 1.1 s. A LoadingController moves to HomeScene between 3.9 s and 4.1 s.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void SplashSetsAspectThenLoadsMenu() {
		Host.Start();
		Camera.main.aspect = 1;
		Host.Wait(0.9f);
		Assert.Equal(0.625f, Camera.main.aspect);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Wait(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		NoScriptErrors();
	}

	[Fact]
	public void LoadingScreenAsksForHomeSceneAfterFourSeconds() {
		Open("Menu");
		// The controller is attached to a new object in the running Menu scene, so the scene
		// change comes only from its timer.
		new GameObject("Loading").AddComponent<LoadingController>();
		Host.Wait(3.9f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Host.Wait(0.2f);
		Assert.Equal("HomeScene", Application.loadedLevelName);
		NoScriptErrors();
	}
}
