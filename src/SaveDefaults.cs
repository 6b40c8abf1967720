/*
 * On first launch, when CD1 reads 0 because it was never set, writes the starting stats, coins,
 * count, tier and enemy HP, then marks CD1 so later launches keep saved progress.
 */
using UnityEngine;

public class SaveDefaults : MonoBehaviour
{
	private void Start()
	{
		if (PlayerPrefs.GetInt("CD1") == 0)
		{
			PlayerPrefs.SetInt("CD1", 1);
			PlayerPrefs.SetInt("金币数cd", 0);
			PlayerPrefs.SetFloat("HPcd", 100f);
			PlayerPrefs.SetFloat("基础攻击cd", 1f);
			PlayerPrefs.SetFloat("恢复加成cd", 0.05f);
			PlayerPrefs.SetFloat("速度加成cd", 0.001f);
			PlayerPrefs.SetInt("金币增加cd", 10);
			PlayerPrefs.SetInt("次数cd", 3);
			PlayerPrefs.SetInt("关卡cd", 1);
			PlayerPrefs.SetFloat("NEWHPcd", 100f);
			PlayerPrefs.SetInt("sj1cd", 10);
			PlayerPrefs.SetInt("sj2cd", 10);
			PlayerPrefs.SetInt("sj3cd", 10);
			PlayerPrefs.SetInt("sj4cd", 10);
			PlayerPrefs.SetInt("sj5cd", 10);
			PlayerPrefs.Save();
		}
	}

	private void Update()
	{
	}
}
