// Stand-in-only part of the UnityEngine stand-in: what the Unity player does between the game's scripts.
// The host calls RunFrame to play frames, Flush after each command, and Trigger/Collide for the car's physics events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static List<KeyValuePair<GameObject, Collision>> touching = new List<KeyValuePair<GameObject, Collision>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingScene;
		// The clocks in double precision: waits end on the frame they should, however long the game has run.
		static double clock, realClock;

		// What the game's scripts print, and the exceptions they throw (Unity logs them and plays on).
		public static Action<string> Log = message => Console.Error.WriteLine(message);
		// The host builds a scene by name when SceneManager.LoadScene asks for one.
		public static Action<string> SceneBuilder;

		// The objects of the current scene that are active, in the order they were made.
		public static GameObject[] Live()
		{
			return objects.FindAll(g => g.activeInHierarchy).ToArray();
		}

		// Ends the current scene at once: its objects, coroutines, invocations and touches go.
		public static void Clear()
		{
			pendingScene = null;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.isAsset) g.DestroyNow();
			coroutines.Clear();
			invocations.Clear();
			destroyQueue.Clear();
			touching.Clear();
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		public static void RunFrame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			realClock += seconds;
			clock += (double)seconds * Time.timeScale;
			Time.unscaledTime = (float)realClock;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time = (float)clock;
			Time.frameCount++;
			List<MonoBehaviour> live = LiveMonoBehaviours();
			foreach (MonoBehaviour b in live)
			{
				if (b.started || !IsLive(b)) continue;
				b.started = true;
				Call(b, "Start");
			}
			if (Time.timeScale > 0f)
			{
				float frameDelta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in live) if (b.started && IsLive(b)) Call(b, "FixedUpdate");
				foreach (KeyValuePair<GameObject, Collision> pair in touching.ToArray())
					if (pair.Key.activeInHierarchy) SendToBody(pair.Key, "OnCollisionStay", pair.Value);
				Time.deltaTime = frameDelta;
			}
			foreach (MonoBehaviour b in live) if (b.started && IsLive(b)) Call(b, "Update");
			StepCoroutines();
			StepInvocations();
			foreach (MonoBehaviour b in live) if (b.started && IsLive(b)) Call(b, "LateUpdate");
			Flush();
		}

		// Ends what a frame, or a host command, left pending: destroyed objects go, a scene being loaded comes in.
		public static void Flush()
		{
			foreach (KeyValuePair<Object, double> pair in destroyQueue.ToArray())
			{
				if (clock + 1e-6 < pair.Value) continue;
				destroyQueue.Remove(pair);
				pair.Key.DestroyNow();
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				Clear();
				if (SceneBuilder != null) SceneBuilder(scene);
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, clock + t));
		}

		static bool IsLive(Behaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> LiveMonoBehaviours()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour b && IsLive(b)) live.Add(b);
			}
			return live;
		}

		internal static List<Behaviour> LiveBehaviours(GameObject root)
		{
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject g in root.transform.Subtree())
				foreach (Component c in g.components)
					if (c is Behaviour b && IsLive(b)) live.Add(b);
			return live;
		}

		// After an object is activated, deactivated or moved: Awake what is newly active, OnEnable/OnDisable the rest.
		internal static void ActivationChanged(GameObject root, List<Behaviour> before)
		{
			foreach (GameObject g in root.transform.Subtree())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is Behaviour b) || b.destroyed) continue;
					bool wasLive = before.Contains(b);
					if (!b.awoken) Awaken(b);
					else if (!wasLive && IsLive(b)) Call(b, "OnEnable");
					else if (wasLive && !IsLive(b))
					{
						Call(b, "OnDisable");
						if (!g.activeInHierarchy) StopCoroutines(b);
					}
				}
			}
		}

		internal static void Awaken(Component c)
		{
			if (!(c is Behaviour b) || b.awoken || !c.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && IsLive(b)) Call(b, "OnEnable");
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0)) found = m;
			methods[key] = found;
			return found;
		}

		internal static object Call(object target, string name, object argument = null)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { argument };
			try
			{
				object result = m.Invoke(target, args);
				if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		public static void Report(Exception e)
		{
			Log(e.GetType().Name + ": " + e.Message + FirstFrame(e));
		}

		static string FirstFrame(Exception e)
		{
			string trace = e.StackTrace ?? "";
			int end = trace.IndexOf('\n');
			return " " + (end < 0 ? trace : trace.Substring(0, end)).Trim();
		}

		#region coroutines and Invoke
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, lastFrame = Time.frameCount };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(Component owner)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner) co.done = true;
			invocations.RemoveAll(i => i.owner == (object)owner);
		}

		static bool Ready(Coroutine co)
		{
			object w = co.waitingFor;
			if (w is WaitForSeconds) return clock + 1e-6 >= co.resumeAt;
			if (w is WaitForSecondsRealtime) return realClock + 1e-6 >= co.resumeAt;
			if (w is Coroutine inner) return inner.done;
			return co.lastFrame < Time.frameCount;
		}

		static void Advance(Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { co.done = true; Report(e); return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingFor = y;
				if (y is WaitForSeconds ws) co.resumeAt = clock + ws.seconds;
				if (y is WaitForSecondsRealtime wr) co.resumeAt = realClock + wr.seconds;
				return;
			}
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { owner = owner, method = method, due = clock + time, repeat = repeat });
		}

		static void StepInvocations()
		{
			foreach (Invocation i in invocations.ToArray())
			{
				if (i.owner.destroyed) { invocations.Remove(i); continue; }
				if (clock + 1e-6 < i.due || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.repeat > 0f) i.due += i.repeat; else invocations.Remove(i);
				Call(i.owner, i.method);
			}
		}
		#endregion

		#region physics events
		static void SendToBody(GameObject body, string message, object argument)
		{
			foreach (Component c in body.components.ToArray())
				if (c is MonoBehaviour b && IsLive(b)) Call(b, message, argument);
		}

		static Collider ColliderOf(GameObject other)
		{
			return other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
		}

		// The body entered (or left) the other object's trigger.
		public static void Trigger(GameObject body, GameObject other, bool enter)
		{
			SendToBody(body, enter ? "OnTriggerEnter" : "OnTriggerExit", ColliderOf(other));
		}

		// The body starts (or stops) touching the other object: OnCollisionEnter, OnCollisionStay each physics step, OnCollisionExit.
		public static void Collide(GameObject body, GameObject other, bool start)
		{
			int index = touching.FindIndex(p => p.Key == body && p.Value.gameObject == other);
			if (start && index < 0)
			{
				Collision collision = new Collision(ColliderOf(other));
				touching.Add(new KeyValuePair<GameObject, Collision>(body, collision));
				SendToBody(body, "OnCollisionEnter", collision);
			}
			if (!start && index >= 0)
			{
				Collision collision = touching[index].Value;
				touching.RemoveAt(index);
				SendToBody(body, "OnCollisionExit", collision);
			}
		}
		#endregion

		#region Instantiate
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldGiven)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Material m) return new Material(m);
			if (!(original is GameObject) && !(original is Component))
				return (Object)MemberwiseCopy(original);
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
			GameObject copy = CopyHierarchy(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			copy.active = false;
			if (parent != null) copy.transform.SetParent(parent, false);
			if (worldGiven)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation.Value;
			}
			copy.active = source.active;
			ActivationChanged(copy, new List<Behaviour>());
			return map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, isPlaceholder = source.isPlaceholder, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.Attach(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyHierarchy(child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		// Unity copies a component's serialized fields: public ones and [SerializeField] ones.
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						yield return f;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		static object MemberwiseCopy(object original)
		{
			MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			object copy = clone.Invoke(original, null);
			((Object)copy).destroyed = false;
			return copy;
		}

		class ReferenceComparer : IEqualityComparer<Object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
		#endregion
	}
}
