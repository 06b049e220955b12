// Stand-in for the Unity engine (not the engine itself): the host's frame loop, scenes, input and screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	/// <summary>
	/// Runs the scene one fixed step a frame: Start on new behaviours, Update, coroutines, triggers,
	/// OnGUI, then a requested scene load. Settings come from PLAYERPREFS_FILE, PING_ADDRESS and
	/// RANDOM_SEED.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// Each frame here moves time on by exactly 0.02 seconds, so Time and every wait count in
		/// whole steps; in Unity frame length varies with the real clock.
		/// </summary>
		private const float FrameTime = 0.02f;

		public static string PrefsFile = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		public static string PingAddress = Environment.GetEnvironmentVariable ("PING_ADDRESS") ?? "127.0.0.1";
		/// <summary>When set, overrides what the network interfaces tell.</summary>
		public static NetworkReachability? Reachability;
		public static bool HasQuit { get; internal set; }

		private class Routine {
			public IEnumerator body;
			public float resumeAt;
		}

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		private static List<GameObject> objects = new List<GameObject> ();
		private static List<Routine> routines = new List<Routine> ();
		private static readonly HashSet<Component> started = new HashSet<Component> ();
		private static readonly HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)> ();
		private static string pendingScene;
		private static long frames;

		internal static List<string> drawn = new List<string> ();
		internal static int fieldsDrawn;
		internal static string pendingClick;
		internal static int pendingField;
		internal static string pendingText;

		public static float Time {
			get { return frames * FrameTime; }
		}

		public static string LoadedScene { get; private set; }

		internal static bool IsLoading {
			get { return pendingScene != null; }
		}

		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		public static void AddScene (string name, Action build) {
			scenes [name] = build;
		}

		/// <summary>Starts over at time 0 with no scene, and loads the named one.</summary>
		public static void Begin (string firstScene) {
			frames = 0;
			HasQuit = false;
			pendingClick = null;
			pendingText = null;
			drawn.Clear ();
			Load (firstScene);
		}

		private static void Load (string name) {
			pendingScene = null;
			objects = new List<GameObject> ();
			routines = new List<Routine> ();
			started.Clear ();
			inside.Clear ();
			LoadedScene = name;
			scenes [name] ();
		}

		internal static void RequestLoad (string name) {
			if (!scenes.ContainsKey (name)) {
				Debug.Log ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = name;
		}

		internal static void Add (GameObject gameObject) {
			objects.Add (gameObject);
		}

		/// <summary>Takes an object out of the scene: it is kept only to be cloned, and does not run.</summary>
		public static GameObject MakePrefab (GameObject gameObject) {
			objects.Remove (gameObject);
			return gameObject;
		}

		public static T Find<T> () where T : Component {
			return objects.Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public static void Step () {
			if (HasQuit) {
				return;
			}
			List<MonoBehaviour> behaviours = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			List<MonoBehaviour> running = behaviours.Where (b => started.Contains (b)).ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !started.Contains (b))) {
				started.Add (behaviour);
				Send (behaviour, "Start");
				running.Add (behaviour);
			}
			foreach (MonoBehaviour behaviour in running) {
				Send (behaviour, "Update");
			}
			foreach (Routine routine in routines.ToList ()) {
				if (Time >= routine.resumeAt) {
					Advance (routine);
				}
			}
			CheckTriggers ();
			drawn.Clear ();
			fieldsDrawn = 0;
			GUI.skin = new GUISkin ();
			foreach (MonoBehaviour behaviour in running) {
				// OnGUI runs once a frame here; Unity calls it at least twice a frame, to lay out
				// and to repaint, and again for each input event.
				Send (behaviour, "OnGUI");
			}
			pendingClick = null;
			pendingText = null;
			frames++;
			if (pendingScene != null) {
				Load (pendingScene);
			}
		}

		public static void Run (float seconds) {
			for (long end = frames + (long)Math.Round (seconds / FrameTime); frames < end && !HasQuit;) {
				Step ();
			}
		}

		/// <summary>Presses the button with this caption in the next frame; false when it is not on screen.</summary>
		public static bool Click (string caption) {
			if (!drawn.Contains ("[" + caption + "]")) {
				return false;
			}
			pendingClick = caption;
			return true;
		}

		/// <summary>Types text into the n-th text field (from 1) in the next frame; false when there is no such field.</summary>
		public static bool Type (int field, string text) {
			if (field < 1 || field > fieldsDrawn) {
				return false;
			}
			pendingField = field;
			pendingText = text;
			return true;
		}

		/// <summary>What the last frame showed: OnGUI's labels, buttons and fields, the GUITexts, and the sprites in view.</summary>
		public static string Screen () {
			StringBuilder screen = new StringBuilder ();
			foreach (string item in drawn) {
				screen.AppendLine (item);
			}
			foreach (GUIText text in objects.SelectMany (o => o.GetComponents<GUIText> ())) {
				if (!string.IsNullOrWhiteSpace (text.text)) {
					screen.AppendLine (text.text);
				}
			}
			foreach (GameObject shown in objects.Where (o => o.GetComponent<SpriteRenderer> () != null)) {
				Vector3 at = shown.transform.position;
				if (at.x != 666f && at.x != 999f) {
					screen.AppendLine ("(" + shown.name + " at " + at.x.ToString ("0.##", System.Globalization.CultureInfo.InvariantCulture) + ", "
						+ at.y.ToString ("0.##", System.Globalization.CultureInfo.InvariantCulture) + ")");
				}
			}
			return screen.ToString ();
		}

		internal static void StartCoroutine (IEnumerator body) {
			Routine routine = new Routine { body = body };
			routines.Add (routine);
			Advance (routine);
		}

		private static void Advance (Routine routine) {
			bool more;
			try {
				more = routine.body.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
				more = false;
			}
			if (!more) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time + (wait == null ? FrameTime : wait.seconds);
		}

		private static void CheckTriggers () {
			List<Collider> colliders = objects.SelectMany (o => o.GetComponents<Collider> ()).ToList ();
			foreach (Collider trigger in colliders.Where (c => c.isTrigger)) {
				Vector3 centre = trigger.transform.position;
				foreach (Collider other in colliders.Where (c => c != trigger)) {
					Vector3 at = other.transform.position;
					// A collider is inside when its object's position lies in the trigger's box;
					// unlike Unity, the other collider's own extent is ignored and no Rigidbody is
					// needed.
					bool isIn = Math.Abs (at.x - centre.x) <= trigger.size.x / 2 && Math.Abs (at.y - centre.y) <= trigger.size.y / 2
						&& Math.Abs (at.z - centre.z) <= trigger.size.z / 2;
					if (isIn && inside.Add ((trigger, other))) {
						foreach (MonoBehaviour behaviour in trigger.gameObject.GetComponents<MonoBehaviour> ()) {
							Send (behaviour, "OnTriggerEnter", other);
						}
					} else if (!isIn) {
						inside.Remove ((trigger, other));
					}
				}
			}
		}

		private static void Send (MonoBehaviour behaviour, string message, params object[] arguments) {
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke (behaviour, arguments);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}
}
