// Stand-in for UnityEngine.Resources, PlayerPrefs and SceneManager. Assets are registered by path by the host;
// an unregistered path gives a blank placeholder of the asked type (missing art is a blank placeholder).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction { }

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		// Stand-in only: the host registers an asset under its path. A GameObject becomes a prefab (outside the scene).
		public static T Register<T>(string path, T asset) where T : Object
		{
			if (asset is GameObject g) g.isAsset = true;
			assets[path] = asset;
			return asset;
		}

		static T Match<T>(Object asset) where T : Object
		{
			if (asset is T t) return t;
			if (asset is GameObject g && typeof(Component).IsAssignableFrom(typeof(T))) return g.GetComponent<T>();
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			if (assets.TryGetValue(path, out Object asset) && Match<T>(asset) != null) return Match<T>(asset);
			string key = typeof(T).Name + ":" + path;
			if (!placeholders.TryGetValue(key, out Object blank))
			{
				blank = Placeholder(typeof(T), path.Substring(path.LastIndexOf('/') + 1));
				placeholders[key] = blank;
			}
			return Match<T>(blank);
		}

		internal static Object Placeholder(Type type, string name)
		{
			if (typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type))
			{
				GameObject g = new GameObject(name) { isAsset = true, isPlaceholder = true };
				return g;
			}
			if (type == typeof(Texture) || type == typeof(Object)) type = typeof(Texture2D);
			Object o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = path.TrimEnd('/') + "/";
			return assets.Where(a => a.Key.StartsWith(folder, StringComparison.Ordinal) && Match<T>(a.Value) != null)
				.OrderBy(a => a.Key, StringComparer.Ordinal).Select(a => Match<T>(a.Value)).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The current scene goes and the host builds the named one, at the end of this frame as in Unity.
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}

namespace UnityEngine.UI
{
	// MenuController imports this namespace; it uses nothing from it.
	internal static class Namespace { }
}
