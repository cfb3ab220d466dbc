// Stand-in for the Unity 4 engine (UnityEngine): objects, game objects, components and the
// lifecycle messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable) as the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 13 }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public HideFlags hideFlags;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null and tests false, as the engine's do.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Game objects and components go at the end of the frame; other objects at once.
		public static void Destroy(Object obj)
		{
			if (obj is GameObject || obj is Component) Engine.pendingDestroy.Add(obj);
			else if (obj) obj.destroyed = true;
		}

		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		/// <summary>
		/// Only components on active game objects are searched, so asking for GameObject gives null
		/// here, where Unity can return a game object.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			List<GameObject> tree = new List<GameObject>();
			transform.Collect(tree);
			List<bool> was = tree.ConvertAll(g => g.activeInHierarchy);
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != was[i]) tree[i].Switched(!was[i]);
		}

		internal void Switched(bool on)
		{
			if (!on) Engine.coroutines.RemoveAll(c => c.owner.gameObject == this);
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null) continue;
				if (on) b.Wake();
				else b.Sleep();
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.owner = this;
			components.Add(c);
			Behaviour b = c as Behaviour;
			if (b != null && activeInHierarchy) b.Wake();
			return c;
		}

		// Sent to every script on the object, enabled or not, as the engine does.
		public void SendMessage(string methodName, params object[] args)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Send(c, methodName, args);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// Active objects only, as the engine finds them.
		public static GameObject Find(string name)
		{
			// A name containing '/' is compared whole here, unlike Unity, which reads it as a path
			// down the hierarchy.
			return Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that matches nothing gives null here, even if it is not defined, unlike Unity,
			// which throws for a tag missing from the tag list.
			return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public void SendMessage(string methodName, params object[] args) { owner.SendMessage(methodName, args); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<GameObject> tree = new List<GameObject>();
			transform.Collect(tree);
			List<T> found = new List<T>();
			foreach (GameObject g in tree)
				if (g.activeInHierarchy) found.AddRange(g.components.FindAll(c => c is T).ConvertAll(c => (T)c));
			return found.ToArray();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started, enableSent;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (!awoken || !gameObject.activeInHierarchy) return;
				if (value) Wake();
				else Sleep();
			}
		}

		internal bool live { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Engine.Send(this, "Awake");
			}
			if (isEnabled && !enableSent)
			{
				enableSent = true;
				Engine.Send(this, "OnEnable");
			}
		}

		internal void Sleep()
		{
			if (!enableSent) return;
			enableSent = false;
			Engine.Send(this, "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine, frame = Engine.frameCount };
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopAllCoroutines()
		{
			Engine.coroutines.RemoveAll(c => c.owner == this);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;
		internal int frame;

		internal void Advance()
		{
			bool more = false;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); }
			if (!more) { Engine.coroutines.Remove(this); return; }
			WaitForSeconds w = routine.Current as WaitForSeconds;
			wait = w != null ? w.seconds : 0;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }
}
