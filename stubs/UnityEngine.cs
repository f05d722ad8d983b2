// Stand-in for the Unity engine (namespace UnityEngine): the objects, components and services that
// the game's scripts and the example call, as plain values. There is no renderer, physics or sound
// device; the frame loop is in SceneManager.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// This only sets a flag that activeInHierarchy reads, and references stay non-null. In
		/// Unity, a destroyed object compares equal to null.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj != null)
			{
				obj.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			SceneManager.objects.Add (this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A tag that no object uses gives null here. Unity throws if the tag is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			return SceneManager.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			// Unlike Unity, a null parent throws here, and the old parent keeps this child in its
			// list.
			set
			{
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler (x, y, z);
		}

		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3 (x, y, z);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
			{
				SceneManager.coroutines.Add ((this, routine));
			}
			return new Coroutine { routine = routine };
		}

		public void StopCoroutine (Coroutine coroutine)
		{
			SceneManager.coroutines.Remove ((this, coroutine.routine));
		}

		public void Invoke (string methodName, float time)
		{
			StartCoroutine (After (methodName, time));
		}

		IEnumerator After (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Send (methodName);
		}

		internal void Send (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, args);
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class MeshRenderer : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
		public float planeDistance;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
	}

	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>
		/// The physics' part: other enters this collider, and a trigger tells the scripts of its object.
		/// </summary>
		public void Touch (Collider other)
		{
			if (isTrigger)
			{
				foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour> ().ToList ())
				{
					script.Send ("OnTriggerEnter", other);
				}
			}
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Plays no sound in this stub.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static bool quitting;

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index)
		{
			SceneManager.pending = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (SceneManager.scenes.FindIndex (s => s.name == name));
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}

		public static void Quit ()
		{
			quitting = true;
			Console.WriteLine ("quit");
		}
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();
		static string file;

		/// <summary>
		/// The host names the text file that keeps the values between runs; null keeps them in memory.
		/// </summary>
		public static void Load (string path)
		{
			file = path;
			values.Clear ();
			if (path != null && File.Exists (path))
			{
				foreach (string line in File.ReadAllLines (path))
				{
					string[] pair = line.Split ('=');
					values [pair [0]] = int.Parse (pair [1]);
				}
			}
		}

		public static IEnumerable<string> Lines ()
		{
			return values.Select (pair => pair.Key + "=" + pair.Value);
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			values.TryGetValue (key, out int value);
			return value;
		}

		/// <summary>
		/// Writes the file on every set. Unity saves its prefs on quit or on PlayerPrefs.Save.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			values [key] = value;
			if (file != null)
			{
				File.WriteAllLines (file, Lines ());
			}
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		/// <summary>
		/// The host's key press; it is down for the next frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return pressed.Contains (key);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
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

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion (0, 0, 0, 1); }
		}

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin (half);
			return new Quaternion (ax * sin, ay * sin, az * sin, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			Quaternion q = new Quaternion (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}
}
