// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour, with only the members the game's scripts call. Nothing is rendered; Engine.cs
// plays the frame loop that calls the scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object compares equal to null, and an object tests true while it lives.
	/// </summary>
	public class Object
	{
		[SerializeField] string m_Name;
		internal bool destroyed;

		public virtual string name {
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static bool operator == (Object a, Object b)
		{
			bool aGone = ReferenceEquals (a, null) || a.destroyed;
			bool bGone = ReferenceEquals (b, null) || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object obj)
		{
			return obj != null;
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// As in the engine, the object goes at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.doomed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			// There is one scene and it is never unloaded, so every object stays.
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Engine.Live ()) {
				T found = go.GetComponent<T> ();
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		public static GameObject Instantiate (GameObject original, Transform parent)
		{
			return Engine.Clone (original, parent);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		[SerializeField] bool m_Active = true;
		internal readonly List<Component> components = new List<Component> ();
		// A prefab is not in the scene: it and its children never wake, update or get found.
		internal bool inScene;

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = (Transform)Attach (typeof(Transform));
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return m_Active; }
		}

		public bool activeInHierarchy {
			get {
				if (destroyed || !m_Active) {
					return false;
				}
				Transform parent = transform.parent;
				return ReferenceEquals (parent, null) ? inScene : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			m_Active = value;
			Engine.Activation (this, was);
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default (T);
		}

		/// <summary>
		/// What [RequireComponent] asks for is added first, and the component is on the object
		/// before its Awake runs.
		/// </summary>
		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes (typeof(RequireComponent), true)) {
				if (!components.Exists (need.type.IsInstanceOfType)) {
					AddComponent (need.type);
				}
			}
			Component component = Attach (type);
			if (activeInHierarchy) {
				Engine.Wake (component);
			}
			return component;
		}

		internal Component Attach (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Live ().FindAll (go => go.tag == tag).ToArray ();
		}

		/// <summary>
		/// Calls the named method, private ones too, on every component of an active object.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			if (activeInHierarchy) {
				foreach (Component c in components.ToArray ()) {
					Engine.Call (c, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// Enumerates its children in order.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				bool was = gameObject.activeInHierarchy;
				Reparent (value);
				Engine.Activation (gameObject, was);
			}
		}

		internal void Reparent (Transform value)
		{
			if (!ReferenceEquals (parentTransform, null)) {
				parentTransform.children.Remove (this);
			}
			parentTransform = value;
			if (!ReferenceEquals (value, null)) {
				value.children.Add (this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}
	}

	/// <summary>
	/// Enabling or disabling an awoken component on an active object calls its OnEnable or
	/// OnDisable.
	/// </summary>
	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		internal bool awoken, started;

		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled != value) {
					m_Enabled = value;
					if (awoken && gameObject.activeInHierarchy) {
						Engine.Call (this, value ? "OnEnable" : "OnDisable", null);
					}
				}
			}
		}

		internal bool isActiveAndEnabled {
			get { return m_Enabled && gameObject.activeInHierarchy; }
		}
	}

	/// <summary>
	/// Invokes and coroutines run on scaled time. An Invoke fires even while the object is inactive;
	/// a coroutine stops when its object is deactivated.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Engine.Schedule (this, methodName, time, -1f);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.Cancel (this, methodName);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Schedule (this, methodName, time, repeatRate);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (this, routine);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Engine.Call (this, methodName, null));
		}
	}

	/// <summary>
	/// Marks a private field that Instantiate copies, as it copies public ones.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)]
	internal sealed class SerializeField : Attribute
	{
	}
}
