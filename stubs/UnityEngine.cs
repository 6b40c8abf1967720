// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): a plain host with only the
// members that src/ and example/ call. One scene of GameObjects, a frame loop (Engine.Frame),
// PlayerPrefs in a file and sprites from Resources/*.png. There is no physics, drawing or sound:
// the host sends contacts and clicks itself, and AudioSource only records that it played.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();

		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void NewScene()
		{
			Objects.Clear();
			started.Clear();
		}

		/// <summary>Runs one frame: Start once for each new script, then Update, in creation order.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<GameObject> frame = new List<GameObject>(Objects);
			foreach (string method in new[] { "Start", "Update" })
			{
				foreach (GameObject go in frame)
				{
					foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>())
					{
						if (go.activeSelf && Objects.Contains(go) && (method == "Update" || started.Add(script)))
						{
							Call(script, method);
						}
					}
				}
			}
		}

		internal static void Call(MonoBehaviour script, string method, params object[] args)
		{
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}
	}

	public class Object
	{
		public string name;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components = source.components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform = (Transform)copy.components[0];
			copy.transform.position = position;
			return copy as T;
		}

		public static void Destroy(Object obj)
		{
			// Removes the object at once; Unity delays the destruction until after the current
			// frame's Update loop.
			Engine.Objects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string can be set as tag in this stub, unlike Unity, which throws for a tag not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public Transform transform;

		public bool activeSelf = true;

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		/// <summary>A Transform, such as RectTransform, takes the place of the one the object has.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			if (component is Transform transform)
			{
				if (this.transform != null)
				{
					transform.position = this.transform.position;
					this.components.Remove(this.transform);
				}
				this.transform = transform;
				this.components.Insert(0, transform);
			}
			else
			{
				this.components.Add(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
			this.activeSelf = value;
		}

		/// <summary>Calls the method on each script of this object, private or not.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A method that no script has is skipped silently here, while Unity's SendMessage logs
			// an error by default.
			foreach (MonoBehaviour script in this.components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Call(script, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)this.MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class RectTransform : Transform
	{
	}

	public class Rigidbody2D : Component
	{
		/// <summary>
		/// With no physics nothing moves the body by this velocity, while Unity integrates it each
		/// physics step.
		/// </summary>
		public Vector2 velocity;

		public Vector2 position
		{
			get { return this.transform.position; }
			set { this.transform.position = new Vector3(value.x, value.y, this.transform.position.z); }
		}

		public void AddForce(Vector2 force)
		{
			// Adds the force straight to the velocity, with no mass or time step, unlike Unity's
			// default force mode.
			this.velocity = new Vector2(this.velocity.x + force.x, this.velocity.y + force.y);
		}
	}

	public class Collider2D : Component
	{
	}

	public class Collision2D
	{
		public Collision2D(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; }
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			this.isPlaying = true;
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	/// <summary>Prefs live in memory; Save writes them all to FilePath, which the next launch reads.</summary>
	public static class PlayerPrefs
	{
		private static string filePath = Path.Combine(AppContext.BaseDirectory, "prefs.txt");

		private static Dictionary<string, string> values;

		/// <summary>Beside the built program unless set; setting it reads that file anew.</summary>
		public static string FilePath
		{
			get { return filePath; }
			set
			{
				filePath = value;
				values = null;
			}
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(filePath) ? File.ReadAllLines(filePath).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
		}

		public static float GetFloat(string key)
		{
			return Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			File.WriteAllLines(filePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>A Sprite named after Resources/&lt;path&gt;.png beside the built program, or null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// The type argument is ignored: any path with a png file gives a Sprite, unlike Unity,
			// which loads an asset of the asked type.
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = path } : null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private Action calls;

			public void AddListener(Action call)
			{
				this.calls += call;
			}

			public void Invoke()
			{
				this.calls?.Invoke();
			}
		}
	}
}
