// Stand-in for the GoogleMobileAds ad service: no network and no real ads. Initialize calls its
// callback at once, LoadAd makes an interstitial ready, and Show prints that one was shown and
// uses it up.
using System;

namespace GoogleMobileAds.Api
{
	public class InitializationStatus
	{
	}

	public static class MobileAds
	{
		public static void Initialize(Action<InitializationStatus> initCompleteAction)
		{
			initCompleteAction(new InitializationStatus());
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		private readonly string adUnitId;

		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			this.loaded = true;
		}

		public bool IsLoaded()
		{
			return this.loaded;
		}

		public void Show()
		{
			Console.WriteLine("[ad] interstitial shown: " + this.adUnitId);
			this.loaded = false;
		}
	}
}
