/*
 * Tracks the current Tier and Stage and applies the tier's look and strength every frame. Start
 * reads Tier from PlayerPrefs, loads one sprite per tier from Resources and takes the
 * SpriteRenderer of each of the five monsters. Update then calls ApplyTier and writes the tier
 * label and Stage into the 关卡 Text. EnemyController advances Stage and Tier, and PlayerController
 * saves Tier when a run ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Tiers 1 to 5 each set the label string, the enemies' shared AttackPower equal to the tier
	/// number, and the same sprite on all five renderers. Tier 6 only clamps back to 5, so the tier
	/// 5 values are reapplied on the next call. Any other value, such as 0 from a missing save,
	/// changes nothing and leaves the previous label in place.
	/// </summary>
	private void ApplyTier()
	{
		switch (this.Tier)
		{
		case 1:
			this.关卡级别 = "普通";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 1f;
			this.Renderer1.sprite = this.TierSprite1;
			this.Renderer2.sprite = this.TierSprite1;
			this.Renderer3.sprite = this.TierSprite1;
			this.Renderer4.sprite = this.TierSprite1;
			this.Renderer5.sprite = this.TierSprite1;
			return;
		case 2:
			this.关卡级别 = "精英";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 2f;
			this.Renderer1.sprite = this.TierSprite2;
			this.Renderer2.sprite = this.TierSprite2;
			this.Renderer3.sprite = this.TierSprite2;
			this.Renderer4.sprite = this.TierSprite2;
			this.Renderer5.sprite = this.TierSprite2;
			return;
		case 3:
			this.关卡级别 = "妖姬";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 3f;
			this.Renderer1.sprite = this.TierSprite3;
			this.Renderer2.sprite = this.TierSprite3;
			this.Renderer3.sprite = this.TierSprite3;
			this.Renderer4.sprite = this.TierSprite3;
			this.Renderer5.sprite = this.TierSprite3;
			return;
		case 4:
			this.关卡级别 = "黄金";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 4f;
			this.Renderer1.sprite = this.TierSprite4;
			this.Renderer2.sprite = this.TierSprite4;
			this.Renderer3.sprite = this.TierSprite4;
			this.Renderer4.sprite = this.TierSprite4;
			this.Renderer5.sprite = this.TierSprite4;
			return;
		case 5:
			this.关卡级别 = "地狱";
			this.屎屎怪.GetComponent<EnemyController>().AttackPower = 5f;
			this.Renderer1.sprite = this.TierSprite5;
			this.Renderer2.sprite = this.TierSprite5;
			this.Renderer3.sprite = this.TierSprite5;
			this.Renderer4.sprite = this.TierSprite5;
			this.Renderer5.sprite = this.TierSprite5;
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
		// GetInt returns 0 when the key is missing, and ApplyTier ignores 0, so the label keeps
		// its initial value until Tier is in range.
		this.Tier = PlayerPrefs.GetInt("关卡cd");
		this.TierSprite1 = Resources.Load("ss1", typeof(Sprite)) as Sprite;
		this.TierSprite2 = Resources.Load("ss2", typeof(Sprite)) as Sprite;
		this.TierSprite3 = Resources.Load("ss3", typeof(Sprite)) as Sprite;
		this.TierSprite4 = Resources.Load("ss4", typeof(Sprite)) as Sprite;
		this.TierSprite5 = Resources.Load("ss5", typeof(Sprite)) as Sprite;
		// 屎屎怪 also carries the EnemyController whose AttackPower ApplyTier sets.
		this.Renderer1 = this.屎屎怪.transform.GetComponent<SpriteRenderer>();
		this.Renderer2 = this.Monster2.transform.GetComponent<SpriteRenderer>();
		this.Renderer3 = this.Monster3.transform.GetComponent<SpriteRenderer>();
		this.Renderer4 = this.Monster4.transform.GetComponent<SpriteRenderer>();
		this.Renderer5 = this.Monster5.transform.GetComponent<SpriteRenderer>();
	}

	private void Update()
	{
		this.ApplyTier();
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

	private Sprite TierSprite1;

	private Sprite TierSprite2;

	private Sprite TierSprite3;

	private Sprite TierSprite4;

	private Sprite TierSprite5;

	private SpriteRenderer Renderer1;

	private SpriteRenderer Renderer2;

	private SpriteRenderer Renderer3;

	private SpriteRenderer Renderer4;

	private SpriteRenderer Renderer5;

	private string 关卡级别 = "普通";
}
