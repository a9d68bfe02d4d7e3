#define DEBUG_LEVEL_ERROR
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : GameTest {
	[Fact]
	public void TextureLoaderGivesTheTextureOrNullOnError() {
		Open("Splash");
		var loaded = new List<Texture2D>();
		var loader = WWWTextureLoader.Create();
		loader.OnLoad += loaded.Add;
		loader.LoadTexture("http://ads.example/images/more1.png");
		Host.Wait(Host.Step);
		Assert.Equal(64, loaded[0].width);
		loader.LoadTexture("http://ads.example/images/none.png");
		Host.Wait(Host.Step);
		// A missing image still fires OnLoad, so the count reaches 2, with null as the second
		// value.
		Assert.Equal(2, loaded.Count);
		Assert.Null(loaded[1]);
	}

	[Fact]
	public void DebugCallsAreCompiledInOnlyWithTheirSymbols() {
		D.log("{0} pets", 3);
		D.warn(5);
		D.error("level {0}", 7);
		D.assert(false, "no symbol");
		// Log was cleared by the GameTest constructor, so these four calls must yield exactly
		// these three lines, the assert none.
		Assert.Equal(new[] { "3 pets", "Warning: 5", "Error: level 7" }, Log);
		typeof(D).GetMethod("assert", new[] { typeof(bool), typeof(string), typeof(bool) }).Invoke(null, new object[] { false, "x", true });
		Assert.Equal("Error: assert failed! x", Log.Last());
	}

	/// <summary>
	/// Finds the one public method of ExtensionMethods with this name whose parameters after the
	/// first match the runtime types of args, then invokes it with t first; Single throws when no
	/// overload or more than one matches. For example, (1f, 2f, 3f) picks the float, float, float
	/// overload.
	/// </summary>
	static void Ext(string name, Transform t, params object[] args) {
		typeof(D).Assembly.GetType("ExtensionMethods").GetMethods()
			.Single(m => m.Name == name && m.GetParameters().Skip(1).Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType())))
			.Invoke(null, new object[] { t }.Concat(args).ToArray());
	}

	[Fact]
	public void ExtensionsSetWorldXAndMoveBy() {
		Host.Start();
		var parent = new GameObject("Parent");
		parent.transform.position = new Vector3(1, 1, 0);
		var t = new GameObject("Child").transform;
		t.SetParent(parent.transform, false);
		Ext("SetX", t, 3f);
		// The parent is at (1, 1, 0) and the child starts at local zero, so a world x of 3 gives
		// local x 3 − 1 = 2.
		Assert.Equal(new Vector3(2, 0, 0), t.localPosition);
		Ext("MoveBy", t, 1f, 2f, 3f);
		Ext("MoveBy", t, new Vector3(1, 1, 1));
		Ext("MoveBy", t, new Vector2(1, 1));
		// World (3, 1, 0) plus (1, 2, 3), (1, 1, 1) and (1, 1, 0) gives (6, 5, 4); since the moves
		// only add, the sum is the same whether they act on local or world position.
		Assert.Equal(new Vector3(6, 5, 4), t.position);
	}

	[Fact]
	public void CoinManagerPublishesTheLastAwakeInstanceAndItsItems() {
		Open("PlayGame");
		Assert.Same(Get<CoinManager>("CoinManager"), CoinManager.action);
		var other = new GameObject("Other").AddComponent<CoinManager>();
		// Adding a second CoinManager must replace CoinManager.action with it.
		Assert.Same(other, CoinManager.action);
		Assert.Equal(new[] { "rainbow", "superaim", "superswap", "dragonegg" }, CoinManager.KEYITEM);
	}

	[Fact]
	public void VungleVideoStartAndFinishSendEvents() {
		Open("Splash");
		Host.Click("VGLib", "adStarted");
		Host.Click("VGLib", "adFinished");
		// The expected lines take the stub's form of category, action, label and value, so the
		// start and the finish each log one event with value 1.
		Assert.True(Logged("Analytics event: View Video, View, Free Coins View Video Vungle, 1"));
		Assert.True(Logged("Analytics event: View Video, View, Free Coins View Video Vungle OK, 1"));
	}

	[Fact]
	public void AudioManagerIsTheSceneOneElseANewOneKeptAcrossScenes() {
		Host.Start();
		var own = new GameObject("Sfx").AddComponent<AudioManager>();
		Assert.Same(own, Singleton<AudioManager>.Instance);
		Open("Menu");
		Host.Tap("Play");
		Assert.True(Logged("Sound btnplay"));
		Assert.NotNull(Get("AudioManager"));
		AudioManager.Instance.Play(new AudioClip { name = "star" });
		Assert.True(Logged("Sound star"));
		Assert.Same(Get<AudioManager>("AudioManager"), AudioManager.Instance);
	}
}
