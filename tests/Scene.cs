// The tests' one scene-building helper: objects, tappable boxes and a camera, built in code as a scene
// file would hold them, and a fresh host for each test.
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	/// <summary>A fresh host with the given scene list; the first scene is built by build and loaded.</summary>
	public static void Start(string[] scenes, System.Action build)
	{
		Host.Reset();
		Host.Scenes(scenes);
		Host.OnScene(scenes[0], build);
		Host.Load(scenes[0]);
		Host.Frame();
	}

	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		return MainMenuScene.Obj(name, parent, x, y, z, tag);
	}

	/// <summary>An object a tap or drop can hit: a box collider of size w x h.</summary>
	public static GameObject Box(string name, Transform parent, float x, float y, float z = 10, float w = 1, float h = 1, string tag = "Untagged")
	{
		GameObject go = Obj(name, parent, x, y, z, tag);
		go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return go;
	}

	/// <summary>The main camera at the origin, looking along +z; orthographic over the screen's pixels unless fov is given.</summary>
	public static Camera Camera(float fov = 0)
	{
		UnityEngine.Camera c = Obj("Main Camera", null, 0, 0, 0, "MainCamera").AddComponent<UnityEngine.Camera>();
		c.orthographic = fov == 0;
		c.orthographicSize = Screen.height / 2f;
		if (fov > 0) c.fieldOfView = fov;
		return c;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}
}
