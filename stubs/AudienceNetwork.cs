// Stand-in for Facebook's Audience Network plugin (not the real one), written from this project's
// calls. Loads answer on a later frame: they fill unless AdStandIn.NoFill is set.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork {
	public enum AdSize { BANNER_HEIGHT_50 }

	public static class AdSettings {
		public static void AddTestDevice(string deviceID) {
			Debug.Log("Audience Network test device " + deviceID);
		}
	}

	public sealed class NativeAd : IDisposable {
		public Action NativeAdDidLoad, NativeAdWillLogImpression, NativeAdDidClick;
		public Action<string> NativeAdDidFailWithError;
		public string Title, CallToAction, IconImageURL, CoverImageURL;
		public Sprite IconImage, CoverImage;
		bool disposed;

		/// <summary>
		/// The placement id is ignored; the real Audience Network SDK requests its ad by it, while
		/// here every ad's result comes from AdStandIn.
		/// </summary>
		public NativeAd(string placementId) {
		}

		/// <summary>
		/// Empty here, where the real SDK registers the object and buttons for impression and click
		/// tracking; NativeAdDidClick is never raised.
		/// </summary>
		public void RegisterGameObjectForImpression(GameObject gameObject, params Button[] clickableButtons) {
		}

		// The content is the host's; with none set the ad doesn't fill.
		public void LoadAd() {
			Engine.Later(() => {
				if (disposed) return;
				if (AdStandIn.NoFill || AdStandIn.NativeTitle == null) {
					if (NativeAdDidFailWithError != null) NativeAdDidFailWithError("No fill");
					return;
				}
				Title = AdStandIn.NativeTitle;
				CallToAction = AdStandIn.NativeCallToAction;
				IconImageURL = AdStandIn.NativeIconURL;
				CoverImageURL = AdStandIn.NativeCoverURL;
				if (NativeAdDidLoad != null) NativeAdDidLoad();
				if (NativeAdWillLogImpression != null) NativeAdWillLogImpression();
			}, 0);
		}

		public IEnumerator LoadIconImage(string url) {
			var www = new WWW(url);
			yield return www;
			if (www.error == null) IconImage = ToSprite(www.texture);
		}

		public IEnumerator LoadCoverImage(string url) {
			var www = new WWW(url);
			yield return www;
			if (www.error == null) CoverImage = ToSprite(www.texture);
		}

		static Sprite ToSprite(Texture2D texture) {
			return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		}

		public void Dispose() {
			disposed = true;
		}

		public static implicit operator bool(NativeAd ad) {
			return (object)ad != null && !ad.disposed;
		}
	}

	public sealed class AdView : IDisposable {
		public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
		public Action<string> AdViewDidFailWithError;
		bool disposed;

		public AdView(string placementId, AdSize size) {
		}

		public void Register(GameObject gameObject) {
		}

		public void LoadAd() {
			Engine.Later(() => {
				if (disposed) return;
				if (AdStandIn.NoFill) {
					if (AdViewDidFailWithError != null) AdViewDidFailWithError("No fill");
				} else if (AdViewDidLoad != null) {
					AdViewDidLoad();
				}
			}, 0);
		}

		/// <summary>
		/// Logs instead of drawing a banner at y as the real SDK does, and always returns true.
		/// </summary>
		public bool Show(double y) {
			Debug.Log("Audience Network banner shown at y " + y);
			if (AdViewWillLogImpression != null) AdViewWillLogImpression();
			return true;
		}

		public void Dispose() {
			disposed = true;
		}

		public static implicit operator bool(AdView ad) {
			return (object)ad != null && !ad.disposed;
		}
	}

	public sealed class InterstitialAd : IDisposable {
		public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick;
		public Action<string> InterstitialAdDidFailWithError;
		bool disposed;

		public InterstitialAd(string placementId) {
		}

		public void Register(GameObject gameObject) {
		}

		public void LoadAd() {
			Engine.Later(() => {
				if (disposed) return;
				if (AdStandIn.NoFill) {
					if (InterstitialAdDidFailWithError != null) InterstitialAdDidFailWithError("No fill");
				} else if (InterstitialAdDidLoad != null) {
					InterstitialAdDidLoad();
				}
			}, 0);
		}

		public bool Show() {
			Debug.Log("Audience Network interstitial shown");
			if (InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
			return true;
		}

		public void Dispose() {
			disposed = true;
		}
	}

	public static class Utility {
		public static class AdUtility {
			// Screen pixels to the ad's units; the stand-in's screen has one pixel a unit.
			public static double convert(double deviceSize) {
				return deviceSize;
			}
		}
	}
}
