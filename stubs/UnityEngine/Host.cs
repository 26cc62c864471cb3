// Stands in for Unity: the host's part, which runs the frames, holds the input and the GUI's text, and loads the scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> held = new HashSet<string>();
		public static Vector2? click;
		public static List<string> drawn = new List<string>();
		public static bool quit;
		public static string prefsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".penny_prefs");
		internal static string loading;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		// Drops every object and builds the scene registered under the name
		public static void Load (string name) {
			objects.Clear();
			touching.Clear();
			drawn.Clear();
			loading = null;
			Application.loadedLevelName = name;
			scenes[name]();
		}

		/// <summary>
		/// FixedUpdate and OnGUI run once each frame, unlike Unity, which runs FixedUpdate zero or
		/// more times per frame and OnGUI once per GUI event.
		/// </summary>
		public static void Frame () {
			foreach (MonoBehaviour s in Scripts()) {
				if (!s.started && s.gameObject.activeInHierarchy) {
					s.started = true;
					Send(s, "Start");
				}
			}
			SendAll("FixedUpdate");
			Triggers();
			SendAll("Update");
			drawn.Clear();
			SendAll("OnGUI");
			click = null;
			if (loading != null) {
				Load(loading);
			}
		}

		internal static List<BoxCollider> Colliders () {
			List<BoxCollider> colliders = new List<BoxCollider>();
			foreach (GameObject o in objects) {
				BoxCollider b = o.GetComponent<BoxCollider>();
				if (b != null && o.activeInHierarchy) {
					colliders.Add(b);
				}
			}
			return colliders;
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray()) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour) {
						scripts.Add((MonoBehaviour)c);
					}
				}
			}
			return scripts;
		}

		static void SendAll (string message) {
			foreach (MonoBehaviour s in Scripts()) {
				if (s.started && s.gameObject.activeInHierarchy) {
					Send(s, message);
				}
			}
		}

		// Messages are found by name, private or public; what a script throws is printed and the frame goes on
		static void Send (MonoBehaviour s, string message, params object[] args) {
			MethodInfo m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke(s, args);
			}
			catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// Enter, Stay and Exit go to a trigger's scripts for each collider overlapping it, when one of the two has a Rigidbody
		static void Triggers () {
			List<BoxCollider> colliders = Colliders();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (BoxCollider t in colliders) {
				foreach (BoxCollider c in colliders) {
					if (t.isTrigger && c != t && (t.GetComponent<Rigidbody>() != null || c.GetComponent<Rigidbody>() != null) && Overlap(t, c)) {
						now.Add(Tuple.Create<Collider, Collider>(t, c));
					}
				}
			}
			foreach (Tuple<Collider, Collider> p in now) {
				SendTrigger(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach (Tuple<Collider, Collider> p in touching) {
				if (!now.Contains(p)) {
					SendTrigger(p, "OnTriggerExit");
				}
			}
			touching = now;
		}

		/// <summary>
		/// Only the trigger's own scripts get the message, with the other collider as argument.
		/// Unity also sends it to the other object.
		/// </summary>
		static void SendTrigger (Tuple<Collider, Collider> pair, string message) {
			if (pair.Item1.gameObject.activeInHierarchy) {
				foreach (Component c in pair.Item1.gameObject.components.ToArray()) {
					if (c is MonoBehaviour) {
						Send((MonoBehaviour)c, message, pair.Item2);
					}
				}
			}
		}

		static bool Overlap (BoxCollider a, BoxCollider b) {
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			for (int i = 0; i < 3; i++) {
				if (amin[i] >= bmax[i] || bmin[i] >= amax[i]) {
					return false;
				}
			}
			return true;
		}
	}
}
