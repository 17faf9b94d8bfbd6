// Stand-in for the Unity player loop, the host side of the engine: object registry, Awake/Start/
// Update/LateUpdate/OnGUI on every active behaviour, coroutines, simulated time (30 frames a second),
// the trigger and collision messages of overlapping colliders, animation time and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Engine
	{
		public const float Step = 1f / 30;
		public static float time;
		public static int frameCount;
		/// <summary>The scene that Application.LoadLevel asked for; the host loads it after the frame.</summary>
		public static string PendingLevel;
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Where Debug.Log lines go; nowhere when null.</summary>
		public static Action<string> OnLog;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<Contact> contacts = new HashSet<Contact>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int loading;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int resumeFrame;
		}

		struct Contact : IEquatable<Contact>
		{
			public Collider a, b;
			public bool Equals(Contact o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b); }
			public override int GetHashCode() { return a.GetHashCode() * 31 + b.GetHashCode(); }
		}

		/// <summary>Back to an empty world at time 0, as a new run of the program.</summary>
		public static void Reset()
		{
			Clear();
			time = 0;
			frameCount = 0;
			Errors.Clear();
			Input.Clear();
			Network.Reset();
			PlayerPrefs.Forget();
		}

		/// <summary>Destroys every object of the scene, as a level load does.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear();
			pendingAwake.Clear();
			routines.Clear();
			contacts = new HashSet<Contact>();
			PendingLevel = null;
			GUI.Reset();
		}

		/// <summary>Builds objects as a scene file does: fields are set first, Awake runs once all are built.</summary>
		public static void Load(Action build)
		{
			loading++;
			try { build(); }
			finally { loading--; }
			if (loading == 0) FlushAwake();
		}

		/// <summary>Takes a built object out of the scene: a prefab that only Instantiate copies.</summary>
		public static void MakePrefab(GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren(typeof(Transform)))
			{
				t.gameObject.isAsset = true;
				objects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components) pendingAwake.Remove(c as MonoBehaviour);
			}
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component component)
		{
			MonoBehaviour b = component as MonoBehaviour;
			if (b == null || component.gameObject.isAsset) return;
			if (loading > 0) pendingAwake.Add(b);
			else Awake(b);
		}

		static void FlushAwake()
		{
			MonoBehaviour[] list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (MonoBehaviour b in list) Awake(b);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken || !b || !b.gameObject.active) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		public static void Frame()
		{
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours) Awake(b);
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				IEnumerator routine = Call(b, "Start") as IEnumerator;
				if (routine != null) StartCoroutine(b, routine);
			}
			Physics();
			foreach (MonoBehaviour b in behaviours) if (Runs(b)) Call(b, "Update");
			RunRoutines();
			foreach (GameObject go in objects.ToArray())
			{
				Animation animation = go.GetComponent<Animation>();
				if (animation != null && go.active) animation.Advance(Step);
			}
			foreach (MonoBehaviour b in behaviours) if (Runs(b)) Call(b, "LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once per behaviour per frame here, whereas Unity calls it several times a
			// frame, once for each GUI event such as Layout and Repaint.
			foreach (MonoBehaviour b in behaviours) if (Runs(b)) { GUI.Restart(); Call(b, "OnGUI"); }
			GUI.EndFrame();
			frameCount++;
			// Time advances a fixed 1/30 s per frame, derived from frameCount, unlike Unity's
			// Time.time, which follows the real clock.
			time = frameCount * Step;
		}

		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.active; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.active) foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		/// <summary>Calls a message by name, private methods included; false when the script has no such method.</summary>
		public static bool Send(MonoBehaviour b, string name, object argument)
		{
			if (Find(b.GetType(), name) == null) return false;
			Call(b, name, argument);
			return true;
		}

		internal static object Call(MonoBehaviour b, string name, params object[] arguments)
		{
			MethodInfo method = Find(b.GetType(), name);
			if (method == null) return null;
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < values.Length && i < arguments.Length; i++)
			{
				object value = arguments[i];
				Type type = parameters[i].ParameterType;
				values[i] = value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
			}
			try { return method.Invoke(b, values); }
			catch (TargetInvocationException e) { Report(b.GetType().Name + "." + name + ": " + e.InnerException); }
			return null;
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo method;
			if (methods.TryGetValue(key, out method)) return method;
			for (Type t = type; t != null && method == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { method = m; break; }
			methods[key] = method;
			return method;
		}

		internal static void Report(string error)
		{
			Errors.Add(error);
			Console.Error.WriteLine(error);
		}

		internal static void Write(string line)
		{
			if (OnLog != null) OnLog(line);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(r.owner.GetType().Name + " coroutine: " + e); return false; }
			if (!more) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait != null ? time + wait.seconds : time;
			r.resumeFrame = frameCount + 1;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner) { routines.Remove(r); continue; }
				if (frameCount < r.resumeFrame || time + 1e-4f < r.resumeAt) continue;
				if (!Advance(r)) routines.Remove(r);
			}
		}

		/// <summary>
		/// Any two enabled colliders on different roots whose bounding boxes overlap get messages,
		/// with no Rigidbody needed and no real shape test. Unity sends them only when a Rigidbody
		/// is involved.
		/// </summary>
		static void Physics()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects.ToArray())
				if (go.active) foreach (Component c in go.components) if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
			Bounds[] bounds = new Bounds[colliders.Count];
			for (int i = 0; i < bounds.Length; i++) bounds[i] = colliders[i].bounds;
			HashSet<Contact> now = new HashSet<Contact>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (!bounds[i].Intersects(bounds[j])) continue;
					Collider a = colliders[i], b = colliders[j];
					if (a.transform.root == b.transform.root) continue;
					Contact contact = new Contact { a = a, b = b };
					now.Add(contact);
					bool trigger = a.isTrigger || b.isTrigger;
					string message = contacts.Contains(contact) ? (trigger ? "OnTriggerStay" : "OnCollisionStay") : (trigger ? "OnTriggerEnter" : "OnCollisionEnter");
					Touch(a, b, message, trigger);
				}
			foreach (Contact old in contacts)
				if (!now.Contains(old) && old.a && old.b)
				{
					bool trigger = old.a.isTrigger || old.b.isTrigger;
					Touch(old.a, old.b, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger);
				}
			contacts = now;
		}

		static void Touch(Collider a, Collider b, string message, bool trigger)
		{
			Deliver(a.gameObject, message, trigger ? (object)b : new Collision(b));
			Deliver(b.gameObject, message, trigger ? (object)a : new Collision(a));
		}

		static void Deliver(GameObject go, string message, object argument)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && c) Call((MonoBehaviour)c, message, argument);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Action<GameObject> beforeAwake)
		{
			GameObject source = original as GameObject;
			if (source == null && original is Component) source = ((Component)original).gameObject;
			if (source == null)
			{
				Object copy = original.Clone();
				copy.destroyed = false;
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = null;
			Load(() =>
			{
				clone = CloneTree(source, null, map);
				clone.name = source.name + "(Clone)";
				if (position.HasValue) clone.transform.position = position.Value;
				if (rotation.HasValue) clone.transform.rotation = rotation.Value;
				foreach (Object copy in map.Values) if (copy is MonoBehaviour) Remap(copy, map);
				if (beforeAwake != null) beforeAwake(clone);
			});
			return original is Component ? map[original] : clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.activeSelf = source.activeSelf;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.CopyFrom(source.transform, map);
			if (parent != null) go.transform.Attach(parent);
			for (int i = 1; i < source.components.Count; i++)
			{
				Component original = source.components[i];
				Component copy = (Component)original.Clone();
				copy.gameObject = go;
				copy.destroyed = false;
				MonoBehaviour b = copy as MonoBehaviour;
				if (b != null) b.awoken = b.started = false;
				go.components.Add(copy);
				map[original] = copy;
				copy.CopyFrom(original, map);
				Added(copy);
			}
			foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			for (Type t = copy.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(copy) as Object;
					Object mapped;
					if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped)) f.SetValue(copy, mapped);
				}
		}

		/// <summary>
		/// Removes the object at once, while Unity's Object.Destroy waits until the end of the
		/// current frame.
		/// </summary>
		internal static void Destroy(Object target)
		{
			GameObject go = target as GameObject;
			if (go != null)
			{
				Transform parent = go.transform.parent;
				if (parent != null) parent.children.Remove(go.transform);
				Kill(go);
				return;
			}
			Component component = target as Component;
			if (component != null) component.gameObject.components.Remove(component);
			target.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		internal static GameObject Find(string name)
		{
			foreach (GameObject go in objects) if (go.name == name && go.active && go) return go;
			return null;
		}

		internal static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects)
			{
				if (!go.active || !go) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			System.Array result = System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}
}
