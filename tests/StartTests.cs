using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void SplashSetsAspectThenLoadsMenu() {
		Open("Splash");
		Assert.Equal(0.625f, Camera.main.aspect);
		Host.Wait(0.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Wait(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		NoScriptErrors();
	}
}
