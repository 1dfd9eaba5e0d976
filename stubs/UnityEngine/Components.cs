// Stand-in for Unity's built-in components (UnityEngine): camera projection and ray casts against box
// colliders, renderers and materials that keep their values, animations and sounds that play for
// their clip's length, and the immediate-mode GUI text field. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		/// <summary>The viewport rect, 0..1 of the screen.</summary>
		public Rect rect = new Rect(0, 0, 1, 1);
		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float aspect { get { Rect r = pixelRect; return r.width / r.height; } }

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Live())
				{
					if (!go.activeInHierarchy || go.tag != "MainCamera") continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		Vector2 HalfExtent(float depth)
		{
			float h = orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(h * aspect, h);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 e = HalfExtent(l.z);
			return new Vector3((l.x / e.x + 1) / 2, (l.y / e.y + 1) / 2, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 e = HalfExtent(v.z);
			Vector3 l = new Vector3((v.x * 2 - 1) * e.x, (v.y * 2 - 1) * e.y, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 s)
		{
			Rect r = pixelRect;
			return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	/// <summary>
	/// A collider type that does not override Cast is never hit by Physics.Raycast in this stub.
	/// Only BoxCollider overrides it.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>The distance along the ray to this collider, or a negative number for a miss.</summary>
		internal virtual float Cast(Ray ray) { return -1; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override float Cast(Ray ray)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Vector3 o = t.InverseTransformPoint(ray.origin) - center;
			Vector3 d = Quaternion.Inverse(t.rotation) * ray.direction;
			float tmin = 0, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (s[i] == 0) return -1;
				float dir = d[i] / s[i], half = Math.Abs(size[i]) / 2;
				if (Math.Abs(dir) < 1e-12f) { if (o[i] < -half || o[i] > half) return -1; continue; }
				float t1 = (-half - o[i]) / dir, t2 = (half - o[i]) / dir;
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return -1;
			}
			return tmin > 0 ? tmin : -1; // as in Unity, a ray that starts inside the box does not hit it
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on an active object that the ray meets within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (GameObject go in Host.Live())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					float d = c.enabled ? c.Cast(ray) : -1;
					if (d >= 0 && d <= best) { best = d; hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) }; }
				}
			}
			return hit.collider != null;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// A shader name that does not exist still gives a new Shader in this stub. Unity's
		/// Shader.Find gives null for it.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; name = source.name; values = new Dictionary<string, object>(source.values); }
		object Get(string n) { object v; values.TryGetValue(n, out v); return v; }
		public void SetFloat(string n, float v) { values[n] = v; }
		public float GetFloat(string n) { object v = Get(n); return v is float ? (float)v : 0; }
		public void SetVector(string n, Vector4 v) { values[n] = v; }
		public Vector4 GetVector(string n) { object v = Get(n); return v is Vector4 ? (Vector4)v : new Vector4(); }
		public void SetTexture(string n, Texture t) { values[n] = t; }
		public Texture GetTexture(string n) { return Get(n) as Texture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mShared;
		bool mInstanced;
		public Material sharedMaterial { get { return mShared; } set { mShared = value; mInstanced = false; } }
		/// <summary>This renderer's own copy of its material, made on the first read.</summary>
		public Material material
		{
			get
			{
				if (!mInstanced) { mShared = mShared == null ? new Material((Shader)null) : new Material(mShared); mInstanced = true; }
				return mShared;
			}
			set { sharedMaterial = value; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// mesh hands back the shared mesh itself, so a change made through it reaches every filter
		/// using that mesh. Unity's MeshFilter.mesh makes a copy for this filter on the first read.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public static class Graphics
	{
		/// <summary>Each Blit asked for, in order: source, destination and material.</summary>
		public static readonly List<object[]> Blits = new List<object[]>();
		public static void Blit(Texture source, RenderTexture dest, Material mat) { Blits.Add(new object[] { source, dest, mat }); }
	}

	public class AnimationClip : Object
	{
		/// <summary>Seconds the clip lasts at speed 1.</summary>
		public float length = 1;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float speed = 1;
		public float length { get { return clip == null ? 0 : clip.length; } }
	}

	/// <summary>Plays one clip at a time; it plays until its length divided by its speed has passed.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		float startTime;

		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip, name = newName }; }
		public bool Play()
		{
			if (clip == null) return false;
			AnimationState s = states.Values.FirstOrDefault(v => v.clip == clip);
			if (s == null) { AddClip(clip, clip.name); s = this[clip.name]; }
			return Play(s.name);
		}
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			playing = s;
			startTime = Time.time;
			return true;
		}
		public void Stop() { playing = null; }
		public bool isPlaying
		{
			get { return playing != null && (Time.time - startTime) * Math.Abs(playing.speed) < playing.length; }
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	/// <summary>Plays its clip for the clip's length, or until stopped when it loops; one-shots are recorded.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		public readonly List<AudioClip> OneShots = new List<AudioClip>();
		bool mPlaying;
		float startTime;
		public bool isPlaying { get { return mPlaying && (loop || clip == null || Time.time - startTime < clip.length); } }
		public void Play() { mPlaying = true; startTime = Time.time; }
		public void Stop() { mPlaying = false; }
		public void PlayOneShot(AudioClip clip) { OneShots.Add(clip); }
		/// <summary>
		/// volumeScale is ignored. The clip is recorded just as in the overload above.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { OneShots.Add(clip); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
		public Color color = Color.white;
	}

	public class Font : Object { }
	public class GUISkin : Object { }

	/// <summary>Immediate-mode GUI, called from OnGUI. A driver types by setting the text a script passes in.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static string TextField(Rect position, string text, int maxLength)
		{
			return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}
}
