/*
 * Runs a wave of five enemies that share one HP value per wave. Each frame it places every enemy
 * at its spawn point while its HP is above zero and the Test flag 开始 on 开始游戏 is set; otherwise it
 * parks the enemy at HiddenPosition. When the previous frame's alive count reaches zero, it
 * rerolls the spawn points, raises NextHp by 50, refills all HP and advances LevelManager.Stage,
 * which rolls over into Tier after five stages. PlayerController subtracts damage from the HP
 * fields and reads SpawnPos for its hit effects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EnemyController : MonoBehaviour
{
	private void Start()
	{
		// NextHp resumes from the value PlayerController saves when a run ends.
		// PlayerPrefs.GetFloat yields 0 if the key was never written.
		this.NextHp = PlayerPrefs.GetFloat("NEWHPcd");
		// Integer Random.Range excludes its upper bound, so x falls in -900..899 and y in
		// -400..899.
		this.SpawnPos1 = new Vector2(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(-400, 900));
		this.SpawnPos2 = new Vector2(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(-400, 900));
		this.SpawnPos3 = new Vector2(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(-400, 900));
		this.SpawnPos4 = new Vector2(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(-400, 900));
		this.SpawnPos5 = new Vector2(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(-400, 900));
		// Dead enemies, and all enemies before a run starts, are moved here rather than
		// deactivated.
		this.HiddenPosition = new Vector2(9999f, 9999f);
	}

	private void Update()
	{
		if (this.开始)
		{
			// Setting 开始 from outside refills all five enemies to NextHp once. The flag is cleared
			// in the same frame, so it acts as a one-shot trigger.
			this.Enemy1Hp = this.Enemy2Hp = this.Enemy3Hp = this.Enemy4Hp = this.Enemy5Hp = this.NextHp;
			this.开始 = false;
		}
		// The count uses the Alive flags from the previous frame, before they are refreshed below, so
		// a cleared wave is detected one frame after the last enemy dies.
		this.敌人数 = this.Alive1 + this.Alive2 + this.Alive3 + this.Alive4 + this.Alive5;
		// While the game is not started, enemies are parked but their HP and Alive flags are left as
		// they are.
		if (!this.开始游戏.GetComponent<Test>().开始)
		{
			this.Enemy1.transform.position = this.HiddenPosition;
			this.Enemy2.transform.position = this.HiddenPosition;
			this.Enemy3.transform.position = this.HiddenPosition;
			this.Enemy4.transform.position = this.HiddenPosition;
			this.Enemy5.transform.position = this.HiddenPosition;
		}
		else
		{
			// An enemy counts as alive only while its HP is strictly positive, so an HP of exactly
			// 0 hides it just like a negative one.
			if (this.Enemy1Hp > 0f)
			{
				this.Enemy1.transform.position = this.SpawnPos1;
				this.Alive1 = 1;
			}
			else
			{
				this.Enemy1.transform.position = this.HiddenPosition;
				this.Alive1 = 0;
			}
			if (this.Enemy2Hp > 0f)
			{
				this.Enemy2.transform.position = this.SpawnPos2;
				this.Alive2 = 1;
			}
			else
			{
				this.Enemy2.transform.position = this.HiddenPosition;
				this.Alive2 = 0;
			}
			if (this.Enemy3Hp > 0f)
			{
				this.Enemy3.transform.position = this.SpawnPos3;
				this.Alive3 = 1;
			}
			else
			{
				this.Enemy3.transform.position = this.HiddenPosition;
				this.Alive3 = 0;
			}
			if (this.Enemy4Hp > 0f)
			{
				this.Enemy4.transform.position = this.SpawnPos4;
				this.Alive4 = 1;
			}
			else
			{
				this.Enemy4.transform.position = this.HiddenPosition;
				this.Alive4 = 0;
			}
			if (this.Enemy5Hp > 0f)
			{
				this.Enemy5.transform.position = this.SpawnPos5;
				this.Alive5 = 1;
			}
			else
			{
				this.Enemy5.transform.position = this.HiddenPosition;
				this.Alive5 = 0;
			}
		}
		// The wave is cleared when every Alive flag was 0 last frame. Example: NextHp 100 becomes
		// 150 and every enemy refills to 150. The flags are set back to 1 here, so the next
		// frame's count is 5 and the same wave is not cleared twice.
		if (this.敌人数 < 1f)
		{
			// Rerolled points use a narrower range than Start: x in -800..799 and y in -220..899.
			this.SpawnPos1 = new Vector2(UnityEngine.Random.Range(-800, 800), UnityEngine.Random.Range(-220, 900));
			this.SpawnPos2 = new Vector2(UnityEngine.Random.Range(-800, 800), UnityEngine.Random.Range(-220, 900));
			this.SpawnPos3 = new Vector2(UnityEngine.Random.Range(-800, 800), UnityEngine.Random.Range(-220, 900));
			this.SpawnPos4 = new Vector2(UnityEngine.Random.Range(-800, 800), UnityEngine.Random.Range(-220, 900));
			this.SpawnPos5 = new Vector2(UnityEngine.Random.Range(-800, 800), UnityEngine.Random.Range(-220, 900));
			this.关卡.GetComponent<LevelManager>().Stage++;
			this.NextHp += 50f;
			this.Enemy1Hp = this.Enemy2Hp = this.Enemy3Hp = this.Enemy4Hp = this.Enemy5Hp = this.NextHp;
			this.Alive1 = this.Alive2 = this.Alive3 = this.Alive4 = this.Alive5 = 1;
		}
		// LevelManager never sees Stage 6, because it becomes Stage 1 of the next Tier in this
		// same method. A Tier of 6 is pulled back to 5 by LevelManager.ApplyTier.
		if (this.关卡.GetComponent<LevelManager>().Stage > 5)
		{
			this.关卡.GetComponent<LevelManager>().Tier++;
			this.关卡.GetComponent<LevelManager>().Stage = 1;
		}
		// Labels sit 200 units above their enemy, so they follow it to HiddenPosition when it is
		// parked.
		this.HpLabel1.transform.position = new Vector2(this.Enemy1.transform.position.x, this.Enemy1.transform.position.y + 200f);
		this.HpLabel2.transform.position = new Vector2(this.Enemy2.transform.position.x, this.Enemy2.transform.position.y + 200f);
		this.HpLabel3.transform.position = new Vector2(this.Enemy3.transform.position.x, this.Enemy3.transform.position.y + 200f);
		this.HpLabel4.transform.position = new Vector2(this.Enemy4.transform.position.x, this.Enemy4.transform.position.y + 200f);
		this.HpLabel5.transform.position = new Vector2(this.Enemy5.transform.position.x, this.Enemy5.transform.position.y + 200f);
		// Every label shows the same AttackPower, which LevelManager sets per Tier.
		this.HpLabel1.GetComponent<Text>().text = "HP:" + this.Enemy1Hp + "/攻:" + this.AttackPower;
		this.HpLabel2.GetComponent<Text>().text = "HP:" + this.Enemy2Hp + "/攻:" + this.AttackPower;
		this.HpLabel3.GetComponent<Text>().text = "HP:" + this.Enemy3Hp + "/攻:" + this.AttackPower;
		this.HpLabel4.GetComponent<Text>().text = "HP:" + this.Enemy4Hp + "/攻:" + this.AttackPower;
		this.HpLabel5.GetComponent<Text>().text = "HP:" + this.Enemy5Hp + "/攻:" + this.AttackPower;
	}

	public float Enemy1Hp;

	public float Enemy2Hp;

	public float Enemy3Hp;

	public float Enemy4Hp;

	public float Enemy5Hp;

	public float AttackPower;

	/// <summary>
	/// Alive enemy count stored as a float, recomputed every frame from the Alive flags.
	/// </summary>
	public float 敌人数;

	public GameObject Enemy1;

	public GameObject Enemy2;

	public GameObject Enemy3;

	public GameObject Enemy4;

	public GameObject Enemy5;

	public GameObject 开始游戏;

	public GameObject 关卡;

	public GameObject HpLabel1;

	public GameObject HpLabel2;

	public GameObject HpLabel3;

	public GameObject HpLabel4;

	public GameObject HpLabel5;

	public Vector2 SpawnPos1;

	public Vector2 SpawnPos2;

	public Vector2 SpawnPos3;

	public Vector2 SpawnPos4;

	public Vector2 SpawnPos5;

	public Vector2 HiddenPosition;

	/// <summary>
	/// Alive4 and Alive5 start at 0 while Alive1..3 start at 1, so until the first refresh the
	/// count is 3 and no wave clear fires.
	/// </summary>
	private int Alive4;

	private int Alive5;

	public float NextHp;

	public bool 开始;

	private int Alive1 = 1;

	private int Alive2 = 1;

	private int Alive3 = 1;
}
