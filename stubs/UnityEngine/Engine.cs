// Stand-in for the Unity engine's player loop. It holds the scene's objects, the pending Invokes and
// coroutines and the objects to destroy, and plays frames on scaled time. It is the one part of the
// stand-in that the game's scripts never call: the example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Unscaled seconds a frame lasts.
		/// </summary>
		public const float frameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static double clock;
		static int frameCount;

		class Timer
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		/// <summary>
		/// One frame: time moves on, then what is due runs: Start, Update, Invokes, coroutines, and
		/// last the objects destroyed during the frame go.
		/// </summary>
		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			List<MonoBehaviour> scripts = Scripts ();
			foreach (MonoBehaviour script in scripts) {
				if (!script.started && script.isActiveAndEnabled) {
					script.started = true;
					Call (script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.started && script.isActiveAndEnabled) {
					Call (script, "Update", null);
				}
			}
			foreach (Timer timer in timers.ToArray ()) {
				if (Due (timer.due) && timers.Contains (timer)) {
					if (timer.repeat < 0f || timer.target.destroyed) {
						timers.Remove (timer);
					} else {
						timer.due += timer.repeat;
					}
					if (!timer.target.destroyed) {
						Call (timer.target, timer.method, null);
					}
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (routine.frame < frameCount && Due (routine.due) && routines.Contains (routine)) {
					Step (routine);
				}
			}
			foreach (Object obj in doomed.ToArray ()) {
				DestroyNow (obj);
			}
			doomed.Clear ();
		}

		/// <summary>
		/// Plays frames for the given unscaled seconds.
		/// </summary>
		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / frameTime); i > 0; i--) {
				Frame ();
			}
		}

		/// <summary>
		/// An empty scene at time 0: every object is dropped without its OnDestroy, and time scale,
		/// volume and the last opened URL are back to their start.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
			objects.Clear ();
			doomed.Clear ();
			timers.Clear ();
			routines.Clear ();
			clock = 0;
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Application.lastOpenedURL = null;
		}

		/// <summary>
		/// A new object outside the scene, as a prefab is, for Instantiate to copy.
		/// </summary>
		public static GameObject Prefab (string name)
		{
			return new GameObject (name, false);
		}

		internal static List<GameObject> Live ()
		{
			return objects.FindAll (go => go.activeInHierarchy);
		}

		static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ()) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour) {
						scripts.Add ((MonoBehaviour)c);
					}
				}
			}
			return scripts;
		}

		static bool Due (double due)
		{
			return clock + 0.0001 >= due;
		}

		internal static void Schedule (MonoBehaviour target, string method, float time, float repeat)
		{
			timers.Add (new Timer { target = target, method = method, due = clock + time, repeat = repeat });
		}

		internal static void Cancel (MonoBehaviour target, string method)
		{
			timers.RemoveAll (timer => timer.target == target && timer.method == method);
		}

		/// <summary>
		/// A coroutine runs at once up to its first yield.
		/// </summary>
		internal static void Resume (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = clock + (wait != null ? wait.seconds : 0f);
			routine.frame = frameCount;
		}

		/// <summary>
		/// Calls a method by name, private ones too, with the argument where it takes one; a missing
		/// method is no call. An exception thrown inside reaches the caller as it was thrown.
		/// </summary>
		internal static object Call (object target, string method, object arg)
		{
			(Type, string) key = (target.GetType (), method);
			MethodInfo found;
			if (!methods.TryGetValue (key, out found)) {
				for (Type t = target.GetType (); t != null && found == null; t = t.BaseType) {
					found = Array.Find (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == method && m.GetParameters ().Length <= 1);
				}
				methods [key] = found;
			}
			if (found == null) {
				return null;
			}
			try {
				return found.Invoke (target, found.GetParameters ().Length == 1 ? new object[] { arg } : null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		/// <summary>
		/// Awake the first time the component is on an active object, then OnEnable if it is enabled.
		/// </summary>
		internal static void Wake (Component component)
		{
			Behaviour behaviour = component as Behaviour;
			if (ReferenceEquals (behaviour, null) || behaviour.awoken) {
				return;
			}
			behaviour.awoken = true;
			Call (behaviour, "Awake", null);
			if (behaviour.isActiveAndEnabled) {
				Call (behaviour, "OnEnable", null);
			}
		}

		/// <summary>
		/// After an object's activity may have changed: what came into the scene wakes or is enabled,
		/// what left it is disabled and its coroutines stop.
		/// </summary>
		internal static void Activation (GameObject go, bool was)
		{
			if (go.activeInHierarchy != was) {
				Walk (go, !was);
			}
		}

		static void Walk (GameObject go, bool on)
		{
			foreach (Component c in go.components.ToArray ()) {
				Behaviour behaviour = c as Behaviour;
				if (ReferenceEquals (behaviour, null)) {
					continue;
				}
				if (on && !behaviour.awoken) {
					Wake (behaviour);
				} else if (behaviour.awoken && behaviour.enabled) {
					Call (behaviour, on ? "OnEnable" : "OnDisable", null);
				}
				if (!on) {
					routines.RemoveAll (r => ReferenceEquals (r.owner, behaviour));
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				if (child.gameObject.activeSelf) {
					Walk (child.gameObject, on);
				}
			}
		}

		static void DestroyNow (Object obj)
		{
			GameObject go = obj as GameObject;
			if (ReferenceEquals (go, null) || go.destroyed) {
				obj.destroyed = true;
				return;
			}
			if (go.activeInHierarchy) {
				Walk (go, false);
			}
			go.transform.Reparent (null);
			List<Behaviour> awoken = new List<Behaviour> ();
			Bury (go, awoken);
			foreach (Behaviour behaviour in awoken) {
				Call (behaviour, "OnDestroy", null);
			}
		}

		static void Bury (GameObject go, List<Behaviour> awoken)
		{
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component c in go.components) {
				c.destroyed = true;
				if (c is Behaviour && ((Behaviour)c).awoken) {
					awoken.Add ((Behaviour)c);
				}
			}
			foreach (Transform child in go.transform.children) {
				Bury (child.gameObject, awoken);
			}
		}

		/// <summary>
		/// Copies the object with its children and components, their public and serialized fields
		/// included. A reference to anything inside the original points at its copy, in arrays,
		/// lists and tween callbacks too; any other reference is shared.
		/// </summary>
		internal static GameObject Clone (GameObject original, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = CloneTree (original, map, false);
			foreach (KeyValuePair<Object, Object> pair in map) {
				CopyFields (pair.Key, pair.Value, map);
			}
			copy.name = original.name + "(Clone)";
			copy.transform.Reparent (parent);
			copy.inScene = true;
			Activation (copy, false);
			return copy;
		}

		static GameObject CloneTree (GameObject original, Dictionary<Object, Object> map, bool inScene)
		{
			GameObject copy = new GameObject (original.name, inScene);
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					map [c] = copy.Attach (c.GetType ());
				}
			}
			foreach (Transform child in original.transform.children) {
				CloneTree (child.gameObject, map, true).transform.Reparent (copy.transform);
			}
			return copy;
		}

		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsInitOnly && (f.IsPublic || f.IsDefined (typeof(SerializeField), false))) {
						f.SetValue (to, Remap (f.GetValue (from), map));
					}
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			Object copy;
			if (!ReferenceEquals (obj, null)) {
				return map.TryGetValue (obj, out copy) ? copy : obj;
			}
			EventDelegate callback = value as EventDelegate;
			if (callback != null) {
				return new EventDelegate ((MonoBehaviour)Remap (callback.target, map), callback.methodName);
			}
			IList list = value as IList;
			if (list == null) {
				return value;
			}
			IList copies = list is Array ? (IList)((Array)list).Clone () : (IList)Activator.CreateInstance (list.GetType ());
			for (int i = 0; i < list.Count; i++) {
				if (list is Array) {
					copies [i] = Remap (list [i], map);
				} else {
					copies.Add (Remap (list [i], map));
				}
			}
			return copies;
		}
	}
}
