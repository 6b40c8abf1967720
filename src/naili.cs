/*
 * Holds the count RetryButton refills, loaded from PlayerPrefs and shown in this Text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class naili : MonoBehaviour
{
	private void Start()
	{
		this.次数 = PlayerPrefs.GetInt("次数cd");
		this.Label = base.GetComponent<Text>();
	}

	private void Update()
	{
		this.Label.text = "可玩次数：" + this.次数;
	}

	private Text Label;

	public int 次数;
}
