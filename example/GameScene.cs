/*
 * Builds the whole game scene in code and drives it from typed commands. Build clears the engine's
 * scene, creates each object with its components and position, then wires every cross-reference
 * the scripts read, all before any frame runs, so each Start sees a complete scene. Command splits
 * a line into a verb and an argument, turns it into frames, a velocity, a text change, a button
 * click or a contact message to the ball, then runs one more frame. Screen lists active visible
 * objects for printing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part that the Unity scene would: builds the game's objects with their
/// components and inspector values, and turns typed commands into clicks, contacts and frames.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Seconds per frame, handed to Engine.Frame as Time.deltaTime; ten frames make 0.2 s.
	/// </summary>
	public const float FrameLength = 0.02f;

	/// <summary>Begins an empty scene and builds the game in it; the prefs come from PlayerPrefs.FilePath.</summary>
	public static void Build()
	{
		// Clears the object list and the started scripts; each new GameObject adds itself to the
		// list, so creation order below is the order Start and Update run in.
		Engine.NewScene();
		// Created first, so that its Start writes the defaults before the others read them.
		Make("cd", 0f, 0f).AddComponent<SaveDefaults>();
		GameObject fq = Make("fq", 2f, 1717f);
		fq.AddComponent<Rigidbody2D>();
		fq.AddComponent<SpriteRenderer>();
		PlayerController player = fq.AddComponent<PlayerController>();
		player.maxy = 800f;
		GameObject[] enemies = new GameObject[5];
		GameObject[] hpLabels = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Enemies are parked at (9999, 9999); for i = 0 the name is "ss11" and the tag "s1pz".
			// Each HP label sits 200 above, at 9999 + 200 = 10199.
			enemies[i] = Make("ss1" + (i + 1), 9999f, 9999f, "s" + (i + 1) + "pz");
			enemies[i].AddComponent<SpriteRenderer>();
			enemies[i].AddComponent<Collider2D>();
			hpLabels[i] = Label("hp" + (i + 1), 9999f, 10199f, "");
		}
		// Only the first enemy carries the EnemyController; it reaches the other four enemies and
		// the five labels through the fields set at the end.
		EnemyController enemyController = enemies[0].AddComponent<EnemyController>();
		GameObject 输入框 = Label("输入框", 0f, -100f, "");
		Label("name", -98f, 1817f, "").AddComponent<NameLabelFollower>().输入框 = 输入框;
		Label("fqhp", -900f, 1000f, "");
		Label("huifu", -900f, 950f, "");
		Make("daji", 0f, 0f).AddComponent<AudioSource>();
		Make("sbz", 0f, 0f).AddComponent<AudioSource>();
		GameObject jb = Make("jb", -138f, 303f, "jbpz");
		jb.AddComponent<SpriteRenderer>();
		jb.AddComponent<Collider2D>();
		Make("d2", 0f, -600f, "d2pz").AddComponent<Collider2D>();
		Make("mao", 0f, -500f, "maopz").AddComponent<Collider2D>();
		GameObject 开始游戏 = Label("开始游戏", 0f, 0f, "开始游戏");
		开始游戏.AddComponent<Button>();
		Test test = 开始游戏.AddComponent<Test>();
		GameObject 次数 = Label("次数", 0f, -200f, "");
		次数.AddComponent<naili>();
		GameObject 金币数 = Label("金币数", 0f, -300f, "");
		金币数.AddComponent<jinbi>();
		GameObject 使用 = Label("使用", 200f, -300f, "使用");
		使用.AddComponent<CoinUseState>();
		GameObject 加 = Label("加", 200f, -200f, "+");
		加.AddComponent<Button>();
		RetryButton retry = 加.AddComponent<RetryButton>();
		GameObject 广告 = Make("广告", 0f, 0f);
		广告.AddComponent<InterstitialAdLoader>();
		GameObject 关卡 = Label("关卡", 0f, 1000f, "");
		LevelManager level = 关卡.AddComponent<LevelManager>();
		// Prefabs are assets, not objects of the scene, until they are instantiated.
		GameObject hitEffect = Make("HitEffect", 0f, 0f);
		GameObject missEffect = Make("MissEffect", 0f, 0f);
		foreach (GameObject effect in new[] { hitEffect, missEffect })
		{
			effect.AddComponent<SpriteRenderer>();
			effect.AddComponent<DestroyAfterDelay>();
			// Destroy takes them out of the object list, so frames and Find skip them, yet the
			// references kept in the player still serve as templates for Instantiate.
			UnityEngine.Object.Destroy(effect);
		}
		// Chained assignment gives each field the same object; all of this runs before the first
		// frame, when Start first reads these fields.
		test.输入框 = player.输入框 = 输入框;
		test.次数 = player.次数 = retry.AttemptsObject = 次数;
		test.金币数 = player.金币数 = 金币数;
		test.使用 = player.使用 = 使用;
		test.加 = player.加 = 加;
		player.开始游戏 = enemyController.开始游戏 = 开始游戏;
		player.关卡 = enemyController.关卡 = level.关卡 = 关卡;
		player.Enemy1 = level.屎屎怪 = enemies[0];
		player.HitEffect = hitEffect;
		player.MissEffect = missEffect;
		retry.广告 = 广告;
		level.Monster2 = enemies[1];
		level.Monster3 = enemies[2];
		level.Monster4 = enemies[3];
		level.Monster5 = enemies[4];
		enemyController.Enemy1 = enemies[0];
		enemyController.Enemy2 = enemies[1];
		enemyController.Enemy3 = enemies[2];
		enemyController.Enemy4 = enemies[3];
		enemyController.Enemy5 = enemies[4];
		enemyController.HpLabel1 = hpLabels[0];
		enemyController.HpLabel2 = hpLabels[1];
		enemyController.HpLabel3 = hpLabels[2];
		enemyController.HpLabel4 = hpLabels[3];
		enemyController.HpLabel5 = hpLabels[4];
		enemyController.开始 = true;
	}

	/// <summary>Carries out one typed command, then runs a frame. Gives a short line when the command can't be done.</summary>
	public static string Command(string line)
	{
		// Splitting into at most two parts keeps spaces in the argument: "speed 300 -5000" gives
		// verb "speed", argument "300 -5000" and xy ["300", "-5000"].
		string[] words = line.Trim().Split(' ', 2);
		string verb = words[0];
		string argument = words.Length > 1 ? words[1] : "";
		string[] xy = argument.Split(' ');
		GameObject fq = GameObject.Find("fq");
		// Find sees only active objects, so a hidden menu button gives null and the click is
		// refused.
		GameObject target = GameObject.Find(argument);
		// Counted frames come on top of the one after the chain, so "frames 10" runs 11 frames.
		if (verb == "frames" && int.TryParse(argument, out int count))
		{
			for (int i = 0; i < count; i++)
			{
				Engine.Frame(FrameLength);
			}
		}
		else if (verb == "speed" && xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
		{
			fq.GetComponent<Rigidbody2D>().velocity = new Vector2(x, y);
		}
		else if (verb == "name" && GameObject.Find("输入框") != null)
		{
			GameObject.Find("输入框").GetComponent<Text>().text = argument;
		}
		else if (verb == "click" && target?.GetComponent<Button>() != null)
		{
			target.GetComponent<Button>().onClick.Invoke();
		}
		else if (verb == "touch" && target?.GetComponent<Collider2D>() != null)
		{
			// Contacts reach only the ball's scripts, never the target's; bump wraps the target in
			// a Collision2D instead of passing its collider.
			fq.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
		}
		else if (verb == "bump" && target?.GetComponent<Collider2D>() != null)
		{
			fq.SendMessage("OnCollisionEnter2D", new Collision2D(target));
		}
		else
		{
			return "can't do: " + line;
		}
		Engine.Frame(FrameLength);
		return null;
	}

	/// <summary>Each active object with a Text or a SpriteRenderer, as `name (x, y): text`.</summary>
	public static IEnumerable<string> Screen()
	{
		foreach (GameObject go in Engine.Objects)
		{
			Text text = go.GetComponent<Text>();
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			if (go.activeSelf && (text != null || renderer != null))
			{
				// Text wins over a sprite; an object whose sprite is null is listed with no text.
				string shown = text != null ? text.text : renderer.sprite?.name;
				yield return go.name + " (" + go.transform.position.x + ", " + go.transform.position.y + ")" + (shown != null ? ": " + shown : "");
			}
		}
	}

	private static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector2(x, y);
		return go;
	}

	private static GameObject Label(string name, float x, float y, string text)
	{
		GameObject go = Make(name, x, y);
		// The RectTransform replaces the Transform and keeps the position Make set.
		go.AddComponent<RectTransform>();
		go.AddComponent<Text>().text = text;
		return go;
	}
}
