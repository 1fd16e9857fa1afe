// Stand-in for the Unity engine: not Unity. It keeps the scene's objects, runs frames and sends the
// messages (Awake, Start, Update, mouse and trigger messages) that the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static float time;
		public static float step = 0.02f;
		public static string loadedLevelName = "";
		public static string pendingLevel;
		public static bool quitRequested;
		public static readonly List<string> sounds = new List<string>();
		public static readonly List<Exception> errors = new List<Exception>();

		// Input of the frame being run, set by the host.
		public static KeyCode keyDown = KeyCode.None;
		public static bool mouseDown;
		public static bool mouseUp;
		public static Vector3 mousePosition;
		public static GameObject pointerTarget;
		/// Set while the host builds a scene, so that no Awake runs before its fields are filled.
		public static bool loading;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeAt; }
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		public static readonly List<KeyValuePair<Object, float>> destroyAt = new List<KeyValuePair<Object, float>>();

		public static object Send(Component c, string message, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				// A script's exception stops that call only, as in Unity.
				errors.Add(e.InnerException);
				return null;
			}
		}

		static bool Live(Component c)
		{
			return c && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}

		/// Sends a message to every enabled script on an active object.
		public static void SendTo(GameObject go, string message, params object[] args)
		{
			if (!go) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && Live(c)) Send(c, message, args);
		}

		/// Awake for the scripts of active objects that have not had it yet.
		public static void AwakePending()
		{
			if (loading) return;
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
		}

		/// One frame: Start for new scripts, Update for all, then coroutines.
		public static void Frame()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && Live(c) && started.Add(c)) Send(c, "Start");
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && Live(c) && started.Contains(c)) Send(c, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.wakeAt <= time + 1e-4f) Advance(r);
			foreach (KeyValuePair<Object, float> d in destroyAt.ToArray())
				if (d.Value <= time + 1e-4f) { destroyAt.Remove(d); Object.Destroy(d.Key); }
			time += step;
			keyDown = KeyCode.None;
			mouseDown = false;
			mouseUp = false;
		}

		public static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body, wakeAt = time };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try {
				if (!r.owner || !r.body.MoveNext()) { routines.Remove(r); return; }
			} catch (Exception e) {
				errors.Add(e);
				routines.Remove(r);
				return;
			}
			r.wakeAt = r.body.Current is WaitForSeconds w ? time + w.seconds : time + step;
		}

		/// Destroys every object but those kept by DontDestroyOnLoad, before the next scene is made.
		public static void Unload()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.keep) Object.Destroy(go);
			routines.RemoveAll(r => !r.owner);
		}
	}
}
