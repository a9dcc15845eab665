// Stand-ins for the ad plug-ins (AdMob's admob namespace, Heyzap, Unity Ads): no network, they only keep
// what is shown. An interstitial or video is ready only once loaded or fetched, and showing it uses it up.
using System.Collections.Generic;

namespace admob
{
	public enum AdSize { Banner, MediumRectangle }
	public enum AdPosition { TOP_LEFT, TOP_RIGHT, BOTTOM_RIGHT }

	public class Admob
	{
		static Admob instance;
		/// <summary>The banners on screen by instance name.</summary>
		public readonly Dictionary<string, (AdSize size, AdPosition position)> banners = new Dictionary<string, (AdSize, AdPosition)>();
		public int interstitialsShown;
		bool interstitialLoaded;

		public static Admob Instance() => instance ??= new Admob();
		internal static void Reset() => instance = null;

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) => banners[instanceName] = (size, position);
		public void removeBanner(string instanceName) => banners.Remove(instanceName);
		public void removeNativeBanner(string instanceName) => banners.Remove(instanceName);
		public void loadInterstitial() => interstitialLoaded = true;
		public bool isInterstitialReady() => interstitialLoaded;

		public void showInterstitial()
		{
			if (interstitialLoaded) interstitialsShown++;
			interstitialLoaded = false;
		}
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static int Shown;
		static bool fetched;

		internal static void Reset() { Shown = 0; fetched = false; }
		public static void fetch() => fetched = true;
		public static bool IsAvailable() => fetched;

		public static void show()
		{
			if (fetched) Shown++;
			fetched = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static int Shown;
		static bool loaded;

		internal static void Reset() { Shown = 0; loaded = false; }
		/// <summary>For the host: a video ad finishes loading.</summary>
		public static void Load() => loaded = true;
		public static bool IsReady() => loaded;

		public static void Show()
		{
			if (loaded) Shown++;
			loaded = false;
		}
	}
}
