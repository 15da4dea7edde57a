// Stand-in for the Unity engine's static services: time, screen, input, immediate-mode GUI, scene
// loading, PlayerPrefs, physics rays, Resources, render settings and the log. Engine.cs drives them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Time.deltaTime ignores timeScale in this stub and always returns Engine.FrameTime. In Unity,
	/// deltaTime is scaled by timeScale.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		internal static float levelLoaded;
		public static float timeSinceLevelLoad { get { return time - levelLoaded; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float timeScale = 1;
	}

	/// <summary>The 1179 x 664 layout that the scripts scale from.</summary>
	public static class Screen
	{
		/// <summary>
		/// The size is fixed here. Unity reports the real window or device resolution.
		/// </summary>
		public static int width { get { return 1179; } }
		public static int height { get { return 664; } }
	}

	public enum KeyCode
	{
		None, Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
	}

	/// <summary>Touches use a bottom-left origin, as in Unity.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static Touch[] current = new Touch[0];

		public static Vector3 acceleration { get; internal set; }
		public static Touch[] touches { get { return current; } }
		public static int touchCount { get { return current.Length; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class GUI
	{
		public static Color color;

		/// <summary>True for the first button of the frame whose rect (top-left origin) holds the click.</summary>
		public static bool Button(Rect position, string text)
		{
			if (Engine.click == null || !position.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		/// <summary>
		/// Draws nothing and ignores the pointer, so value comes back unchanged, whereas Unity
		/// returns the value after any drag. The size is added to Engine.Bars instead.
		/// </summary>
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			Engine.Bars.Add(size);
			return value;
		}
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }

		/// <summary>Loads as LoadLevel does, a frame later.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingAsyncName = name;
			return Engine.pendingAsync = new AsyncOperation();
		}

		public static void Quit()
		{
			// Unity's Quit writes no log line; this stub sets the engine's Quitting flag and logs
			// "quit".
			Engine.Quitting = true;
			Debug.Log("quit");
		}
	}

	/// <summary>Kept in memory; Save writes them to Engine.PrefsPath and Engine.LoadPrefs reads them back.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in values)
				lines.Add((pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" + pair.Key + "\t" + Format(pair.Value));
			File.WriteAllLines(Engine.PrefsPath, lines);
		}

		internal static string Format(object value)
		{
			return value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : value.ToString();
		}

		internal static void Load(string path)
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var part = line.Split('\t', 3);
				if (part.Length < 3) continue;
				if (part[0] == "int") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
				else if (part[0] == "float") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
				else values[part[1]] = part[2];
			}
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		/// <summary>Hits the nearest collider box along the ray, passing over boxes that hold its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (var box in Engine.Colliders())
			{
				float near = 0, far = float.PositiveInfinity;
				Vector3 min = box.Min, max = box.Max;
				if (!Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
					|| !Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
					|| !Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far)
					|| near <= 0 || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = box, distance = near, point = ray.GetPoint(near) };
			}
			return hitInfo.collider is not null;
		}

		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(direction) < 1e-9f) return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	/// <summary>Prefabs are those a test adds (Engine.AddResource); any other path gives a blank asset of the asked type.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (assets.TryGetValue(path, out var asset) && systemTypeInstance.IsInstanceOfType(asset)) return asset;
			// Unity returns null for a path with no asset. Here a new blank object of the asked
			// type comes back, named after the path.
			var blank = systemTypeInstance == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(systemTypeInstance);
			blank.name = path;
			return blank;
		}

		public static Object[] LoadAll(string path)
		{
			var found = new List<Object>();
			foreach (var pair in assets)
				if (pair.Key.StartsWith(path + "/", StringComparison.Ordinal)) found.Add(pair.Value);
			return found.ToArray();
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Material skybox;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
