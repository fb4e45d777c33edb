// Stand-in for the Unity engine and its UI: only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public string name;
		bool destroyed;
		/// <summary>
		/// Turns false as soon as Destroy runs, not at frame end as in Unity, and only for that
		/// object, not its components.
		/// </summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public static void Destroy(Object o) => o.destroyed = true;
		public static void DontDestroyOnLoad(Object o) { }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)Copy(original, []);
			copy.transform.position = position;
			return copy;
		}
		// Deep: references within the copy point at the copies.
		static object Copy(object o, Dictionary<object, object> copies)
		{
			if (o is null or string or ValueType or Delegate) return o;
			if (copies.TryGetValue(o, out object c)) return c;
			copies[o] = c = typeof(object).GetMethod("MemberwiseClone", ALL).Invoke(o, null);
			if (c is Array a)
				for (int i = 0; i < a.Length; i++) a.SetValue(Copy(a.GetValue(i), copies), i);
			foreach (FieldInfo f in o.GetType().GetFields(ALL))
				f.SetValue(c, Copy(f.GetValue(o), copies));
			return c;
		}
	}
	public class GameObject : Object
	{
		static List<GameObject> all = [];
		List<Component> components = [];
		public Transform transform;
		public bool activeSelf = true;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public static GameObject Find(string name) => all.Find(g => g && g.name == name);
		/// <summary>
		/// Runs nothing on add, whereas Unity calls Awake at once; Awake and Start come only
		/// through SendMessage.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { T c = new() { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Throws when no component matches, where Unity returns null.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>()[0];
		public T[] GetComponentsInChildren<T>() => [.. components.OfType<T>(), .. transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())];
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public void SetActive(bool value) => activeSelf = value;
		public void SendMessage(string name)
		{
			foreach (Component c in components.ToArray()) c.GetType().GetMethod(name, ALL)?.Invoke(c, null);
		}
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Camera camera => gameObject.GetComponent<Camera>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}
	public class MonoBehaviour : Component { }
	public class Transform : Component
	{
		public Vector3 position;
		public List<Transform> children = [];
		public Transform parent { set => value.children.Add(this); }
	}
	// Unrotated, looking along +z.
	public class Camera : Component
	{
		public float fieldOfView = 60, aspect = 16f / 9;
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			float h = p.z * MathF.Tan(fieldOfView * MathF.PI / 360);
			return transform.position + new Vector3((2 * p.x - 1) * h * aspect, (2 * p.y - 1) * h, p.z);
		}
	}
	public class Rigidbody : Component { public Vector3 velocity; }
	public class AudioClip : Object { }
	public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip.name); }
	public class TextAsset : Object { public string text; }
	public static class Resources
	{
		public static Dictionary<string, Object> prefabs = [];
		public static Object Load(string path) => prefabs.GetValueOrDefault(path)
			?? new TextAsset { text = System.IO.File.ReadAllText(AppContext.BaseDirectory + "src/Resources/" + path + ".json") };
	}
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = [];
		/// <summary>
		/// Values live in memory for the process only; Unity saves them.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
	}
	public struct Vector2(float x, float y) { public float x = x, y = y; }
	public struct Vector3(float x, float y, float z)
	{
		public float x = x, y = y, z = z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	}
	public struct Quaternion { public static Quaternion identity => default; }
	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public static class Application { public static void OpenURL(string url) => Debug.Log("OpenURL " + url); }
}

namespace UnityEngine.UI
{
	public class Button : Component { public ButtonClickedEvent onClick = new(); }
	public class ButtonClickedEvent
	{
		Action calls;
		public void AddListener(Action call) => calls += call;
		/// <summary>
		/// Throws with no listener added, where Unity's event does nothing.
		/// </summary>
		public void Invoke() => calls();
	}
	public class Text : Component { public string text; }
}
