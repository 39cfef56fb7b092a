// Stand-in for the engine's player loop, seen from the host's side: not the engine. The host
// registers scenes in build order, loads one, steps frames, feeds input and reads what the GUI drew,
// which sounds played and what the scripts printed. Nothing in src/ calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Hosting
{
	public static class Host
	{
		internal sealed class Routine { public IEnumerator body; public double resume; public int frame; }
		internal sealed class Invocation { public string method; public double next; public float rate; }

		const double Epsilon = 1e-6;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<Object, double> destroys = new Dictionary<Object, double>();
		static readonly HashSet<(int, int)> contacts = new HashSet<(int, int)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static double now, fixedTime;
		static int frame;
		internal static string pendingLoad;

		/// <summary>Length of one frame in unscaled seconds.</summary>
		public static float frameTime = 1 / 60f;
		/// <summary>Receives each scene load, sound, print, error and quit as a line.</summary>
		public static Action<string> Output;
		public static readonly List<string> Sounds = new List<string>(), Errors = new List<string>();
		public static bool QuitRequested { get; private set; }
		/// <summary>What the GUI drew in the last frame.</summary>
		public static List<GUI.Drawn> Drawn => GUI.pass;

		internal static double Now => now;

		public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

		/// <summary>An object kept out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(string name, GameObject parent = null)
		{
			var go = new GameObject(name, false);
			if (parent != null) go.transform.SetParentLocal(parent.transform);
			return go;
		}

		public static void SetAxis(string name, float value) => Input.axes[name] = value;
		public static void PressKey(KeyCode key) => Input.pressed.Add(key);
		/// <summary>Puts a finger on the screen at a pixel (origin bottom left), or lifts it with null.</summary>
		public static void SetTouch(int finger, Vector2? position)
		{
			if (position.HasValue) Input.touches[finger] = position.Value;
			else Input.touches.Remove(finger);
		}
		/// <summary>Presses the GUI button with this caption (or texture name) in the next pass.</summary>
		public static void Press(string caption) => GUI.press = caption;
		/// <summary>Types characters into the next text field drawn.</summary>
		public static void Type(string text) => GUI.typed = text;

		/// <summary>Clears the scene, time, input and records, for a fresh run.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear(); destroys.Clear(); contacts.Clear();
			now = fixedTime = 0; frame = 0; pendingLoad = null;
			Time.time = Time.deltaTime = Time.smoothDeltaTime = 0;
			Time.timeScale = 1;
			Input.axes.Clear(); Input.pressed.Clear(); Input.down.Clear(); Input.touches.Clear();
			GUI.pass.Clear(); GUI.press = GUI.typed = null;
			AudioListener.volume = 1;
			Sounds.Clear(); Errors.Clear();
			QuitRequested = false;
		}

		/// <summary>Loads a registered scene now, as the engine does at start.</summary>
		public static void LoadScene(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) { Error("Level '" + name + "' is not in the build list"); return; }
			foreach (GameObject go in objects.Where(g => g.transform.parent is null && !g.keep).ToArray()) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			Output?.Invoke("load " + name);
			foreach (GameObject go in objects.ToArray()) Awaken(go);
		}

		/// <summary>Runs frames for the given seconds of unscaled host time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !QuitRequested; i--) Step();
		}

		/// <summary>One frame: Start, fixed steps, triggers, Update, invokes and coroutines,
		/// LateUpdate, OnGUI, due destroys, then a pending LoadLevel.</summary>
		public static void Step()
		{
			frame++;
			Input.BeginFrame();
			double dt = frameTime * Time.timeScale;
			now += dt;
			Time.time = (float)now;
			Time.deltaTime = Time.smoothDeltaTime = (float)dt;

			foreach (MonoBehaviour b in Running(false))
				if (!b.started)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator body) Resume(b, new Routine { body = body });
				}
			while (fixedTime + Time.fixedDeltaTime <= now + Epsilon)
			{
				fixedTime += Time.fixedDeltaTime;
				foreach (Rigidbody body in Live().SelectMany(g => g.components).OfType<Rigidbody>().ToArray())
					body.transform.position += body.velocity * Time.fixedDeltaTime;
				Send("FixedUpdate");
			}
			Triggers();
			Send("Update");
			foreach (MonoBehaviour b in Running(true))
			{
				foreach (Invocation i in b.invokes.ToArray())
					if (b.Alive && b.invokes.Contains(i) && i.next <= now + Epsilon)
					{
						i.next += i.rate;
						Call(b, i.method);
					}
				foreach (Routine r in b.routines.ToArray())
					if (b.Alive && r.frame < frame && r.resume <= now + Epsilon) Resume(b, r);
			}
			Send("LateUpdate");
			GUI.BeginPass();
			Send("OnGUI");
			GUI.EndPass();

			foreach (var kv in destroys.Where(kv => kv.Value <= now + Epsilon).ToArray())
			{
				destroys.Remove(kv.Key);
				if (kv.Key is GameObject go) DestroyNow(go);
				else if (kv.Key is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
			}
		}

		static void Resume(MonoBehaviour b, Routine r)
		{
			b.routines.Remove(r);
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e) { Error(b.GetType().Name + " coroutine: " + e.Message); return; }
			r.frame = frame;
			r.resume = r.body.Current is WaitForSeconds w ? now + w.seconds : now;
			b.routines.Add(r);
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Running(true)) if (b.Alive && b.enabled) Call(b, message);
		}

		/// <summary>Awake and enabled behaviours of active objects, optionally only started ones.</summary>
		static List<MonoBehaviour> Running(bool startedOnly) => Live().SelectMany(g => g.components).OfType<MonoBehaviour>()
			.Where(b => b.awoken && b.enabled && (!startedOnly || b.started)).ToList();

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.Alive && g.activeInHierarchy).ToArray();
		internal static IEnumerable<Collider> Colliders() => Live().SelectMany(g => g.components).OfType<Collider>().ToArray();

		static void Triggers()
		{
			Collider[] all = Colliders().ToArray();
			var touching = new HashSet<(int, int)>();
			var begun = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.transform.root == b.transform.root || !a.Overlaps(b)) continue;
					var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					touching.Add(key);
					if (!contacts.Contains(key)) begun.Add((a, b));
				}
			contacts.Clear();
			contacts.UnionWith(touching);
			foreach (var (a, b) in begun)
			{
				if (!a || !b) continue;
				foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(m, "OnTriggerEnter", b);
				foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(m, "OnTriggerEnter", a);
			}
		}

		/// <summary>Calls a message method by name, private ones too; an exception is reported and
		/// the frame goes on, as in the engine.</summary>
		static object Call(MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[(type, name)] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				Error(type.Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void Register(GameObject go) => objects.Add(go);

		/// <summary>Runs Awake on the not yet awake behaviours of an active object and its children,
		/// and plays its sound sources that play on awake; while a scene is being built, it waits
		/// until the build is done.</summary>
		internal static void Awaken(GameObject go)
		{
			if (building || !go.inScene || !go.activeInHierarchy) return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().Where(b => !b.awoken).ToArray())
			{
				b.awoken = true;
				if (b is MonoBehaviour m) Call(m, "Awake");
				else if (b is AudioSource a && a.playOnAwake) a.Play();
			}
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj is null) return;
			double due = now + t;
			if (!destroys.TryGetValue(obj, out double old) || due < old) destroys[obj] = due;
		}

		static void DestroyNow(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) { b.routines.Clear(); b.invokes.Clear(); }
			go.transform.SetParentLocal(null);
			objects.Remove(go);
			destroys.Remove(go);
		}

		internal static void Sound(AudioClip clip, Vector3 position)
		{
			Sounds.Add(clip.name);
			Output?.Invoke("sound " + clip.name);
		}

		internal static void Print(object message) => Output?.Invoke("print " + message);

		internal static void Quit()
		{
			QuitRequested = true;
			Output?.Invoke("quit");
		}

		static void Error(string message)
		{
			Errors.Add(message);
			Output?.Invoke("error " + message);
		}
	}
}
