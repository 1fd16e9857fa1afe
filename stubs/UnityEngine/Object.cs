// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour: not Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Destruction here is immediate: flags are set and the object leaves the lists at once,
		/// unlike Unity, which destroys at the end of the current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o) return;
			if (o is GameObject go) {
				go.destroyed = true;
				Engine.objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
			} else if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else o.destroyed = true;
		}

		public static void Destroy(Object o, float t)
		{
			Engine.destroyAt.Add(new KeyValuePair<Object, float>(o, Engine.time + t));
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			if (go) go.keep = true;
		}

		/// <summary>
		/// Unlike Unity, children of the source are not copied, rotation is ignored, and a
		/// Component passed in gives back the new GameObject rather than the clone's matching
		/// component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component part in source.components) {
				if (part is Transform) continue;
				Component clone = part.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour mb) mb.awoken = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			Engine.AwakePending();
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public Transform transform { get; private set; }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type t in types) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.AwakePending();
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T t) found.Add(t);
			return found.ToArray();
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy) Engine.AwakePending();
			return c;
		}

		/// Active objects only, as in Unity.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
			return new Coroutine();
		}
	}

	public class Coroutine { }
	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
