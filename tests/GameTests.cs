/*
 * Plays the game through GameScene.Command with xUnit and checks labels, positions, script fields
 * and saved prefs. xUnit makes a new instance per test, so the constructor builds a fresh scene
 * pointed at a new temporary prefs file and Dispose deletes it. Parallel runs are turned off
 * because the engine's object list and PlayerPrefs are static and shared by every test. Relaunch
 * and Launch imitate a restart by saving, re-pointing PlayerPrefs at the file and rebuilding.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example joins it: typed commands, frames, then what the labels, prefs
/// and objects show. Each test has a fresh scene and a prefs file of its own.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// GetTempFileName creates an empty file, which PlayerPrefs reads as no saved values, so the
	/// first launch runs with nothing saved.
	/// </summary>
	private readonly string prefs = Path.GetTempFileName();

	public GameTests()
	{
		this.Launch();
	}

	public void Dispose()
	{
		File.Delete(this.prefs);
	}

	/// <summary>A launch: prefs read from the file, the scene built, its first frame run.</summary>
	private void Launch()
	{
		// Setting FilePath drops the values in memory, so they are read again from this file;
		// anything set but not saved is lost here.
		PlayerPrefs.FilePath = this.prefs;
		GameScene.Build();
		Engine.Frame(GameScene.FrameLength);
	}

	/// <summary>Saves a value as an earlier launch would have, then launches again.</summary>
	private void Relaunch(string key, int value)
	{
		// Save writes every value in memory, including the defaults of the first launch, not only
		// this key.
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
		this.Launch();
	}

	private float Saved(string key)
	{
		// Reads back from the file, so this shows what was saved, not unsaved changes; GetFloat
		// also parses ints, so a saved "3" gives 3f.
		PlayerPrefs.FilePath = this.prefs;
		return PlayerPrefs.GetFloat(key);
	}

	private static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			// Null means the command was accepted and a frame ran after it.
			Assert.Null(GameScene.Command(command));
		}
	}

	private static void ClearWave()
	{
		// At a horizontal speed of 100000 a touch sends the enemy back to (9999, 9999), as
		// ALethalHitPlaysTheOtherSoundAndEffect shows; the last command resets the speed.
		Run("speed 100000 0", "touch ss11", "touch ss12", "touch ss13", "touch ss14", "touch ss15", "speed 0 0");
	}

	/// <summary>Hidden objects too.</summary>
	private static GameObject Find(string name)
	{
		// Unlike GameObject.Find, this finds inactive objects too, but not destroyed ones, which
		// have left the object list.
		return Engine.Objects.FirstOrDefault(go => go.name == name);
	}

	private static string Label(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	private static EnemyController Enemies
	{
		get { return Find("ss11").GetComponent<EnemyController>(); }
	}

	private static PlayerController Player
	{
		get { return Find("fq").GetComponent<PlayerController>(); }
	}

	private static Vector2 Position(string name)
	{
		return Find(name).transform.position;
	}

	[Fact]
	public void FirstLaunchWritesDefaultsOnceAndLaterLaunchKeepsSavedValues()
	{
		Assert.Equal(1f, this.Saved("CD1"));
		Assert.Equal(100f, this.Saved("HPcd"));
		Assert.Equal(3f, this.Saved("次数cd"));
		this.Relaunch("次数cd", 1);
		Assert.Equal(1f, this.Saved("次数cd"));
		Assert.Equal("可玩次数：1", Label("次数"));
	}

	[Fact]
	public void MenuCountersShowSavedValuesAndLiveCoins()
	{
		this.Relaunch("金币数cd", 7);
		Assert.Equal("7", Label("金币数"));
		Assert.Equal("可玩次数：3", Label("次数"));
		Run("touch jb");
		Assert.Equal("17", Label("金币数"));
	}

	[Fact]
	public void StartSpendsAnAttemptAndHidesTheMenu()
	{
		Run("click 开始游戏");
		Assert.True(Find("开始游戏").GetComponent<Test>().开始);
		Assert.Equal(2f, this.Saved("次数cd"));
		// GameObject.Find skips inactive objects, so null means hidden.
		Assert.All(new[] { "开始游戏", "输入框", "次数", "金币数", "使用", "加" }, name => Assert.Null(GameObject.Find(name)));
	}

	[Fact]
	public void StartWithNoAttemptsLeftDoesNothing()
	{
		this.Relaunch("次数cd", 0);
		Run("click 开始游戏");
		Assert.False(Find("开始游戏").GetComponent<Test>().开始);
		Assert.NotNull(GameObject.Find("开始游戏"));
		Assert.Equal(0f, this.Saved("次数cd"));
	}

	[Fact]
	public void EnemiesStandWhileARunIsOnAndAClearedWaveComesBackStronger()
	{
		Assert.Equal(new Vector2(9999f, 9999f), Position("ss11"));
		Run("click 开始游戏");
		Assert.Equal(Enemies.SpawnPos1, Position("ss11"));
		Assert.Equal(new Vector2(Enemies.SpawnPos1.x, Enemies.SpawnPos1.y + 200f), Position("hp1"));
		Assert.Equal("HP:100/攻:1", Label("hp1"));
		ClearWave();
		Assert.Equal(2, Find("关卡").GetComponent<LevelManager>().Stage);
		Assert.Equal("HP:150/攻:1", Label("hp5"));
		// This command runs two frames.
		Run("frames 1");
		Assert.Equal(Enemies.SpawnPos5, Position("ss15"));
	}

	[Fact]
	public void StagePastFiveRaisesTheTier()
	{
		Run("click 开始游戏");
		Find("关卡").GetComponent<LevelManager>().Stage = 5;
		ClearWave();
		Assert.Equal("精英屎屎怪-1", Label("关卡"));
	}

	[Fact]
	public void TierIsRestoredAndSetsLabelAttackAndSprites()
	{
		this.Relaunch("关卡cd", 2);
		Assert.Equal("精英屎屎怪-1", Label("关卡"));
		Assert.Equal(2f, Enemies.AttackPower);
		// The stub names each Sprite after the path passed to Resources.Load, so this needs
		// Resources/ss2.png beside the built tests.
		Assert.All(new[] { "ss11", "ss12", "ss13", "ss14", "ss15" }, name => Assert.Equal("ss2", Find(name).GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void TierSixFallsBackToFive()
	{
		this.Relaunch("关卡cd", 6);
		Run("frames 1");
		Assert.Equal("地狱屎屎怪-1", Label("关卡"));
		Assert.Equal(5f, Enemies.AttackPower);
	}

	[Fact]
	public void AHitDamagesTheEnemyCostsHpAndBanksRecovery()
	{
		Run("click 开始游戏", "touch ss11");
		Assert.True(Find("daji").GetComponent<AudioSource>().isPlaying);
		Assert.False(Find("sbz").GetComponent<AudioSource>().isPlaying);
		// Instantiate names the copy of the HitEffect template "HitEffect(Clone)"; it stands at
		// the enemy's spawn point.
		Assert.Equal(Enemies.SpawnPos1, Position("HitEffect(Clone)"));
		Assert.Equal(99f, Enemies.Enemy1Hp);
		Assert.Equal("HP:99", Label("fqhp"));
		Assert.Equal("恢复:0.05", Label("huifu"));
	}

	[Fact]
	public void ALethalHitPlaysTheOtherSoundAndEffect()
	{
		Run("click 开始游戏", "speed 100000 0", "touch ss12");
		Assert.True(Find("sbz").GetComponent<AudioSource>().isPlaying);
		Assert.False(Find("daji").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(Enemies.SpawnPos2, Position("MissEffect(Clone)"));
		Assert.Null(Find("HitEffect(Clone)"));
		Assert.Equal(new Vector2(9999f, 9999f), Position("ss12"));
	}

	[Fact]
	public void CoinJumpsAndCoinsGrowByTheSavedIncrease()
	{
		this.Relaunch("金币增加cd", 25);
		Run("touch jb");
		Assert.NotEqual(new Vector2(-138f, 303f), Position("jb"));
		Assert.Equal("25", Label("金币数"));
	}

	[Fact]
	public void FallingPutsTheBallBackWithAnUpwardForce()
	{
		Find("fq").transform.position = new Vector2(500f, -700f);
		Run("touch d2");
		Assert.Equal(new Vector2(2f, 1717f), Position("fq"));
		Assert.Equal(new Vector2(0f, 10f), Find("fq").GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void VerticalSpeedIsCappedAndSpeedAddsDamage()
	{
		Run("click 开始游戏", "speed 300 -5000");
		Assert.Equal(new Vector2(300f, -800f), Find("fq").GetComponent<Rigidbody2D>().velocity);
		Run("touch ss11");
		// With velocity (300, -800) the expected loss is 1 + 0.3 + 0.8 = 2.1, so HP 97.9, compared
		// to three decimals.
		Assert.Equal(100f - (1f + 0.3f + 0.8f), Enemies.Enemy1Hp, 3);
	}

	[Fact]
	public void ThePaddlePaysOutTheBankUpToTheMaximum()
	{
		Run("click 开始游戏", "touch ss11", "touch ss11", "bump mao");
		// Two hits take 100 to 98 and bank 2 × 0.05 = 0.1; the bump pays it out, giving 98.1 and
		// an empty bank.
		Assert.Equal(98.1f, Player.Hp, 3);
		Assert.Equal(0f, Player.HpRecovered);
		Run("speed 100000 0", "touch ss12", "bump mao");
		// The second payout would pass the maximum, so HP stops at 100.
		Assert.Equal(100f, Player.Hp);
		Assert.Equal(0f, Player.HpRecovered);
	}

	[Fact]
	public void EndOfARunShowsTheMenuSavesAndTheNextLaunchStartsFromIt()
	{
		Find("使用").GetComponent<CoinUseState>().use = true;
		Run("click 开始游戏", "touch jb");
		ClearWave();
		for (int i = 0; i < 95; i++)
		{
			Run("touch ss11");
		}
		Assert.NotNull(GameObject.Find("开始游戏"));
		Assert.NotNull(GameObject.Find("加"));
		Assert.False(Find("开始游戏").GetComponent<Test>().开始);
		Assert.False(Find("使用").GetComponent<CoinUseState>().use);
		Assert.Equal(new Vector2(129f, 2393f), Position("fq"));
		Assert.Equal("HP:100", Label("fqhp"));
		Assert.Equal(1f, this.Saved("关卡cd"));
		Assert.Equal(100f, this.Saved("NEWHPcd"));
		// A plain Launch keeps whatever the run itself saved.
		this.Launch();
		Assert.Equal("10", Label("金币数"));
		Assert.Equal("可玩次数：2", Label("次数"));
		Assert.Equal(100f, Enemies.Enemy1Hp);
	}

	[Fact]
	public void MoreAttemptsRestoresThreeAndShowsTheAdOrRequestsItAgain()
	{
		this.Relaunch("次数cd", 0);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// The stub's Debug.Log writes to the console, so redirecting it captures the messages;
		// finally restores it even when an assertion fails.
		Console.SetOut(output);
		try
		{
			Run("click 加");
			Assert.Contains("有广告", output.ToString());
			Run("click 加");
			Assert.Contains("没", output.ToString());
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal("可玩次数：3", Label("次数"));
		Assert.Equal(3f, this.Saved("次数cd"));
	}

	[Fact]
	public void TheAdServiceIsStartedWithAnInterstitialLoaded()
	{
		Assert.True(Find("广告").GetComponent<InterstitialAdLoader>().interstitial.IsLoaded());
	}

	[Fact]
	public void TheNameLabelShowsTheTypedNameBesideTheBall()
	{
		Run("name Ann");
		Assert.Equal("Ann", Label("name"));
		Assert.Equal(new Vector2(-98f, 1817f), Position("name"));
	}

	[Fact]
	public void AnEffectRemovesItselfAfterAFifthOfASecond()
	{
		Run("touch ss11");
		Assert.NotNull(Find("HitEffect(Clone)"));
		// Eleven frames of 0.02 s, 0.22 s in all, pass the fifth of a second.
		Run("frames 10");
		Assert.Null(Find("HitEffect(Clone)"));
		// The template left the object list in Build, so only the clone could have been found.
		Assert.Null(Find("HitEffect"));
	}
}
