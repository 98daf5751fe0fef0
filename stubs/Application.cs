// Stand-in for Unity's application services: levels, WWW, PlayerPrefs, Resources, Debug, Screen and the small static settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum Space { World, Self }

	public enum HideFlags { None = 0, HideAndDontSave = 13 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			Engine.level = name;
			Engine.levelOperation = null;
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
			return Engine.levelOperation = new AsyncOperation();
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class WWW
	{
		Task request;
		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }

		public WWW(string url) { request = Get(url); }

		async Task Get(string url)
		{
			var handler = new HttpClientHandler();
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
			try
			{
				using (var client = new HttpClient(handler))
				{
					HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
					text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.Message; }
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, path + ".*").Any()) return null;
			var asset = new GameObject(path);
			Engine.Prefab(asset);
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool lockCursor;
	}

	public static class SystemInfo { public static bool supportsImageEffects = true; }
	public static class RenderSettings { public static bool fog; }
	public static class Handheld { public static void Vibrate() { } }
}
