// Stand-in for the Unity player loop, and the one handle the host program and the tests hold:
// set the scene loader, load a scene, run a frame, queue a click, press or hold a key, set touches
// and acceleration, set the frame time. Unity's calls go by name, through reflection, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string pendingLoad, pendingAsyncName;
		internal static AsyncOperation pendingAsync;
		internal static Vector2? click;

		static readonly Dictionary<KeyCode, int> holds = new Dictionary<KeyCode, int>();
		static readonly List<(Touch touch, int frames)> fingers = new List<(Touch, int)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;

		/// <summary>Builds the named scene: the host's scene table.</summary>
		public static Action<string> SceneLoader;
		public static float FrameTime = 0.02f;
		public static string PrefsPath = "PlayerPrefs.txt";
		public static TextWriter Output = Console.Out;
		/// <summary>Every line printed: loads, sounds, quit, log lines and script errors.</summary>
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		/// <summary>The sizes of the scrollbars drawn in the last frame.</summary>
		public static readonly List<float> Bars = new List<float>();
		public static bool Quitting;
		/// <summary>True when the last frame ended by loading a scene.</summary>
		public static bool SceneChanged { get; private set; }
		public static bool LoadPending { get { return pendingLoad != null || pendingAsync != null; } }

		public static void Print(string line)
		{
			Lines.Add(line);
			Output.WriteLine(line);
		}

		/// <summary>Unloads everything and clears time, input, PlayerPrefs and Resources.</summary>
		public static void Reset(int seed = 1)
		{
			Unload();
			pendingLoad = pendingAsyncName = null;
			pendingAsync = null;
			click = null;
			holds.Clear();
			Input.pressed.Clear();
			fingers.Clear();
			Input.acceleration = Vector3.zero;
			Time.time = Time.levelLoaded = 0;
			FrameTime = 0.02f;
			Quitting = false;
			Lines.Clear();
			Errors.Clear();
			PlayerPrefs.values.Clear();
			Resources.assets.Clear();
			RenderSettings.fog = false;
			RenderSettings.skybox = null;
			Application.loadedLevelName = "";
			Random.generator = new System.Random(seed);
		}

		public static void LoadPrefs() { PlayerPrefs.Load(PrefsPath); }

		/// <summary>Unloads the scene (OnDisable, OnDestroy) and builds the named one at once.</summary>
		public static void LoadScene(string name)
		{
			Unload();
			Application.loadedLevelName = name;
			Time.levelLoaded = Time.time;
			Print("load " + name);
			SceneLoader?.Invoke(name);
		}

		/// <summary>Puts a script on an object; its null public GameObject and Component fields get placeholders named after the field.</summary>
		public static T AddScript<T>(GameObject go) where T : MonoBehaviour { return (T)AddScript(go, typeof(T)); }

		public static MonoBehaviour AddScript(GameObject go, Type type)
		{
			var script = (MonoBehaviour)go.Add(type);
			foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(script) != null) continue;
				if (field.FieldType == typeof(GameObject))
				{
					var window = new GameObject(field.Name);
					window.active = false;
					field.SetValue(script, window);
				}
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
					field.SetValue(script, new GameObject(field.Name).GetComponent(field.FieldType));
			}
			return script;
		}

		/// <summary>Adds a prefab under a Resources folder, out of the scene.</summary>
		public static void AddResource(string folder, GameObject prefab)
		{
			objects.Remove(prefab);
			Resources.assets[folder + "/" + prefab.name] = prefab;
		}

		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void Hold(KeyCode key, int frames) { holds[key] = frames; Input.pressed.Add(key); }
		public static void Press(KeyCode key) { Hold(key, 1); }
		public static void Touch(float x, float y, int frames) { fingers.Add((new Touch { fingerId = fingers.Count, position = new Vector2(x, y) }, frames)); }
		public static void SetAcceleration(Vector3 value) { Input.acceleration = value; }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		/// <summary>Runs the public method of that name on the scene's scripts, as a uGUI button's On Click does; returns how many ran it.</summary>
		public static int Call(string method)
		{
			int called = 0;
			foreach (var script in Live().SelectMany(Scripts).ToList())
			{
				var m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				if (m != null && IsLive(script)) { Invoke(script, m, null); called++; }
			}
			return called;
		}

		/// <summary>Runs a frame and the next, whose Update sees what OnGUI did, then more while a scene load is
		/// pending or a scene just opened, so it has had its first frame.</summary>
		public static void Settle()
		{
			Frame();
			for (int i = 0; i < 100 && !Quitting && (i == 0 || SceneChanged || LoadPending); i++) Frame();
		}

		public static void Frame()
		{
			SceneChanged = false;
			frameCount++;
			Bars.Clear();
			Input.held.Clear();
			foreach (var key in holds.Keys) Input.held.Add(key);
			if (click != null) Input.held.Add(KeyCode.Mouse0);
			Input.current = fingers.Select(f => f.touch).ToArray();

			var scripts = Live().SelectMany(Scripts).ToList();
			foreach (var s in scripts) if (!s.enableCalled && IsLive(s)) { s.awake = s.enableCalled = true; Call(s, "OnEnable"); }
			foreach (var s in scripts) if (!s.started && IsLive(s)) { s.started = true; Call(s, "Start"); }
			foreach (var s in scripts) if (s.started && IsLive(s)) Call(s, "FixedUpdate");
			Collide();
			foreach (var s in scripts) if (s.started && IsLive(s)) Call(s, "Update");
			StepCoroutines();
			foreach (var s in scripts) if (s.started && IsLive(s)) Call(s, "OnGUI");

			click = null;
			Input.pressed.Clear();
			foreach (var key in holds.Keys.ToList()) if (--holds[key] <= 0) holds.Remove(key);
			for (int i = fingers.Count - 1; i >= 0; i--)
				if (fingers[i].frames <= 1) fingers.RemoveAt(i); else fingers[i] = (fingers[i].touch, fingers[i].frames - 1);
			foreach (var o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			EndLoads();
			Time.time += FrameTime;
		}

		static void EndLoads()
		{
			string next = pendingLoad;
			pendingLoad = null;
			if (next == null && pendingAsync != null)
			{
				if (pendingAsync.progress < 0.5f) { pendingAsync.progress = 0.5f; return; }
				pendingAsync.progress = 1;
				pendingAsync.isDone = true;
				pendingAsync = null;
				next = pendingAsyncName;
			}
			if (next == null) return;
			LoadScene(next);
			SceneChanged = true;
		}

		/// <summary>The active objects, read lazily: callers that run scripts while iterating take a copy first.</summary>
		internal static IEnumerable<GameObject> Live() { return objects.Where(o => o.active && !o.destroyed); }
		internal static IEnumerable<MonoBehaviour> Scripts(GameObject go) { return go.components.OfType<MonoBehaviour>().ToList(); }
		internal static bool IsLive(MonoBehaviour s) { return !s.destroyed && s.enabled && !s.gameObject.destroyed && s.gameObject.active; }

		internal static List<Collider> Colliders()
		{
			return Live().SelectMany(go => go.components.OfType<Collider>()).Where(c => !c.destroyed).ToList();
		}

		internal static void Enable(MonoBehaviour s)
		{
			if (s.awake && !s.enableCalled && IsLive(s)) { s.enableCalled = true; Call(s, "OnEnable"); }
		}

		internal static void Disable(MonoBehaviour s)
		{
			if (s.enableCalled) { s.enableCalled = false; Call(s, "OnDisable"); }
		}

		static void Unload()
		{
			foreach (var go in objects.ToList()) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			touching.Clear();
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToList()) DestroyNow(c);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			if (o is MonoBehaviour s)
			{
				Disable(s);
				if (s.awake) Call(s, "OnDestroy");
			}
			o.destroyed = true;
			if (o is Component component && !(o is Transform)) component.gameObject.components.Remove(component);
		}

		/// <summary>Copies an object: name + "(Clone)", tag, scale, components by their field values, children.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components)
				if (!(c is Transform) && !c.destroyed) c.CopyTo(copy);
			foreach (var child in original.transform.children)
			{
				var part = Clone(child.gameObject, child.position, child.rotation).transform;
				part.parent = copy.transform;
				part.localPosition = child.localPosition;
				part.localRotation = child.localRotation;
			}
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines.Add((owner, routine, frameCount));
		}

		static void StepCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.frame == frameCount) continue;
				if (c.owner.destroyed || c.owner.gameObject.destroyed) { coroutines.Remove(c); continue; }
				if (!IsLive(c.owner) || c.routine.Current is AsyncOperation op && !op.isDone) continue;
				bool more;
				try { more = c.routine.MoveNext(); }
				catch (Exception e) { Fail(c.owner, "coroutine", e); more = false; }
				if (!more) coroutines.Remove(c);
			}
		}

		/// <summary>Pairs of overlapping boxes get OnTrigger (either is a trigger) or OnCollision Enter, Stay and Exit.</summary>
		static void Collide()
		{
			var boxes = Colliders().Select(c => (collider: c, min: c.Min, max: c.Max)).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var (a, amin, amax) = boxes[i];
					var (b, bmin, bmax) = boxes[j];
					if (a.gameObject == b.gameObject) continue;
					if (amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z)
						now.Add((a, b));
				}
			foreach (var pair in now) Contact(pair.Item1, pair.Item2, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in touching)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Contact(pair.Item1, pair.Item2, "Exit");
			touching = now;
		}

		static void Contact(Collider a, Collider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				foreach (var s in Scripts(self.gameObject))
				{
					if (!IsLive(s)) continue;
					if (trigger) Call(s, "OnTrigger" + phase, other);
					else Call(s, "OnCollision" + phase, new Collision { contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other } } });
				}
		}

		/// <summary>Calls a script's method by name if it has one; an exception is printed and the frame goes on.</summary>
		internal static object Call(MonoBehaviour script, string name, object argument = null)
		{
			var type = script.GetType();
			if (!methods.TryGetValue((type, name), out var m))
			{
				for (var t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null) return null;
			return Invoke(script, m, m.GetParameters().Length == 1 ? new[] { argument } : null);
		}

		static object Invoke(MonoBehaviour script, MethodInfo m, object[] arguments)
		{
			try { return m.Invoke(script, arguments); }
			catch (TargetInvocationException e) { Fail(script, m.Name, e.InnerException); return null; }
		}

		static void Fail(MonoBehaviour script, string method, Exception e)
		{
			var line = "error in " + script.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message;
			Errors.Add(line);
			Print(line);
		}

		/// <summary>The engine's part of the host's show command: the scene, its texts, shown overlays, open windows and PlayerPrefs.</summary>
		public static List<string> Show()
		{
			var lines = new List<string> { "scene " + Application.loadedLevelName };
			var live = Live().ToList();
			foreach (var go in live)
				foreach (var c in go.components)
				{
					if (c is GUIText t) lines.Add("text " + go.name + ": " + t.text);
					if (c is UI.Text u) lines.Add("text " + go.name + ": " + u.text);
					if (c is GUITexture g && g.enabled) lines.Add("shown " + go.name);
				}
			foreach (var s in live.SelectMany(Scripts))
				foreach (var f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.FieldType == typeof(GameObject) && f.GetValue(s) is GameObject w && w && w.active && !lines.Contains("window " + w.name))
						lines.Add("window " + w.name);
			lines.Add("prefs " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + PlayerPrefs.Format(p.Value))));
			return lines;
		}
	}
}
