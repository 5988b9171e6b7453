// Stand-in for the Unity engine, which no registry serves: only the members src/ calls, plus what
// the host needs to create objects and run frames. Physics, rendering and sound are not simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Destroy takes a GameObject off the live list at once, so it is skipped later in the same
		/// frame; Unity waits until the end of the frame, and also removes a component passed to
		/// it, which this stub ignores.
		/// </summary>
		public static void Destroy(Object obj) { GameObject.live.Remove(obj as GameObject); }
		/// <summary>
		/// A component passed here throws on the cast, unlike Unity, which keeps the component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
	}

	public class GameObject : Object
	{
		public static List<GameObject> live = new List<GameObject>();
		public string name, tag = "Untagged";
		public List<Component> components = new List<Component>();
		public bool kept;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			live.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type type in types)
			{
				AddComponent(type);
			}
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)GetComponent(typeof(Transform));
		public static GameObject Find(string name) => live.Find(o => o.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => live.Where(o => o.tag == tag).ToArray();
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		// Awake runs as soon as the component is added, as in the engine.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.Send("Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public string tag => gameObject.tag;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		// Messages are found by name, private or not, as the engine finds them.
		public void Send(string message, params object[] args)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }
	public class Texture { }
	public class GUISkin { }
	public class Material { public Color color; }
	public class Renderer : Component { public Material material = new Material(); }
	public enum ScaleMode { ScaleToFit }
	public struct Color { public float r, g, b, a; }
	public struct Vector2 { public float x, y; }
	public struct Touch { public Vector2 deltaPosition; }

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
	}

	// Unit inertia: torque over one physics step changes angular velocity directly.
	public class Rigidbody : Component
	{
		public Vector3 angularVelocity;
		public void AddTorque(Vector3 torque) { angularVelocity = angularVelocity + torque * Time.fixedDeltaTime; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"x {x:0.#} y {y:0.#} w {width:0.#} h {height:0.#}";
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Time
	{
		/// <summary>
		/// Both steps are fixed in this stub, unlike Unity, where deltaTime changes from frame to
		/// frame.
		/// </summary>
		public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 600 in this stub, unlike Unity, which reports the real window size.
		/// </summary>
		public const int width = 800, height = 600;
	}

	// The host holds the axes and the touches.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		/// <summary>
		/// An axis the host never set gives 0 in this stub, unlike Unity, which throws for an
		/// unknown axis name.
		/// </summary>
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	// One key=value a line, so progress survives a restart; path is a setting.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, string> Read() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static int GetInt(string key, int value) => Read().TryGetValue(key, out string s) ? int.Parse(s) : value;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Records what the current frame drew; the host's click counts for one frame.
	public static class GUI
	{
		public static GUISkin skin;
		public static List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
		public static Vector2? click;
		public static void Box(Rect rect, string text) { drawn.Add(("Box", text, rect)); }
		public static void Label(Rect rect, string text) { drawn.Add(("Label", text, rect)); }
		public static void DrawTexture(Rect rect, Texture image, ScaleMode mode, bool alpha) { drawn.Add(("Texture", "", rect)); }

		public static bool Button(Rect rect, string text)
		{
			drawn.Add(("Button", text, rect));
			return click is Vector2 p && rect.Contains(p);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quit;
		// The host's scene names in build order, and how it builds a scene.
		public static string[] levels;
		public static Action<int> build;
		static int? asked;

		public static void LoadLevel(int index) { asked = index; }
		public static void LoadLevel(string name) { asked = Array.IndexOf(levels, name); }
		public static void Quit() { quit = true; }

		public static void Load(int index)
		{
			GameObject.live.RemoveAll(o => !o.kept);
			loadedLevel = index;
			build(index);
		}

		// Start once, then FixedUpdate, Update and OnGUI; a level load waits for the frame's end.
		public static void Frame()
		{
			GUI.drawn.Clear();
			// FixedUpdate runs exactly once a frame here, unlike Unity, which may run it several
			// times or not at all.
			foreach (string message in new[] { "Start", "FixedUpdate", "Update", "OnGUI" })
			{
				foreach (GameObject o in GameObject.live.ToArray())
				{
					foreach (Component c in o.components.ToArray())
					{
						if (GameObject.live.Contains(o) && !(message == "Start" && c.started))
						{
							c.started = true;
							c.Send(message);
						}
					}
				}
			}
			GUI.click = null;
			if (asked is int index)
			{
				asked = null;
				Load(index);
			}
		}
	}
}
