// Host-facing entry of the engine stand-in, beyond Unity's API: the host program (the example, the
// tests) hands it the level builders, feeds input and runs steps, as Unity's player would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// The live objects of the loaded level; prefabs are not in it.
		/// </summary>
		public static List<GameObject> scene = new List<GameObject> ();
		/// <summary>
		/// Set by Application.Quit: the host ends its loop.
		/// </summary>
		public static bool quit;
		internal static int? next;
		internal static List<GameObject> destroyed = new List<GameObject> ();
		static Action<int> build;
		static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)> ();

		/// <summary>
		/// levels builds level n with Add; level 0 is loaded now.
		/// </summary>
		public static void Start (Action<int> levels)
		{
			build = levels;
			quit = false;
			Load (0);
		}

		static void Load (int level)
		{
			scene.Clear ();
			destroyed.Clear ();
			contacts.Clear ();
			next = null;
			Application.loadedLevel = level;
			build (level);
		}

		/// <summary>
		/// An object at x, y with these components and a Transform, outside the scene: a prefab.
		/// </summary>
		public static GameObject Make (string name, float x, float y, params Component[] parts)
		{
			GameObject made = new GameObject (name);
			made.GetComponent<Transform> ().position = new Vector3 (x, y, 0);
			foreach (Component part in parts) {
				made.Add (part);
			}
			return made;
		}

		/// <summary>
		/// The same, placed in the scene.
		/// </summary>
		public static GameObject Add (string name, float x, float y, params Component[] parts)
		{
			GameObject added = Make (name, x, y, parts);
			Enter (added);
			return added;
		}

		/// <summary>
		/// Bodies that already overlap the newcomer are no new contact.
		/// </summary>
		internal static void Enter (GameObject newcomer)
		{
			foreach (GameObject other in scene) {
				if (newcomer.GetComponent<Rigidbody2D> () != null && other.GetComponent<Rigidbody2D> () != null && Touching (other, newcomer)) {
					contacts.Add ((other, newcomer));
				}
			}
			scene.Add (newcomer);
		}

		/// <summary>
		/// The mouse is at pixel x, y and the object gets OnMouseDown; then one step runs.
		/// </summary>
		public static void Click (string name, float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			GameObject.Find (name).SendMessage ("OnMouseDown");
			Step ();
		}

		/// <summary>
		/// The key is down for the next step, which runs.
		/// </summary>
		public static void Press (KeyCode key)
		{
			Input.keys.Add (key);
			Step ();
		}

		/// <summary>
		/// Each step is one physics step of 0.02 s and one frame.
		/// </summary>
		public static void Step (int count = 1)
		{
			for (int i = 0; i < count && !quit; i++) {
				GameObject[] live = scene.ToArray ();
				foreach (GameObject o in live) {
					foreach (Component part in o.components.ToArray ()) {
						if (!part.started) {
							part.started = true;
							part.Call ("Start", null);
						}
					}
				}
				foreach (GameObject o in live) {
					o.SendMessage ("FixedUpdate");
				}
				Move ();
				foreach (GameObject o in live) {
					o.SendMessage ("Update");
				}
				foreach (GameObject o in destroyed) {
					scene.Remove (o);
				}
				destroyed.Clear ();
				Input.keys.Clear ();
				if (next != null) {
					Load (next.Value);
				}
			}
		}

		/// <summary>
		/// Moves the bodies, then tells both objects of each new contact.
		/// </summary>
		static void Move ()
		{
			List<GameObject> bodies = scene.FindAll (o => o.GetComponent<Rigidbody2D> () != null);
			foreach (GameObject o in bodies) {
				Vector3 p = o.GetComponent<Transform> ().position;
				Vector2 v = o.GetComponent<Rigidbody2D> ().velocity;
				o.GetComponent<Transform> ().position = new Vector3 (p.x + v.x * 0.02f, p.y + v.y * 0.02f, p.z);
			}
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)> ();
			List<(GameObject, GameObject)> hits = new List<(GameObject, GameObject)> ();
			for (int i = 0; i < bodies.Count; i++) {
				for (int j = i + 1; j < bodies.Count; j++) {
					if (Touching (bodies [i], bodies [j])) {
						now.Add ((bodies [i], bodies [j]));
						if (!contacts.Contains ((bodies [i], bodies [j]))) {
							hits.Add ((bodies [i], bodies [j]));
						}
					}
				}
			}
			contacts = now;
			foreach ((GameObject a, GameObject b) in hits) {
				a.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b });
				b.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = a });
			}
		}

		/// <summary>
		/// Two bodies touch when their centres are less than 1 unit apart.
		/// </summary>
		static bool Touching (GameObject a, GameObject b)
		{
			Vector3 p = a.GetComponent<Transform> ().position;
			Vector3 q = b.GetComponent<Transform> ().position;
			return (p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y) < 1;
		}
	}
}
