/*
 * Holds the coin count loaded from PlayerPrefs and shows it in this Text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class jinbi : MonoBehaviour
{
	private void Start()
	{
		this.金币数 = PlayerPrefs.GetInt("金币数cd");
	}

	private void Update()
	{
		base.GetComponent<Text>().text = "" + this.金币数;
	}

	public int 金币数;
}
