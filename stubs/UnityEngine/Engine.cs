// Stand-in for Unity's engine services (UnityEngine): time, the application and its scene list,
// PlayerPrefs, input, screen, logging, resources and layers. Values live for the run; Host.Reset
// starts them again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Logs.Add(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); Host.Errors.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static bool isLoadingLevel { get { return Host.pendingLevel >= 0; } }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads the scene at the end of this frame; one that is not in the scene list is an error.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.sceneNames.Count) { Debug.LogError("Level " + index + " couldn't be loaded because it is not in the scene list"); return; }
			Host.pendingLevel = index;
		}
		public static void LoadLevel(string name) { LoadLevel(Host.sceneNames.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase))); }
		/// <summary>As LoadLevel: the scene loads at the end of this frame.</summary>
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		public static void OpenURL(string url) { Host.OpenedURLs.Add(url); }
		public static void Quit() { Host.QuitCount++; }
	}

	public class AsyncOperation : YieldInstruction { }

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
	}

	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Menu, Home, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>(), queued = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>
	/// Loads what a driver registered under a path (Host.Resource), else a data file shipped beside the
	/// game code in Resources/, as a TextAsset.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object o;
			if (Host.resources.TryGetValue(path, out o)) return o;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return type.IsInstanceOfType(o) ? o : null;
		}
	}

	/// <summary>Layer names: Unity's built-in ones, then the user layers of the project's TagManager.asset.</summary>
	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset");
			if (!File.Exists(file)) return -1;
			List<string> layers = File.ReadAllLines(file).SkipWhile(l => l.Trim() != "layers:").Skip(1)
				.TakeWhile(l => l.TrimStart().StartsWith("-")).Select(l => l.Trim().TrimStart('-').Trim()).ToList();
			return layers.IndexOf(layerName);
		}
	}
}
