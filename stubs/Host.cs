// The host driver of the Unity stand-in: it does Unity's part for tests, the example and checks.
// It keeps the scene's objects, runs frames (Awake, Start, Update, Invoke, coroutines, LateUpdate,
// OnRenderImage, OnGUI, delayed Destroy), loads scenes from the registered scene list and builders,
// and delivers FingerGestures events as the plug-in's recognizers send them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

	static readonly List<GameObject> objects = new List<GameObject>();
	static readonly List<Behaviour> unawoken = new List<Behaviour>();
	static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	internal static readonly List<Invocation> invokes = new List<Invocation>();
	internal static readonly List<string> sceneNames = new List<string>();
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
	internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
	internal static int pendingLevel = -1;
	static bool inFrame;

	/// <summary>Debug.Log lines, Debug.LogError lines, URLs opened, Application.Quit calls.</summary>
	public static readonly List<string> Logs = new List<string>(), Errors = new List<string>(), OpenedURLs = new List<string>();
	public static int QuitCount;

	/// <summary>An empty scene, empty prefs, time 0, no scene list, a 1024x768 screen.</summary>
	public static void Reset()
	{
		foreach (GameObject go in objects) go.destroyed = true;
		objects.Clear(); unawoken.Clear(); doomed.Clear(); coroutines.Clear(); invokes.Clear();
		sceneNames.Clear(); builders.Clear(); resources.Clear(); Logs.Clear(); Errors.Clear(); OpenedURLs.Clear();
		PlayerPrefs.values.Clear(); Input.held.Clear(); Input.released.Clear(); Input.queued.Clear();
		Graphics.Blits.Clear(); Billing.Pays = false; Billing.Asked.Clear();
		CytarenSdk.Instance.InterstitialsShown = CytarenSdk.Instance.VideosPlayed = SochoSdk.Instance.InterstitialsShown = 0;
		pendingLevel = -1; QuitCount = 0; inFrame = false;
		Time.time = 0; Time.deltaTime = 0; Time.realtimeSinceStartup = 0; Time.frameCount = 0; Time.timeScale = 1;
		Application.loadedLevel = 0; Application.loadedLevelName = "";
		AudioListener.volume = 1; GUI.skin = null; UnityEngine.Random.rng = new System.Random(1);
		SetScreen(1024, 768);
	}

	public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

	/// <summary>The build's scene list, in build order.</summary>
	public static void Scenes(params string[] names) { sceneNames.Clear(); sceneNames.AddRange(names); }
	/// <summary>What builds a scene's objects when it loads (as the scene file would).</summary>
	public static void OnScene(string name, Action build) { builders[name] = build; }
	/// <summary>An object that Resources.Load finds under path, such as a prefab.</summary>
	public static void Resource(string path, Object obj) { resources[path] = obj; }

	/// <summary>Takes an object tree out of the scene, to serve as a prefab for Instantiate.</summary>
	public static GameObject Prefab(GameObject go)
	{
		foreach (Transform t in Tree(go.transform))
		{
			t.gameObject.prefab = true;
			objects.Remove(t.gameObject);
			unawoken.RemoveAll(b => b.gameObject == t.gameObject);
		}
		return go;
	}

	/// <summary>Loads a scene now, as when the game starts there.</summary>
	public static void Load(string name)
	{
		Application.LoadLevel(name);
		if (pendingLevel >= 0) LoadPending();
	}

	/// <summary>Holds a key down for the next frame; it is released on the frame after.</summary>
	public static void Press(KeyCode key) { Input.queued.Add(key); }

	public static void Run(float seconds, float dt = 1 / 30f)
	{
		for (float t = 0; t < seconds - 1e-6f; t += dt) Frame(dt);
	}

	/// <summary>One frame of dt seconds, in Unity's order.</summary>
	public static void Frame(float dt = 1 / 30f)
	{
		inFrame = true;
		try
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			Input.released = Input.held;
			Input.held = Input.queued;
			Input.queued = new HashSet<KeyCode>();

			AwakePending();
			foreach (MonoBehaviour b in Running(false)) if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Running(true)) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Invocation i in invokes.ToList())
			{
				if (i.at > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat >= 0) i.at += i.repeat; else invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method);
			}
			foreach (Coroutine co in coroutines.ToList()) Resume(co);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Running(true)) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "LateUpdate");
			foreach (MonoBehaviour b in Running(true)) if (b.enabled && b.gameObject.activeInHierarchy && b.GetComponent<Camera>()?.enabled == true) RenderImage(b);
			foreach (MonoBehaviour b in Running(true)) if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnGUI");

			foreach (var d in doomed.ToList()) if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel >= 0) LoadPending();
		}
		finally { inFrame = false; }
	}

	// ---- FingerGestures: events built as the plug-in's recognizers build them, sent to listener ----
	// (cam: the camera of the recognizer's screen raycaster, such as a GUI camera; Camera.main when null)

	/// <summary>The screen point of a world position, through cam.</summary>
	public static Vector2 ScreenPoint(GameObject target, Camera cam = null)
	{
		return (cam != null ? cam : Camera.main).WorldToScreenPoint(target.transform.position);
	}
	/// <summary>The object under a screen point: the nearest collider hit by cam's ray.</summary>
	public static GameObject Pick(Vector2 position, Camera cam = null)
	{
		RaycastHit hit;
		if (cam == null) cam = Camera.main;
		return cam != null && Physics.Raycast(cam.ScreenPointToRay(position), out hit, float.PositiveInfinity) ? hit.collider.gameObject : null;
	}

	/// <summary>A tap at the screen point of target ("OnTap", or "OnTapMain" for the second recognizer).</summary>
	public static void Tap(GameObject listener, GameObject target, string message = "OnTap", Camera cam = null)
	{
		Tap(listener, ScreenPoint(target, cam), message, cam);
	}
	public static void Tap(GameObject listener, Vector2 position, string message = "OnTap", Camera cam = null)
	{
		listener.SendMessage(message, new TapGesture { Position = position, Selection = Pick(position, cam) });
	}
	public static void FingerDown(GameObject listener, Vector2 position, int finger = 0, Camera cam = null)
	{
		listener.SendMessage("OnFingerDown", new FingerDownEvent { Position = position, Selection = Pick(position, cam), Finger = new FingerGestures.Finger { Index = finger } });
	}
	public static void FingerUp(GameObject listener, Vector2 position, int finger = 0, Camera cam = null)
	{
		listener.SendMessage("OnFingerUp", new FingerUpEvent { Position = position, Selection = Pick(position, cam), Finger = new FingerGestures.Finger { Index = finger } });
	}
	/// <summary>A one-finger drag: finger down, the drag's Started, Updated (in steps) and Ended phases, finger up.</summary>
	public static void Drag(GameObject listener, Vector2 from, Vector2 to, int finger = 0, int steps = 4, Camera cam = null)
	{
		FingerDown(listener, from, finger, cam);
		GameObject start = Pick(from, cam);
		for (int i = 0; i <= steps + 1; i++)
		{
			ContinuousGesturePhase phase = i == 0 ? ContinuousGesturePhase.Started : i <= steps ? ContinuousGesturePhase.Updated : ContinuousGesturePhase.Ended;
			Vector2 p = from + (to - from) * (Math.Min(i, steps) / (float)steps);
			listener.SendMessage("OnDrag", new DragGesture { Phase = phase, Position = p, Selection = start, StartSelection = start, Fingers = new[] { new FingerGestures.Finger { Index = finger } } });
			Frame();
		}
		FingerUp(listener, to, finger, cam);
	}

	// ---- what the UnityEngine stand-in calls ----

	internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed).ToArray(); }

	static IEnumerable<MonoBehaviour> Running(bool started)
	{
		return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed && b.awoken && (!started || b.started)).ToArray();
	}

	static IEnumerable<Transform> Tree(Transform t)
	{
		yield return t;
		foreach (Transform c in t.children.ToArray()) foreach (Transform d in Tree(c)) yield return d;
	}

	internal static void Register(GameObject go) { objects.Add(go); }

	internal static void Added(Component c)
	{
		Behaviour b = c as MonoBehaviour;
		if (b == null || c.gameObject.prefab) return;
		unawoken.Add(b);
		if (inFrame) AwakePending();
	}

	static void AwakePending()
	{
		foreach (Behaviour b in unawoken.ToArray())
		{
			if (b.destroyed || b.gameObject.prefab) { unawoken.Remove(b); continue; }
			if (!b.gameObject.activeInHierarchy) continue;
			unawoken.Remove(b);
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled) Call(b, "OnEnable");
		}
	}

	internal static void Activated(GameObject go)
	{
		foreach (Transform t in Tree(go.transform))
			foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (b.awoken && b.enabled) Call(b, "OnEnable");
		if (inFrame) AwakePending();
	}

	internal static void Deactivated(GameObject go)
	{
		foreach (Transform t in Tree(go.transform))
			foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				foreach (Coroutine co in coroutines.Where(c => c.owner == b)) co.done = true;
				if (b.awoken && b.enabled) Call(b, "OnDisable");
			}
	}

	/// <summary>A method by name, public or not, taking nothing or one argument that fits value.</summary>
	internal static MethodInfo FindMethod(Type type, string name, object value)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo[] ms = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
			MethodInfo one = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
			MethodInfo none = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
			MethodInfo found = value != null ? one ?? none : none ?? one;
			if (found != null) return found;
		}
		return null;
	}

	/// <summary>Calls a message on one script if it has it; an IEnumerator result runs as a coroutine.</summary>
	internal static void Call(Behaviour b, string name, object value = null)
	{
		MethodInfo m = FindMethod(b.GetType(), name, value);
		if (m == null) return;
		object r;
		// An exception thrown by a message is rethrown here and cuts the rest of the frame short.
		// Unity instead logs the exception and goes on calling the other scripts.
		try { r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		if (r is IEnumerator) ((MonoBehaviour)b).StartCoroutine((IEnumerator)r);
	}

	/// <summary>After a camera renders, a script on it gets OnRenderImage(source, destination); null destination is the screen.</summary>
	static void RenderImage(MonoBehaviour b)
	{
		MethodInfo m = b.GetType().GetMethod("OnRenderImage", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		// The source passed in is a new, empty RenderTexture. In Unity it holds what the camera
		// rendered.
		if (m != null) m.Invoke(b, new object[] { new RenderTexture(), null });
	}

	internal static void Step(Coroutine co)
	{
		while (co.stack.Count > 0)
		{
			IEnumerator top = co.stack.Peek();
			if (!top.MoveNext()) { co.stack.Pop(); continue; }
			object y = top.Current;
			if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
			co.waitFor = y is WaitForSeconds ? (object)(Time.time + ((WaitForSeconds)y).seconds) : y ?? Time.frameCount;
			return;
		}
		co.done = true;
	}

	static void Resume(Coroutine co)
	{
		if (co.done) return;
		if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
		object w = co.waitFor;
		bool ready = w is float ? Time.time >= (float)w - 1e-5f : w is int ? Time.frameCount > (int)w : w is Coroutine ? ((Coroutine)w).done : true;
		if (ready) Step(co);
	}

	internal static void ScheduleDestroy(Object obj, float t)
	{
		// Outside a frame, a zero delay destroys the object at once in this stub. Unity always
		// holds a Destroy until the end of the current frame. Inside a frame the stub also waits
		// for the frame's end, as Unity does.
		if (t <= 0 && !inFrame) DestroyNow(obj);
		else doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
	}

	internal static void DestroyNow(Object obj)
	{
		if (obj.destroyed) return;
		GameObject go = obj as GameObject;
		if (go == null)
		{
			Component c = (Component)obj;
			if (c is Transform) { DestroyNow(c.gameObject); return; }
			// No OnDisable comes before OnDestroy here. Unity calls OnDisable first on an enabled
			// script of an active object.
			if (c is Behaviour && ((Behaviour)c).awoken) Call((Behaviour)c, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			return;
		}
		foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
		// OnDestroy is called without an OnDisable before it. Unity calls OnDisable first on each
		// enabled script of an active object that is destroyed.
		foreach (Component c in go.components.ToArray())
			if (c is Behaviour && ((Behaviour)c).awoken && !c.destroyed) Call((Behaviour)c, "OnDestroy");
		foreach (Component c in go.components) c.destroyed = true;
		go.destroyed = true;
		if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		objects.Remove(go);
	}

	static void LoadPending()
	{
		int level = pendingLevel;
		foreach (GameObject go in Live()) if (!go.transform.root.gameObject.keep) DestroyNow(go);
		doomed.RemoveAll(d => d.Key.destroyed);
		Application.loadedLevel = level;
		Application.loadedLevelName = sceneNames[level];
		bool was = inFrame;
		inFrame = false;
		Action build;
		if (builders.TryGetValue(sceneNames[level], out build)) build();
		pendingLevel = -1;
		AwakePending();
		inFrame = was;
		foreach (GameObject go in Live()) go.SendMessage("OnLevelWasLoaded", level, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Object.Instantiate: a copy of the object's tree; the scripts' serialized fields are copied, and
	/// references into the copied tree point at the copy.
	/// </summary>
	internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
	{
		GameObject src = original as GameObject ?? ((Component)original).gameObject;
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		GameObject root = CloneTree(src, null, map);
		root.name = src.name + "(Clone)";
		if (position.HasValue) { root.transform.localPosition = position.Value; root.transform.localRotation = rotation.Value; }
		foreach (var pair in map.ToList())
			if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
		foreach (Transform t in Tree(root.transform))
		{
			objects.Add(t.gameObject);
			foreach (Component c in t.gameObject.components) Added(c);
		}
		return map[original];
	}

	static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
	{
		GameObject go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
		map[src] = go;
		foreach (Component c in src.components)
		{
			Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
			copy.gameObject = go;
			go.components.Add(copy);
			map[c] = copy;
			Behaviour b = c as Behaviour;
			if (b != null) ((Behaviour)copy).enabled = b.enabled;
		}
		if (!src.activeSelf) go.SetActive(false);
		Transform t = go.transform;
		t.localPosition = parent == null ? src.transform.position : src.transform.localPosition; t.localRotation = parent == null ? src.transform.rotation : src.transform.localRotation; t.localScale = src.transform.localScale;
		if (parent != null) { t.SetParentRaw(parent); }
		foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map);
		return go;
	}

	static bool Serialized(FieldInfo f)
	{
		if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly && f.DeclaringType.Assembly != typeof(Host).Assembly) return false;
		// Fields declared in this assembly count as serialized even when they are private, and
		// even when they are readonly. Instantiate then copies them. Unity copies only public or
		// SerializeField fields that are not readonly.
		return f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.DeclaringType.Assembly == typeof(Host).Assembly;
	}

	static void CopyFields(object from, object to, Dictionary<Object, Object> map)
	{
		for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
	}

	static object CopyValue(object v, Dictionary<Object, Object> map)
	{
		if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
		Object o = v as Object;
		if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
		Array a = v as Array;
		if (a != null)
		{
			Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
			return copy;
		}
		// Dictionaries are copied entry by entry. Unity does not serialize dictionaries, so its
		// copy keeps whatever the field initializer made.
		IDictionary dict = v as IDictionary;
		if (dict != null)
		{
			IDictionary copy = (IDictionary)Activator.CreateInstance(v.GetType());
			foreach (DictionaryEntry e in dict) copy[e.Key] = CopyValue(e.Value, map);
			return copy;
		}
		IList list = v as IList;
		if (list != null)
		{
			IList copy = (IList)Activator.CreateInstance(v.GetType());
			foreach (object e in list) copy.Add(CopyValue(e, map));
			return copy;
		}
		// An object of a class without Serializable is shared by reference between the original
		// and the copy. Unity does not serialize such a field, so its copy keeps its own initial
		// value.
		if (!v.GetType().IsDefined(typeof(SerializableAttribute), false)) return v;
		object obj = Activator.CreateInstance(v.GetType(), true);
		CopyFields(v, obj, map);
		return obj;
	}
}
