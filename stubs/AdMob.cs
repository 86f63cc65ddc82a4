// Stand-in for the ad network's Android plug-in (AdMobAndroid). No ads are served: the ad unit ids
// given to init, the test devices and the banner's state are recorded.
using System.Collections.Generic;

public enum AdMobAndroidAd { phone320x50, tablet300x250, tablet468x60, tablet728x90, smartBanner }
public enum AdMobAdPlacement { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

public static class AdMobAndroid
{
	public static readonly List<string> InitIds = new List<string>();
	public static string[] TestDevices;
	/// <summary>The banner made last, and whether it shows.</summary>
	public static AdMobAndroidAd? Banner;
	public static AdMobAdPlacement BannerPlacement;
	public static bool BannerShown;

	public static void Reset()
	{
		InitIds.Clear();
		TestDevices = null;
		Banner = null;
		BannerShown = false;
	}
	public static void init(string publisherId) { InitIds.Add(publisherId); }
	public static void setTestDevices(string[] testDevices) { TestDevices = testDevices; }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Banner = type;
		BannerPlacement = placement;
		BannerShown = true;
	}
	public static void hideBanner(bool shouldHide) { BannerShown = Banner != null && !shouldHide; }
}
