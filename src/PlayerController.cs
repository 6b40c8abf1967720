/*
 * Drives the player body: it loads its stats from PlayerPrefs, limits and measures its speed, and
 * handles contacts by tag. Each frame, Update clamps vertical speed, turns the current speed into
 * a damage bonus, refreshes the HP and recovery labels and copies the enemy spawn points for hit
 * effects. A trigger hit on an enemy deals AttackPower plus the speed bonus, costs the player the
 * enemies' AttackPower and banks part of the damage in HpRecovered, which a "maopz" collision pays
 * back into Hp. After every trigger, EndRunIfOutOfHp ends the run at zero HP and saves progress.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// At zero HP or below, the body is moved to a fixed point and stopped, the menu objects are
	/// reactivated, the coin object returns to a fixed spot and the Test flag 开始 is cleared, so
	/// EnemyController parks the enemies. Tier, the coin count and a rolled-back NextHp are then
	/// saved, and Hp is refilled from HPcd for the next run.
	/// </summary>
	private void EndRunIfOutOfHp()
	{
		if (this.Hp <= 0f)
		{
			this.Body.position = new Vector2(129f, 2393f);
			this.Body.velocity = new Vector2(0f, 0f);
			this.开始游戏.SetActive(true);
			this.输入框.SetActive(true);
			this.次数.SetActive(true);
			this.金币数.SetActive(true);
			this.使用.SetActive(true);
			this.加.SetActive(true);
			GameObject.Find("jb").transform.position = new Vector2(-138f, 303f);
			this.使用.GetComponent<CoinUseState>().use = false;
			this.开始游戏.GetComponent<Test>().开始 = false;
			PlayerPrefs.SetInt("关卡cd", this.关卡.GetComponent<LevelManager>().Tier);
			// Subtracting 50 per cleared stage saves the HP of stage 1 of the current tier.
			// Example: NextHp 250 at Stage 4 saves 250 - 3 * 50 = 100.
			PlayerPrefs.SetFloat("NEWHPcd", this.Enemy1.GetComponent<EnemyController>().NextHp - (this.关卡.GetComponent<LevelManager>().Stage - 1) * 50);
			PlayerPrefs.SetInt("金币数cd", this.金币数.GetComponent<jinbi>().金币数);
			PlayerPrefs.Save();
			this.HpRecovered = 0f;
			this.Hp = PlayerPrefs.GetFloat("HPcd");
		}
	}

	/// <summary>
	/// The bonus is the absolute velocity on each axis times 速度加成. Example: velocity (-300, 200)
	/// with 速度加成 0.001 gives 0.3 and 0.2, so a hit deals AttackPower + 0.5. A body at rest adds
	/// nothing.
	/// </summary>
	private void UpdateSpeedBonus()
	{
		if (this.Body.velocity.x > 0f)
		{
			this.SpeedBonusX = this.Body.velocity.x * this.速度加成;
		}
		else
		{
			this.SpeedBonusX = -this.Body.velocity.x * this.速度加成;
		}
		if (this.Body.velocity.y > 0f)
		{
			this.SpeedBonusY = this.Body.velocity.y * this.速度加成;
			return;
		}
		this.SpeedBonusY = -this.Body.velocity.y * this.速度加成;
	}

	/// <summary>
	/// Keeps x and clamps y to plus or minus maxy. With maxy at 0, the vertical velocity is forced
	/// to 0 every frame.
	/// </summary>
	private void CapVerticalSpeed()
	{
		this.SpeedX = this.Body.velocity.x;
		this.SpeedY = this.Body.velocity.y;
		float y = Mathf.Clamp(this.SpeedY, -this.maxy, this.maxy);
		this.Body.velocity = new Vector2(this.SpeedX, y);
	}

	private void Start()
	{
		// A missing float key reads as 0, so a missing HPcd starts the player at 0 HP.
		this.Hp = PlayerPrefs.GetFloat("HPcd");
		this.AttackPower = PlayerPrefs.GetFloat("基础攻击cd");
		this.恢复加成 = PlayerPrefs.GetFloat("恢复加成cd");
		this.速度加成 = PlayerPrefs.GetFloat("速度加成cd");
		this.加金币 = PlayerPrefs.GetInt("金币增加cd");
		this.Body = base.GetComponent<Rigidbody2D>();
		this.ResetPosition = new Vector3(2f, 1717f, 0f);
		this.ResetForce = new Vector2(0f, 10f);
		this.HitSound = GameObject.Find("daji").GetComponent<AudioSource>();
		this.LethalSound = GameObject.Find("sbz").GetComponent<AudioSource>();
	}

	private void Update()
	{
		// Clamping first makes the speed bonus use the clamped vertical velocity.
		this.CapVerticalSpeed();
		this.UpdateSpeedBonus();
		GameObject.Find("fqhp").GetComponent<Text>().text = "HP:" + this.Hp;
		GameObject.Find("huifu").GetComponent<Text>().text = "恢复:" + this.HpRecovered;
		// Effects appear at these copies of the spawn points, which is where each living enemy is
		// placed.
		this.EffectPos1 = this.Enemy1.GetComponent<EnemyController>().SpawnPos1;
		this.EffectPos2 = this.Enemy1.GetComponent<EnemyController>().SpawnPos2;
		this.EffectPos3 = this.Enemy1.GetComponent<EnemyController>().SpawnPos3;
		this.EffectPos4 = this.Enemy1.GetComponent<EnemyController>().SpawnPos4;
		this.EffectPos5 = this.Enemy1.GetComponent<EnemyController>().SpawnPos5;
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		// Touching "d2pz" puts the player back at ResetPosition and adds a small upward force.
		if (collision.gameObject.tag == "d2pz")
		{
			this.transform.position = this.ResetPosition;
			this.Body.AddForce(this.ResetForce);
			Debug.Log("碰撞后角色回到原位");
		}
		// Coin pickup moves "jb" to a random point with x in -900..899 and y in -400..899 and adds
		// 加金币 to the jinbi count. That count is written to PlayerPrefs in EndRunIfOutOfHp.
		if (collision.gameObject.tag == "jbpz")
		{
			GameObject.Find("jb").transform.position = new Vector2(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(-400, 900));
			this.金币数.GetComponent<jinbi>().金币数 += this.加金币;
		}
		if (collision.gameObject.tag == "s1pz")
		{
			// The LethalSound and MissEffect pair plays when this hit is lethal. The check uses the
			// enemy's HP before the damage below is subtracted.
			if (this.Enemy1.GetComponent<EnemyController>().Enemy1Hp <= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY)
			{
				this.LethalSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.MissEffect, this.EffectPos1, Quaternion.identity);
			}
			else
			{
				this.HitSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.HitEffect, this.EffectPos1, Quaternion.identity);
			}
			// Each enemy hit, lethal or not, costs the player the AttackPower set by LevelManager.
			// Damage goes to the EnemyController found by the name "ss11", and damage times 恢复加成
			// is banked. Example: 1.5 damage with 恢复加成 0.05 banks 0.075.
			this.Hp -= GameObject.Find("ss11").GetComponent<EnemyController>().AttackPower;
			GameObject.Find("ss11").GetComponent<EnemyController>().Enemy1Hp -= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY;
			this.HpRecovered += (this.AttackPower + this.SpeedBonusX + this.SpeedBonusY) * this.恢复加成;
		}
		// The s2pz to s5pz branches repeat the s1pz logic for enemies 2 to 5, each with its own HP
		// field and effect position.
		if (collision.gameObject.tag == "s2pz")
		{
			if (this.Enemy1.GetComponent<EnemyController>().Enemy2Hp <= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY)
			{
				this.LethalSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.MissEffect, this.EffectPos2, Quaternion.identity);
			}
			else
			{
				this.HitSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.HitEffect, this.EffectPos2, Quaternion.identity);
			}
			this.Hp -= GameObject.Find("ss11").GetComponent<EnemyController>().AttackPower;
			GameObject.Find("ss11").GetComponent<EnemyController>().Enemy2Hp -= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY;
			this.HpRecovered += (this.AttackPower + this.SpeedBonusX + this.SpeedBonusY) * this.恢复加成;
		}
		if (collision.gameObject.tag == "s3pz")
		{
			if (this.Enemy1.GetComponent<EnemyController>().Enemy3Hp <= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY)
			{
				this.LethalSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.MissEffect, this.EffectPos3, Quaternion.identity);
			}
			else
			{
				this.HitSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.HitEffect, this.EffectPos3, Quaternion.identity);
			}
			this.Hp -= GameObject.Find("ss11").GetComponent<EnemyController>().AttackPower;
			GameObject.Find("ss11").GetComponent<EnemyController>().Enemy3Hp -= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY;
			this.HpRecovered += (this.AttackPower + this.SpeedBonusX + this.SpeedBonusY) * this.恢复加成;
		}
		if (collision.gameObject.tag == "s4pz")
		{
			if (this.Enemy1.GetComponent<EnemyController>().Enemy4Hp <= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY)
			{
				this.LethalSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.MissEffect, this.EffectPos4, Quaternion.identity);
			}
			else
			{
				this.HitSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.HitEffect, this.EffectPos4, Quaternion.identity);
			}
			this.Hp -= GameObject.Find("ss11").GetComponent<EnemyController>().AttackPower;
			GameObject.Find("ss11").GetComponent<EnemyController>().Enemy4Hp -= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY;
			this.HpRecovered += (this.AttackPower + this.SpeedBonusX + this.SpeedBonusY) * this.恢复加成;
		}
		if (collision.gameObject.tag == "s5pz")
		{
			if (this.Enemy1.GetComponent<EnemyController>().Enemy5Hp <= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY)
			{
				this.LethalSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.MissEffect, this.EffectPos5, Quaternion.identity);
			}
			else
			{
				this.HitSound.Play();
				UnityEngine.Object.Instantiate<GameObject>(this.HitEffect, this.EffectPos5, Quaternion.identity);
			}
			this.Hp -= GameObject.Find("ss11").GetComponent<EnemyController>().AttackPower;
			GameObject.Find("ss11").GetComponent<EnemyController>().Enemy5Hp -= this.AttackPower + this.SpeedBonusX + this.SpeedBonusY;
			this.HpRecovered += (this.AttackPower + this.SpeedBonusX + this.SpeedBonusY) * this.恢复加成;
		}
		// Runs after every trigger, not only enemy hits, but acts only when Hp is at or below 0.
		this.EndRunIfOutOfHp();
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		// Pays banked HpRecovered into Hp without exceeding HPcd, and drops any excess because
		// HpRecovered is cleared either way. Example: cap 100, Hp 90, banked 15: the 10 missing is
		// less than 15, so Hp becomes 100 and 5 is lost.
		if (collision.gameObject.tag == "maopz")
		{
			if (PlayerPrefs.GetFloat("HPcd") - this.Hp >= this.HpRecovered)
			{
				this.Hp += this.HpRecovered;
				this.HpRecovered = 0f;
				return;
			}
			this.Hp = PlayerPrefs.GetFloat("HPcd");
			this.HpRecovered = 0f;
		}
	}

	public float 速度加成 = 0.001f;

	public float 恢复加成 = 0.05f;

	public float AttackPower = 1f;

	private Rigidbody2D Body;

	private Vector3 ResetPosition;

	private Vector2 ResetForce;

	private Vector2 EffectPos1;

	private Vector2 EffectPos2;

	private Vector2 EffectPos3;

	private Vector2 EffectPos4;

	private Vector2 EffectPos5;

	private float SpeedX;

	private float SpeedBonusX;

	private float SpeedBonusY;

	private float timer;

	public float SpeedY;

	[Header("maxy")]
	public float maxy;

	public int 加金币;

	public int EffectCount;

	public float Hp;

	public float HpRecovered;

	private AudioSource HitSound;

	private AudioSource LethalSound;

	public GameObject 开始游戏;

	public GameObject 输入框;

	public GameObject 加;

	public GameObject 金币数;

	public GameObject 使用;

	public GameObject 次数;

	public GameObject 关卡;

	public GameObject Enemy1;

	public GameObject HitEffect;

	public GameObject MissEffect;
}
