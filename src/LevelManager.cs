using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Applies the current Tier every frame: it sets the label text, sets enemy attack equal to the
	/// tier number, and gives one sprite to all five enemies.
	/// </summary>
	private void xgk()
	{
		Sprite p;
		Sprite p2;
		Sprite p3;
		// Tier 6 is set back to 5 and takes effect on the next frame. Any other value outside 1 to
		// 5 changes nothing.
		switch (this.Tier)
		{
		case 1:
			this.关卡级别 = "普通";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 1f;
			this.sr1.sprite = (p = this.p1);
			this.sr2.sprite = p;
			this.sr3.sprite = (p2 = p);
			this.sr4.sprite = (p3 = p2);
			this.sr5.sprite = p3;
			return;
		case 2:
			this.关卡级别 = "精英";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 2f;
			this.sr1.sprite = (p = this.p2);
			this.sr2.sprite = p;
			this.sr3.sprite = (p2 = p);
			this.sr4.sprite = (p3 = p2);
			this.sr5.sprite = p3;
			return;
		case 3:
			this.关卡级别 = "妖姬";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 3f;
			this.sr1.sprite = (p = this.p3);
			this.sr2.sprite = p;
			this.sr3.sprite = (p2 = p);
			this.sr4.sprite = (p3 = p2);
			this.sr5.sprite = p3;
			return;
		case 4:
			this.关卡级别 = "黄金";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 4f;
			this.sr1.sprite = (p = this.p4);
			this.sr2.sprite = p;
			this.sr3.sprite = (p2 = p);
			this.sr4.sprite = (p3 = p2);
			this.sr5.sprite = p3;
			return;
		case 5:
			this.关卡级别 = "地狱";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 5f;
			this.sr1.sprite = (p = this.p5);
			this.sr2.sprite = p;
			this.sr3.sprite = (p2 = p);
			this.sr4.sprite = (p3 = p2);
			this.sr5.sprite = p3;
			return;
		case 6:
			this.Tier = 5;
			return;
		default:
			return;
		}
	}

	private void Start()
	{
		// Only the tier is restored, so Stage always starts at 1.
		this.Tier = PlayerPrefs.GetInt("关卡cd");
		// Sprites load from Resources by name, and a missing asset gives null through the as cast.
		this.p1 = (Resources.Load("ss1", typeof(Sprite)) as Sprite);
		this.p2 = (Resources.Load("ss2", typeof(Sprite)) as Sprite);
		this.p3 = (Resources.Load("ss3", typeof(Sprite)) as Sprite);
		this.p4 = (Resources.Load("ss4", typeof(Sprite)) as Sprite);
		this.p5 = (Resources.Load("ss5", typeof(Sprite)) as Sprite);
		// 屎屎怪 also carries the EnemyController whose AttackPower xgk sets.
		this.sr1 = this.屎屎怪.transform.GetComponent<SpriteRenderer>();
		this.sr2 = this.Monster2.transform.GetComponent<SpriteRenderer>();
		this.sr3 = this.Monster3.transform.GetComponent<SpriteRenderer>();
		this.sr4 = this.Monster4.transform.GetComponent<SpriteRenderer>();
		this.sr5 = this.Monster5.transform.GetComponent<SpriteRenderer>();
	}

	private void Update()
	{
		this.xgk();
		this.关卡.GetComponent<Text>().text = this.关卡级别 + "屎屎怪-" + this.Stage;
	}

	public GameObject 关卡;

	public GameObject 屎屎怪;

	public GameObject Monster2;

	public GameObject Monster3;

	public GameObject Monster4;

	public GameObject Monster5;

	public int Stage = 1;

	public int Tier = 1;

	private Sprite p1;

	private Sprite p2;

	private Sprite p3;

	private Sprite p4;

	private Sprite p5;

	private SpriteRenderer sr1;

	private SpriteRenderer sr2;

	private SpriteRenderer sr3;

	private SpriteRenderer sr4;

	private SpriteRenderer sr5;

	private string 关卡级别 = "普通";
}
