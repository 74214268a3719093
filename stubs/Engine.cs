// Not Unity API: the engine's frame loop, and the hooks that its host needs (the scene table, the
// input state, the frame's screen list, the quit flag, physics contacts and gizmo drawing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float frameStep = 0.02f;

		/// <summary>The host's builder for each scene name.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<string> screen = new List<string>();
		public static Vector3 mousePosition;
		public static bool mouseClicked;
		public static bool mouseHeld;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool quit;
		/// <summary>The loaded objects, active or not.</summary>
		public static List<GameObject> objects = new List<GameObject>();

		internal static string pendingLevel;
		static List<Routine> routines = new List<Routine>();
		static HashSet<string> logged = new HashSet<string>();
		static HashSet<string> loggedBefore = new HashSet<string>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeTime;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, OnGUI, then a pending LoadLevel.</summary>
		public static void Frame () {
			Time.deltaTime = frameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			(loggedBefore, logged) = (logged, loggedBefore);
			logged.Clear();
			for (List<MonoBehaviour> fresh; (fresh = Scripts(false)).Count > 0; )
				foreach (MonoBehaviour s in fresh) {
					s.started = true;
					Call(s, "Start");
				}
			foreach (MonoBehaviour s in Scripts(true))
				Call(s, "FixedUpdate");
			foreach (MonoBehaviour s in Scripts(true))
				Call(s, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.wakeTime <= Time.time)
					Step(r);
			screen.Clear();
			foreach (MonoBehaviour s in Scripts(true))
				Call(s, "OnGUI");
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		/// <summary>Every object not kept by DontDestroyOnLoad goes, then the scene's builder runs.</summary>
		public static void Load (string name) {
			pendingLevel = null;
			if (!scenes.TryGetValue(name, out Action build)) {
				Print("Scene '" + name + "' couldn't be loaded: it is not in the scene table");
				return;
			}
			objects.RemoveAll(go => !Root(go).kept);
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
			Application.loadedLevelName = name;
			build();
		}

		/// <summary>B touches A: A's scripts get OnTriggerEnter when A's collider is a trigger, else OnCollisionEnter.</summary>
		public static void Touch (GameObject a, GameObject b) {
			bool trigger = a.collider != null && a.collider.isTrigger;
			foreach (MonoBehaviour s in a.components.OfType<MonoBehaviour>().ToArray())
				if (trigger)
					Call(s, "OnTriggerEnter", b.collider);
				else
					Call(s, "OnCollisionEnter", new Collision());
		}

		public static void DrawGizmos () {
			foreach (MonoBehaviour s in Scripts(true).Concat(Scripts(false)))
				Call(s, "OnDrawGizmos");
		}

		/// <summary>A new run: no objects, saved values, input or time.</summary>
		public static void Reset () {
			objects.Clear();
			routines.Clear();
			screen.Clear();
			keysDown.Clear();
			keysHeld.Clear();
			axes.Clear();
			PlayerPrefs.DeleteAll();
			mouseClicked = mouseHeld = quit = false;
			pendingLevel = null;
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>Prints, but not a line that was printed in the frame before, like the console's collapse.</summary>
		public static void Print (string line) {
			if (logged.Add(line) && !loggedBefore.Contains(line))
				Console.WriteLine(line);
		}

		public static string Show (float value) {
			return value.ToString("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>Calls the method whatever its access; an exception from it is printed and the frame goes on.</summary>
		internal static bool Call (object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null)
				return false;
			try {
				m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Fail(e.InnerException, target.GetType().Name + "." + method);
			}
			return true;
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step (Routine r) {
			bool more = false;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Fail(e, r.owner.GetType().Name + " coroutine");
			}
			if (!more)
				routines.Remove(r);
			else
				r.wakeTime = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		static void Fail (Exception e, string where) {
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Print(e.GetType().Name + ": " + e.Message + " (in " + where + ")");
		}

		static List<MonoBehaviour> Scripts (bool started) {
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
				.Where(s => s.started == started).ToList();
		}

		static GameObject Root (GameObject go) {
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}
	}
}
