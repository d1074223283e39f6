// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, scripts' messages,
// coroutines, the frame loop and scene loading, plainly, as Unity behaves for what src/ relies on.
// The class Engine is the host's handle on it: it registers scene builders and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object other) => other is Object o ? this == o : other is null && this == null;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
		public static Object Instantiate(Object original) => Engine.Clone(original);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object obj) => Engine.KeepOnLoad(obj);

		/// <summary>The first active object of that type, as Unity's FindObjectOfType.</summary>
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type) =>
			Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal Transform transformComponent;
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal bool kept;
		public string tag = "Untagged";

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transformComponent = new Transform();
			Attach(transformComponent);
			Engine.Register(this);
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			if (register) Engine.Register(this);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public Transform transform => transformComponent;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transformComponent.parent is null || transformComponent.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;

		public void SetActive(bool value)
		{
			if (active == value) return;
			var before = Engine.ActiveStates(this);
			active = value;
			Engine.ActiveChanged(before);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) return Engine.MakeRect(this);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => Engine.Hierarchy(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Engine.Hierarchy(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

		/// <summary>Calls the method of that name on every script of this object, as Unity's SendMessage.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method name that no script on the object defines is skipped silently here, while
			// Unity's SendMessage by default (SendMessageOptions.RequireReceiver) logs an error
			// when nothing receives it.
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(mb, methodName, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner.transformComponent;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public override string name { get => owner.name; set => owner.name = value; }

		public T GetComponent<T>() => owner.GetComponent<T>();
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && owner.activeInHierarchy && mb.awoken)
					Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled => isEnabled && owner.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				// Unity reports this as an error through Debug.LogError; here it is a plain
				// console line and is not added to Engine.Errors.
				Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Engine.Start(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.stopped = true;
		}

		public void StopAllCoroutines() => Engine.StopAll(this);
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => parentTransform; set => SetParent(value); }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			var before = Engine.ActiveStates(gameObject);
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			Engine.ActiveChanged(before);
		}

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}

		public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));

		/// <summary>Turns by angle degrees about axis, in the object's own space.</summary>
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal double resumeAt;
		internal int steppedFrame = -1;
		internal bool stopped, done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>The host's handle on the engine: scenes, frames, and what a frame's input holds.</summary>
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static List<Component> loadingAdded;
		static int pendingScene = -1;

		/// <summary>Raised once a frame, after every Update, with the scaled and the unscaled time step.</summary>
		internal static event Action<float, float> TweenUpdate;

		/// <summary>Exceptions thrown by scripts: Unity logs them and goes on, and so does this engine.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		public static int Frame { get; private set; }
		public static int LoadedScene { get; private set; } = -1;
		internal static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();

		public static void RegisterScene(int index, Action build) => scenes[index] = build;

		/// <summary>Destroys every object and forgets all state, as a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToList())
			{
				foreach (var c in g.components) c.destroyed = true;
				g.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			Errors.Clear();
			pendingScene = -1;
			LoadedScene = -1;
			Frame = 0;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reset();
			Application.Reset();
			DG.Tweening.DOTween.Reset();
			GooglePlayGames.PlayGamesPlatform.Reset();
			I2.Loc.LocalizationManager.Reset();
		}

		/// <summary>Replaces every object not kept by DontDestroyOnLoad with the scene the builder makes.</summary>
		public static void LoadScene(int index)
		{
			pendingScene = -1;
			foreach (var g in objects.Where(g => !g.destroyed && !g.kept && g.transform.parent == null).ToList()) DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
			LoadedScene = index;
			loadingAdded = new List<Component>();
			try { scenes[index](); }
			finally
			{
				var added = loadingAdded;
				loadingAdded = null;
				foreach (var c in added) Woken(c);
				FlushDestroy();
			}
		}

		internal static void RequestScene(int index) => pendingScene = index;

		/// <summary>Runs one frame of dt seconds: Start, Update, coroutines, tweens, end of frame, a pending scene load.</summary>
		public static void RunFrame(float dt)
		{
			Frame++;
			Time.Advance(dt);
			foreach (var mb in Behaviours().Where(b => !b.started && b.isActiveAndEnabled).ToList())
			{
				if (mb.started || !mb.isActiveAndEnabled || mb.destroyed) continue;
				mb.started = true;
				object r = Call(mb, "Start");
				if (r is IEnumerator e) Start(mb, e);
			}
			// Start and Update are the only per-frame messages this loop sends to scripts.
			// LateUpdate and FixedUpdate, which Unity also calls each frame, are never called.
			foreach (var mb in Behaviours().Where(b => b.started).ToList())
				if (mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "Update");
			StepCoroutines(false);
			TweenUpdate?.Invoke(Time.deltaTime, Time.unscaledDeltaTime);
			StepCoroutines(true);
			FlushDestroy();
			Input.EndFrame();
			if (pendingScene >= 0) LoadScene(pendingScene);
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());

		internal static void Register(GameObject g) => objects.Add(g);

		internal static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			yield return root;
			foreach (var child in root.transform.children.ToList())
				foreach (var g in Hierarchy(child.gameObject)) yield return g;
		}

		// ---- messages ----

		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			var key = (mb.GetType(), name);
			if (!messages.TryGetValue(key, out var method))
			{
				for (var t = mb.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				messages[key] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		/// <summary>A component added outside a scene load wakes at once when its object is active.</summary>
		internal static void Added(Component c)
		{
			if (loadingAdded != null) loadingAdded.Add(c);
			else Woken(c);
		}

		static void Woken(Component c)
		{
			if (c is MonoBehaviour mb && !mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
			}
		}

		internal static Dictionary<MonoBehaviour, bool> ActiveStates(GameObject root) =>
			Hierarchy(root).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToDictionary(mb => mb, mb => mb.gameObject.activeInHierarchy);

		internal static void ActiveChanged(Dictionary<MonoBehaviour, bool> before)
		{
			foreach (var pair in before)
			{
				var mb = pair.Key;
				bool now = mb.gameObject.activeInHierarchy;
				if (now == pair.Value || mb.destroyed) continue;
				if (now)
				{
					if (!mb.awoken) { if (loadingAdded == null) Woken(mb); }
					else if (mb.enabled) Call(mb, "OnEnable");
				}
				else
				{
					StopAll(mb);
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
				}
			}
		}

		internal static RectTransform MakeRect(GameObject g)
		{
			var old = g.transformComponent;
			var rect = new RectTransform { localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale };
			rect.owner = g;
			rect.parentTransform = old.parentTransform;
			if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rect;
			rect.children.AddRange(old.children);
			foreach (var child in old.children) child.parentTransform = rect;
			g.components[g.components.IndexOf(old)] = rect;
			g.transformComponent = rect;
			return rect;
		}

		// ---- coroutines ----

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (var co in coroutines.Where(c => c.owner == (object)owner)) co.stopped = true;
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToList())
			{
				if (co.stopped || co.done || co.owner.destroyed || co.steppedFrame == Frame && !(endOfFrame && co.waiting is WaitForEndOfFrame)) continue;
				bool ready = co.waiting switch
				{
					WaitForEndOfFrame _ => endOfFrame,
					WaitForSeconds _ => !endOfFrame && Time.timeAsDouble >= co.resumeAt,
					Coroutine inner => !endOfFrame && (inner.done || inner.stopped),
					_ => !endOfFrame,
				};
				if (ready) Step(co);
			}
			coroutines.RemoveAll(c => c.stopped || c.done || c.owner.destroyed);
		}

		static void Step(Coroutine co)
		{
			co.steppedFrame = Frame;
			while (co.stack.Count > 0)
			{
				bool more;
				try { more = co.stack.Peek().MoveNext(); }
				catch (Exception e) { Report(e); co.done = true; return; }
				if (co.stopped) return;
				if (!more) { co.stack.Pop(); continue; }
				object current = co.stack.Peek().Current;
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waiting = current;
				if (current is WaitForSeconds w) co.resumeAt = Time.timeAsDouble + w.seconds;
				return;
			}
			co.done = true;
		}

		// ---- destruction ----

		internal static void Destroy(Object obj)
		{
			if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void FlushDestroy()
		{
			var list = toDestroy.ToList();
			toDestroy.Clear();
			foreach (var obj in list) DestroyNow(obj);
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			// A Transform passed here falls through to the final branch, which only flags it
			// destroyed and leaves it on its object. Unity refuses to destroy a Transform and logs
			// an error telling you to destroy the GameObject instead.
			if (obj is GameObject g)
			{
				g.transform.parent?.children.Remove(g.transform);
				foreach (var go in Hierarchy(g).ToList())
				{
					foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
					{
						StopAll(mb);
						if (mb.awoken && mb.enabled && go.activeInHierarchy) Call(mb, "OnDisable");
						if (mb.awoken) Call(mb, "OnDestroy");
					}
					foreach (var c in go.components) c.destroyed = true;
					go.destroyed = true;
				}
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb)
				{
					StopAll(mb);
					if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				}
				// Destroying a lone script calls only OnDisable here. Unity also sends OnDestroy
				// to an awoken script when that component alone is destroyed.
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static void KeepOnLoad(Object obj)
		{
			// A child, or a component on a child, marks its whole root hierarchy as kept here.
			// Unity only honours DontDestroyOnLoad for root objects and logs a warning for
			// anything else.
			var g = obj as GameObject ?? (obj as Component)?.gameObject;
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			g.kept = true;
		}

		// ---- Instantiate: a copy of the hierarchy whose inner references point at the copy ----

		internal static Object Clone(Object original)
		{
			var root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			var source = Hierarchy(root).ToList();
			foreach (var g in source)
			{
				// Every copy keeps its source's name unchanged. Unity appends "(Clone)" to the
				// name of the instantiated root.
				var copy = new GameObject(g.name, true) { tag = g.tag, active = g.active };
				map[g] = copy;
				foreach (var c in g.components)
				{
					var cc = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(cc);
					if (c is Transform) copy.transformComponent = (Transform)cc;
					map[c] = cc;
					pairs.Add((c, cc));
				}
			}
			foreach (var g in source.Skip(1))
			{
				var t = (Transform)map[g.transform];
				t.parentTransform = (Transform)map[g.transform.parent];
				t.parentTransform.children.Add(t);
			}
			foreach (var (from, to) in pairs) CopyFields(from, to, map);
			var rootCopy = (GameObject)map[root];
			rootCopy.transform.localPosition = root.transform.position;
			rootCopy.transform.localRotation = root.transform.rotation;
			foreach (var g in Hierarchy(rootCopy))
				foreach (var c in g.components) Added(c);
			return (Object)map[original];
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (var t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Engine).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || !engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (Copyable(f.FieldType)) f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		/// <summary>
		/// The last clause accepts any [Serializable] class, Dictionary included, so such fields
		/// are deep-copied into the clone. Unity does not serialize dictionaries, so under Unity
		/// the clone keeps the value its field initializer made.
		/// </summary>
		static bool Copyable(Type t) =>
			t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray && Copyable(t.GetElementType())
			|| t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0])
			|| t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t);

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			switch (value)
			{
				case null: return null;
				case string _: return value;
				case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
				case Array a:
					var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map), i);
					return array;
				case IList list when value.GetType().IsGenericType:
					var copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (var item in list) copy.Add(CopyValue(item, map));
					return copy;
			}
			if (value.GetType().IsValueType) return value;
			if (map.TryGetValue(value, out var done)) return done;
			var clone = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
			map[value] = clone;
			foreach (var f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsNotSerialized) f.SetValue(clone, Copyable(f.FieldType) ? CopyValue(f.GetValue(value), map) : null);
			return clone;
		}
	}

	public static class Time
	{
		static double scaledTime, realTime;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float unscaledTime => (float)realTime;
		internal static double timeAsDouble => scaledTime;

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			scaledTime += deltaTime;
			realTime += dt;
		}

		internal static void Reset()
		{
			scaledTime = realTime = 0;
			deltaTime = unscaledDeltaTime = 0;
			timeScale = 1f;
		}
	}

	public enum KeyCode { None, Space, LeftControl, RightControl }

	/// <summary>What the host set for this frame; cleared after it.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void PressKey(KeyCode key) => keys.Add(key);

		internal static void EndFrame() { axes.Clear(); keys.Clear(); }
		internal static void Reset() => EndFrame();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void Break() => Console.WriteLine("Debug.Break");
	}
}
