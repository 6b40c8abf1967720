using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start button. A click with attempts left spends one, starts the run and hides the menu,
/// which PlayerController shows again when the run ends. With no attempts left it does nothing.
/// </summary>
public class Test : MonoBehaviour
{
	private void Start()
	{
		base.GetComponent<Button>().onClick.AddListener(delegate()
		{
			if (this.次数.GetComponent<naili>().次数 > 0)
			{
				this.次数.GetComponent<naili>().次数--;
				PlayerPrefs.SetInt("次数cd", this.次数.GetComponent<naili>().次数);
				PlayerPrefs.Save();
				this.开始 = true;
				base.gameObject.SetActive(false);
				this.输入框.SetActive(false);
				this.次数.SetActive(false);
				this.金币数.SetActive(false);
				this.使用.SetActive(false);
				this.加.SetActive(false);
			}
		});
	}

	private void Update()
	{
	}

	public bool 开始;

	public GameObject 输入框;

	public GameObject 次数;

	public GameObject 金币数;

	public GameObject 使用;

	public GameObject 加;
}
