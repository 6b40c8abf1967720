/*
 * On click, refills the naili count to 3 and saves it. It then shows InterstitialAdLoader's
 * interstitial if loaded, or else reloads it with the stored request. The refill happens whether
 * or not an ad is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class RetryButton : MonoBehaviour
{
	private void Start()
	{
		this.AttemptsButton = base.GetComponent<Button>();
		this.AttemptsButton.onClick.AddListener(delegate()
		{
			this.AttemptsObject.GetComponent<naili>().次数 = 3;
			PlayerPrefs.SetInt("次数cd", 3);
			PlayerPrefs.Save();
			if (this.广告.GetComponent<InterstitialAdLoader>().interstitial.IsLoaded())
			{
				this.广告.GetComponent<InterstitialAdLoader>().interstitial.Show();
				Debug.Log("有广告");
				return;
			}
			this.广告.GetComponent<InterstitialAdLoader>().interstitial.LoadAd(this.广告.GetComponent<InterstitialAdLoader>().request);
			Debug.Log("没");
		});
	}

	private void Update()
	{
	}

	private Button AttemptsButton;

	public GameObject AttemptsObject;

	public GameObject 广告;
}
