// Stand-in for UnityEngine.GameObject, Component and Behaviour: activation, components, tags, messages, placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool isAsset;
		// A placeholder stands for art or a scene object that is not here: it answers GetComponent with a blank component.
		public bool isPlaceholder;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = transform; t != null; t = t.parent)
				{
					if (!t.gameObject.active) return false;
					if (t.parent == null && t.gameObject.isAsset) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			List<Behaviour> before = Engine.LiveBehaviours(this);
			active = value;
			Engine.ActivationChanged(this, before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (isPlaceholder) SceneFields.Fill(c, 1);
			Engine.Awaken(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			if (isPlaceholder && !destroyed && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
				return AddComponent(typeof(T)) as T;
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (GameObject g in transform.Subtree())
				foreach (Component c in g.components)
					if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.tag == tag && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			foreach (GameObject g in transform.Subtree())
				if (g.activeInHierarchy) g.SendMessage(methodName, parameter, options);
		}

		public void SendMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { parameter });
			}
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray()) c.DestroyNow();
			destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal void Attach(GameObject g) { owner = g; }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object parameter) { owner.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { owner.BroadcastMessage(methodName, parameter, options); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			destroyed = true;
			owner.components.Remove(this);
			Engine.StopCoroutines(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
