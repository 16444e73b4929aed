// A stand-in for the Unity engine, not Unity: only the types and members of UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement and UnityEngine.Advertisements that the scripts, the other stand-ins and the
// example call, with a plain scene, script life and frame loop. No rendering, physics, audio or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) => obj != null && !obj.destroyed;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			return copy;
		}
		/// <summary>
		/// Unity defers destruction to the end of the frame and destroys a component passed in.
		/// This stub removes a GameObject at once and ignores anything else.
		/// </summary>
		public static void Destroy (Object obj)
		{
			(obj as GameObject)?.Remove ();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.objects.Add (this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			activeSelf = value;
			Engine.Wake (this);
		}
		public T GetComponent<T> () where T : Component => components.Find (c => c is T) as T;
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Engine.Wake (this);
			return component;
		}
		public static GameObject Find (string name) => Engine.scene.objects.Find (o => o.name == name && o.activeInHierarchy);
		/// <summary>
		/// Unity throws for a tag that is not defined; this stub returns null.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.scene.objects.Find (o => o.tag == tag && o.activeInHierarchy);

		/// <summary>Calls that method, private ones too, on each script of this object.</summary>
		public void SendMessage (string methodName, object value)
		{
			// A method no script defines is silently skipped here, while Unity's default
			// SendMessage logs an error for a missing receiver.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToArray ()) {
				script.Call (methodName, value);
			}
		}
		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			foreach (Component component in components) {
				Component clone = component.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (Transform child in transform) {
				child.gameObject.Copy (copy.transform);
			}
			return copy;
		}
		internal void Remove ()
		{
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			transform.parent = null;
			Engine.scene.objects.Remove (this);
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Remove ();
			}
		}
	}

	public class Transform
	{
		public GameObject gameObject;
		/// <summary>
		/// In Unity, position is world space and moves with the parent. Here it is a plain field
		/// that a parent's move leaves alone.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		public IEnumerator GetEnumerator () => children.GetEnumerator ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal Component Clone ()
		{
			// Unity's Instantiate points references inside the copied hierarchy at the copies.
			// This shallow copy keeps the references to the originals.
			Component clone = (Component)MemberwiseClone ();
			if (clone is MonoBehaviour script) {
				script.awoken = script.started = false;
			}
			return clone;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>Calls that method after that many seconds of scaled time.</summary>
		public void Invoke (string methodName, float time)
		{
			double due = Engine.clock + time;
			int later = Engine.invokes.FindIndex (i => i.due > due);
			Engine.invokes.Insert (later < 0 ? Engine.invokes.Count : later, (due, this, methodName));
		}
		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.script == this && i.method == methodName);
		}
		public static void print (object message)
		{
			Debug.Log (message);
		}
		/// <summary>As Unity does, an exception in a script is logged and the game goes on.</summary>
		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	/// <summary>
	/// The stand-in's own host side, which Unity keeps to itself: a builder per scene name, and the frames.
	/// </summary>
	public static class Engine
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static readonly List<(double due, MonoBehaviour script, string method)> invokes = new List<(double, MonoBehaviour, string)> ();
		internal static Scene scene = new Scene ();
		internal static string pending;
		internal static double clock;
		static bool loading;

		public static void AddScene (string name, Action build)
		{
			builders [name] = build;
		}

		/// <summary>Each frame: due Starts, Updates, due Invokes, then a pending scene load.</summary>
		public static void RunFrames (int count, float seconds)
		{
			for (int frame = 0; frame < count; frame++) {
				Time.deltaTime = seconds * Time.timeScale;
				clock += Time.deltaTime;
				foreach (MonoBehaviour script in Scripts ().Where (s => !s.started)) {
					script.started = true;
					script.Call ("Start");
				}
				foreach (MonoBehaviour script in Scripts ().Where (s => s.started)) {
					script.Call ("Update");
				}
				while (invokes.Count > 0 && invokes [0].due <= clock) {
					var invoke = invokes [0];
					invokes.RemoveAt (0);
					if (invoke.script) {
						invoke.script.Call (invoke.method);
					}
				}
				if (pending != null) {
					Load ();
				}
			}
		}
		static MonoBehaviour[] Scripts () => scene.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.awoken).ToArray ();

		static void Load ()
		{
			foreach (GameObject o in scene.objects.ToArray ()) {
				o.Remove ();
			}
			invokes.Clear ();
			scene = new Scene { name = pending };
			pending = null;
			RenderSettings.fog = false;
			loading = true;
			builders [scene.name] ();
			loading = false;
			foreach (GameObject o in scene.GetRootGameObjects ()) {
				Wake (o);
			}
		}

		/// <summary>Awakes the scripts of an object and its children the first time they are active in the hierarchy.</summary>
		internal static void Wake (GameObject o)
		{
			if (loading || !o.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour> ().Where (s => !s.awoken).ToArray ()) {
				script.awoken = true;
				script.Call ("Awake");
			}
			foreach (Transform child in o.transform.children.ToArray ()) {
				Wake (child.gameObject);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them to disk.
		/// </summary>
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
		public static void LogError (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Mathf
	{
		public static float Floor (float f) => (float)Math.Floor (f);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero => new Vector3 ();
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		/// <summary>
		/// Unity's identity is the rotation (0, 0, 0, 1). This struct has no fields, so it carries
		/// no rotation at all.
		/// </summary>
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static implicit operator Color (Color32 c) => new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
	}

	public class Light : Component
	{
		public float intensity = 1f;
		public Color color;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Skybox : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public bool raycastTarget = true;
	}

	public class Scrollbar : Component
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public class Scene
	{
		public string name;
		internal readonly List<GameObject> objects = new List<GameObject> ();
		public GameObject[] GetRootGameObjects () => objects.FindAll (o => o.transform.parent == null).ToArray ();
	}

	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadScene (string sceneName)
		{
			Engine.pending = sceneName;
		}
		public static Scene GetActiveScene () => Engine.scene;
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
	}
}
