// Plain stand-in for the Heyzap ads plug-in: no ad is shown here, each call prints what it was asked.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options)
		{
			Console.WriteLine("Ads: started");
		}
	}

	public static class HZInterstitialAd
	{
		public static void Show()
		{
			Console.WriteLine("Ads: interstitial shown");
		}
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_BOTTOM = "bottom";
		public string Position;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			Console.WriteLine("Ads: banner shown at the " + options.Position);
		}

		public static void Hide()
		{
			Console.WriteLine("Ads: banner hidden");
		}
	}
}
