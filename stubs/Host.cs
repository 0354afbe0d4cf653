// The stand-in host: the stand-in's own class, not the engine's. It does what the engine and the
// player do: keeps the scene and the levels, runs frames (life cycle, coroutines, invokes, level
// loads), takes keys, axes, text and the mouse, and keeps what was logged, drawn and played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Host
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public double wake; public int frame; }
		internal class Invoker { public MonoBehaviour owner; public string name; public double next; public float rate; }

		const double Slack = 1e-4;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invoker> invokes = new List<Invoker>();
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), pressed = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string typed = "";
		internal static double time;
		static int pending = -1;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static int Frames;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<(Rect rect, Texture texture, Matrix4x4 matrix)> Drawn = new List<(Rect, Texture, Matrix4x4)>();
		public static readonly List<(AudioSource source, AudioClip clip)> Played = new List<(AudioSource, AudioClip)>();
		public static readonly List<string> Urls = new List<string>(), PageCalls = new List<string>();
		// Stream progress (0 to 1) of a level by build index; a level not named here is streamed.
		public static readonly Dictionary<int, float> Stream = new Dictionary<int, float>();
		// Sideways slip of a wheel's ground hit.
		public static readonly Dictionary<WheelCollider, float> Slips = new Dictionary<WheelCollider, float>();

		public static string PrefsFile { get => PlayerPrefs.file; set => PlayerPrefs.file = value; }

		public static void Reset()
		{
			scene.Clear(); doomed.Clear(); levels.Clear(); routines.Clear(); invokes.Clear();
			held.Clear(); down.Clear(); pressed.Clear(); axes.Clear();
			Log.Clear(); Drawn.Clear(); Played.Clear(); Urls.Clear(); PageCalls.Clear(); Stream.Clear(); Slips.Clear();
			typed = "";
			time = 0;
			pending = -1;
			Frames = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			Application.streamedBytes = 0;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			QualitySettings.SetQualityLevel(0, true);
			Screen.showCursor = true;
			GUI.matrix = Matrix4x4.identity;
			Event.current = new Event();
		}

		// Registers a level in build order with the code that builds it (it stands in for the scene file).
		public static void Level(string name, Action build) => levels.Add((name, build));

		// Loads a registered level now, as at the end of a frame.
		public static void Load(string name)
		{
			Application.LoadLevel(name);
			LoadPending();
		}

		// Takes the object and its children out of the scene as an asset (a prefab).
		public static GameObject Asset(GameObject g)
		{
			scene.Remove(g);
			foreach (var child in g.transform.children)
				Asset(child.gameObject);
			return g;
		}

		public static void Hold(string key) { held.Add(key); down.Add(key); }
		public static void Release(string key) => held.Remove(key);
		// Down for the next frame only.
		public static void Press(string key) { Hold(key); pressed.Add(key); }
		public static void Axis(string name, float value) => axes[name] = value;
		public static void Type(string text) => typed += text;
		public static void Mouse(float x, float y) => Event.current.mousePosition = new Vector2(x, y);

		public static void Run(float seconds, float step = 0.02f)
		{
			for (var n = Math.Round(seconds / step); n > 0; n--)
				Frame(step);
		}

		public static void Frame(float step = 0.02f)
		{
			Frames++;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			var all = scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (var b in all.Where(b => b.stage == 0))
			{
				b.stage = 1;
				Call(b, "Awake");
				Call(b, "Main");
			}
			foreach (var b in all.Where(b => b.stage == 1))
			{
				b.stage = 2;
				Call(b, "Start");
			}
			Each(all, "FixedUpdate");
			Each(all, "Update");
			foreach (var r in routines.ToArray())
				if (Gone(r.owner))
					routines.Remove(r);
				else if (Frames > r.frame && time >= r.wake - Slack && !Step(r))
					routines.Remove(r);
			foreach (var i in invokes.ToArray())
				if (Gone(i.owner))
					invokes.Remove(i);
				else
					while (invokes.Contains(i) && time >= i.next - Slack)
					{
						i.next += i.rate;
						Call(i.owner, i.name);
					}
			Each(all, "LateUpdate");
			Each(all, "OnGUI");
			down.Clear();
			held.ExceptWith(pressed);
			pressed.Clear();
			foreach (var o in doomed.ToArray())
				Remove(o);
			doomed.Clear();
			LoadPending();
		}

		// A script whose object was destroyed or left the scene runs no more coroutines or invokes.
		static bool Gone(MonoBehaviour b) => !b || !scene.Contains(b.gameObject);

		static void Each(MonoBehaviour[] all, string message)
		{
			foreach (var b in all)
				if (b.enabled && b)
					Call(b, message);
		}

		// Finds the message by name whatever its access, with no argument or one.
		internal static void Call(MonoBehaviour b, string message, object arg = null)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = b.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e)
					StartRoutine(b, e);
			}
			catch (Exception e)
			{
				Debug.Log((e as TargetInvocationException)?.InnerException ?? e);
			}
		}

		// Runs the coroutine at once up to its first yield.
		internal static void StartRoutine(MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			if (Step(r))
				routines.Add(r);
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.it.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return false;
			}
			r.frame = Frames;
			r.wake = time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
			if (!(o is GameObject g))
				return;
			scene.Remove(g);
			foreach (var k in g.components)
				k.destroyed = true;
			g.transform.parentTransform?.children.Remove(g.transform);
			foreach (var child in g.transform.children.ToArray())
				Remove(child.gameObject);
		}

		internal static void Request(int index, string name)
		{
			if (index < 0 || index >= levels.Count)
				Debug.Log("Level '" + name + "' is not in the build");
			else
				pending = index;
		}

		// Every object that DontDestroyOnLoad did not keep goes, then the level's builder runs.
		static void LoadPending()
		{
			if (pending < 0)
				return;
			var level = levels[pending];
			pending = -1;
			foreach (var g in scene.ToArray())
				if (!g.transform.root.gameObject.kept)
					Remove(g);
			Application.loadedLevelName = level.name;
			level.build();
		}

		// Clones the object with its children and components, and points references that led
		// inside the original at the matching clone.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(source.transform, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>().ToArray())
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out var n))
							f.SetValue(c, n);
						else if (v is Object[] a)
						{
							a = (Object[])a.Clone();
							for (var i = 0; i < a.Length; i++)
								if (!(a[i] is null) && map.TryGetValue(a[i], out n))
									a[i] = n;
							f.SetValue(c, a);
						}
					}
			return map[original];
		}

		static GameObject Copy(Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(t.gameObject.name) { tag = t.gameObject.tag };
			map[t.gameObject] = g;
			map[t] = g.transform;
			g.transform.localPosition = t.localPosition;
			g.transform.localRotation = t.localRotation;
			g.transform.localScale = t.localScale;
			g.transform.parentTransform = parent;
			parent?.children.Add(g.transform);
			foreach (var c in t.gameObject.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.Copy();
				k.gameObject = g;
				if (k is MonoBehaviour m)
					m.stage = 0;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (var child in t.children)
				Copy(child, g.transform, map);
			return g;
		}
	}
}
