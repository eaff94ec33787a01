// Stand-in for the Unity engine (UnityEngine.dll), not Unity itself: only the members that the
// scripts in src/ call, doing plainly the engine work that they rely on, with no rendering.
// Host.cs runs the loop for the host program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Clones a prefab into the running scene: each component is copied field by field, so
		/// references to other prefabs are kept. Start runs on the clone in the next step.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name);
			clone.GetComponent<Transform> ().position = position;
			clone.GetComponent<Transform> ().rotation = rotation;
			foreach (Component part in original.components) {
				if (!(part is Transform)) {
					clone.Add (part.Copy ());
				}
			}
			Host.Enter (clone);
			return clone;
		}

		/// <summary>
		/// The object leaves the scene at the end of the step.
		/// </summary>
		public static void Destroy (GameObject obj)
		{
			Host.destroyed.Add (obj);
		}
	}

	public class GameObject : Object
	{
		public string name;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Add (new Transform ());
		}

		internal void Add (Component part)
		{
			part.gameObject = this;
			components.Add (part);
		}

		/// <summary>
		/// Null where the object has no such component.
		/// </summary>
		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Host.scene.Find (o => o.name == name);
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on every component that has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component part in components.ToArray ()) {
				part.Call (methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		internal Component Copy ()
		{
			Component copy = (Component)MemberwiseClone ();
			copy.started = false;
			return copy;
		}

		internal void Call (string methodName, object value)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	/// <summary>
	/// Moves its object by velocity × 0.02 each step, without gravity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collision2D
	{
		/// <summary>
		/// The other object of the contact.
		/// </summary>
		public GameObject gameObject;
	}

	public class AudioSource : Component
	{
		public void Play ()
		{
			Debug.Log (gameObject.name + ": sound plays");
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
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

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>
	/// Holds only the Euler angles that it was made from, in degrees.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity {
			get { return Euler (0, 0, 0); }
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion rotation;
			rotation.eulerAngles = new Vector3 (x, y, z);
			return rotation;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Atan2 (float y, float x)
		{
			return (float)Math.Atan2 (y, x);
		}

		public static float Sin (float f)
		{
			return (float)Math.Sin (f);
		}

		public static float Cos (float f)
		{
			return (float)Math.Cos (f);
		}
	}

	public static class Random
	{
		static System.Random source = new System.Random ();

		/// <summary>
		/// The integer form: min is included, max is not.
		/// </summary>
		public static int Range (int min, int max)
		{
			return source.Next (min, max);
		}
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>
	/// What the host fed in for this step; a key is down for one step.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keys.Contains (key);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// An existing folder: the user's local application data folder unless a test sets another.
		/// </summary>
		public static string persistentDataPath = Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);

		/// <summary>
		/// The scene is replaced with the host's level at the end of the step.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Host.next = index;
		}

		public static void Quit ()
		{
			Host.quit = true;
		}

		/// <summary>
		/// No browser or messenger here: the URL is printed.
		/// </summary>
		public static void OpenURL (string url)
		{
			Debug.Log ("Open URL: " + url);
		}
	}

	/// <summary>
	/// The host's size in pixels.
	/// </summary>
	public static class Screen
	{
		public static int width, height;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
