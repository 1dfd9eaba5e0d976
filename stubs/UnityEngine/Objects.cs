// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with messages, coroutines, Invoke, Instantiate and Destroy as Unity
// does them. The frame loop that calls them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	/// <summary>
	/// The required type is discarded, so AddComponent in this stub never adds a required
	/// component. Unity adds any missing required component along with the one asked for.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string mName = "";
		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		/// <summary>Destroyed at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Host.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Host.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Host.Live().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<T>()).ToArray(); }
		public static Object FindObjectOfType(Type t)
		{
			foreach (GameObject go in Host.Live())
				if (go.activeInHierarchy) { Component c = go.GetComponent(t); if (c != null) return c; }
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, prefab;
		bool mActive = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			AddComponent<Transform>();
			foreach (Type t in components) AddComponent(t);
			Host.Register(this);
		}
		internal GameObject(string name, bool register) { this.name = name; }

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy
		{
			get { Transform p = transform.parent; return mActive && (p == null || p.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (mActive == value) return;
			bool was = activeInHierarchy;
			mActive = value;
			if (!was && activeInHierarchy) Host.Activated(this);
			if (was && !activeInHierarchy) Host.Deactivated(this);
		}

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type t)
		{
			foreach (Component c in components) if (!c.destroyed && t.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (!c.destroyed && c is T) return c as T;
			return null;
		}
		internal T[] GetComponents<T>() where T : class { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		/// <summary>
		/// This stub also searches inactive objects and children, unlike Unity, whose
		/// GetComponentInChildren returns only a component found on an active GameObject.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in transform) { c = child.gameObject.GetComponentInChildren<T>(); if (c != null) return c; }
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>
		/// Calls methodName, public or not, on every script of this object, with value where the method
		/// takes one argument; a method returning IEnumerator runs as a coroutine. An inactive object
		/// receives nothing. No receiver is an error unless DontRequireReceiver is given.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (destroyed || !activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed) continue;
				MethodInfo m = Host.FindMethod(c.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
				object r;
				try { r = m.Invoke(c, args); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
				if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>An active object by name, or by a path such as "Panel/Button" (names of its parents).</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Host.Live())
			{
				if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = path.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.name == path[i];
				}
				if (ok && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (this is MonoBehaviour && awoken && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		internal bool awoken, started;
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object waitFor;
		internal bool done;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the routine to its first yield at once, then on later frames (Host.Frame).</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine starts even when its object is inactive, unlike Unity, which refuses and
			// logs an error saying the game object is inactive.
			Coroutine co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Host.coroutines.Add(co);
			Host.Step(co);
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			// Nothing here checks m, so a name with no matching method ends in an exception. Unity
			// instead logs that the coroutine couldn't be started.
			MethodInfo m = Host.FindMethod(GetType(), methodName, value);
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return StartCoroutine((IEnumerator)m.Invoke(this, args));
		}

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	/// <summary>
	/// Position, rotation and scale relative to the parent; the world values are derived from the chain
	/// of parents, and setting one keeps the others.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
				localScale = value == null ? s : Div(s, value.lossyScale);
			}
		}
		internal void SetParentRaw(Transform p) { mParent = p; p.children.Add(this); }
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }
		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return Div(Quaternion.Inverse(rotation) * (p - position), lossyScale); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 point) { LookAt(point, Vector3.up); }
		public void LookAt(Vector3 point, Vector3 up)
		{
			if (point != position) rotation = Quaternion.LookRotation(point - position, up);
		}
	}
}
