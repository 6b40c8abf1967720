using GoogleMobileAds.Api;
using UnityEngine;

public class InterstitialAdLoader : MonoBehaviour
{
	private void Start()
	{
		MobileAds.Initialize(delegate(InitializationStatus initStatus)
		{
		});
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// RetryButton reads interstitial and request directly to show this ad or load it again.
		this.interstitial = new InterstitialAd(adUnitId);
		this.request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(this.request);
	}

	private void Update()
	{
	}

	public InterstitialAd interstitial;

	public AdRequest request;
}
