// The switches of the ad stand-ins (Audience Network, Google Mobile Ads), set by the host or a test:
// no fill, and the native ad's content (with no title set the native ad answers no fill).
public static class AdStandIn {
	public static bool NoFill;
	public static string NativeTitle, NativeCallToAction, NativeIconURL, NativeCoverURL;

	public static void Reset() {
		NoFill = false;
		NativeTitle = NativeCallToAction = NativeIconURL = NativeCoverURL = null;
		GoogleMobileAd.Reset();
	}
}
