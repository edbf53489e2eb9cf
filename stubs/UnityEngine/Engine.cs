// A stand-in for the Unity engine: its host side, which the example and the tests drive. It runs
// the frames, sends the messages found by name on the scripts, and loads the scenes that the
// host registers in build order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine
	{
		public const float FrameTime = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static string pendingLevel;
		static List<GameObject> entering;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		class Timer
		{
			public double due;
			public Object owner;
			public Action action;
		}

		/// <summary>True once Application.Quit is called.</summary>
		public static bool quit { get; internal set; }

		/// <summary>Adds a scene in build order; build makes its objects.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Takes an object out of the scene being built: it is a prefab.</summary>
		public static GameObject Prefab(GameObject prefab)
		{
			foreach (var t in Tree(prefab))
			{
				objects.Remove(t);
				entering.Remove(t);
			}
			return prefab;
		}

		/// <summary>Destroys every object and forgets the scenes, timers, time and input.</summary>
		public static void Reset()
		{
			objects.ForEach(Kill);
			objects.Clear();
			doomed.Clear();
			timers.Clear();
			scenes.Clear();
			Physics2D.Forget();
			Time.clock = Time.sinceLoad = 0;
			Time.timeScale = 1f;
			Input.down = Input.up = false;
			Input.key = null;
			pendingLevel = null;
			quit = false;
		}

		/// <summary>Loads scene 0, as Unity does at launch.</summary>
		public static void Launch()
		{
			Load(0);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++)
				Frame();
		}

		public static void Press(Vector3 position)
		{
			Input.mousePosition = position;
			Input.down = true;
		}

		public static void Release(Vector3 position)
		{
			Input.mousePosition = position;
			Input.up = true;
		}

		public static void PressKey(KeyCode key)
		{
			Input.key = key;
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.clock += Time.deltaTime;
			Time.sinceLoad += Time.deltaTime;
			foreach (var b in Behaviours())
				if (!b.started && b.enabled)
				{
					b.started = true;
					Call(b, "Start");
				}
			if (Time.deltaTime > 0f)
			{
				foreach (var b in Behaviours())
					if (b.enabled && b.started)
						Call(b, "FixedUpdate");
				Physics2D.Step(false);
			}
			if (Input.down)
				foreach (var hit in Camera.allCameras.Select(c => Physics2D.Raycast(c.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider).Where(c => c != null).Select(c => c.gameObject).Distinct().ToList())
					Send(hit, "OnMouseDown");
			foreach (var b in Behaviours())
				if (b.enabled && b.started)
					Call(b, "Update");
			foreach (var timer in timers.Where(t => t.due <= Time.clock + 1e-4).OrderBy(t => t.due).ToList())
			{
				timers.Remove(timer);
				if (!timer.owner.destroyed)
					timer.action();
			}
			foreach (var component in Live().SelectMany(o => o.components).ToList())
				if (!component.destroyed)
					component.Advance();
			EndOfFrame();
			Input.down = Input.up = false;
			Input.key = null;
		}

		static void EndOfFrame()
		{
			if (doomed.Count > 0)
			{
				var roots = doomed.Where(o => !o.destroyed).Distinct().ToList();
				doomed.Clear();
				var dying = roots.SelectMany(Tree).Distinct().ToList();
				dying.ForEach(o => o.dying = true);
				Physics2D.Step(true);
				roots.ForEach(o => Say("removed " + o.name));
				dying.ForEach(Kill);
				objects.RemoveAll(o => o.destroyed);
			}
			if (pendingLevel != null)
			{
				var index = scenes.FindIndex(s => s.Key == pendingLevel);
				if (index < 0)
					Console.Error.WriteLine("Level '" + pendingLevel + "' couldn't be loaded because it has not been added to the build settings.");
				pendingLevel = null;
				if (index >= 0)
					Load(index);
			}
		}

		/// <summary>
		/// Destroys the objects not kept, builds the scene, then sends Awake to its objects in the
		/// order they were made, and OnLevelWasLoaded to all.
		/// </summary>
		static void Load(int index)
		{
			foreach (var o in objects.Where(o => !Root(o).kept))
				Kill(o);
			objects.RemoveAll(o => o.destroyed);
			Physics2D.Forget();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Time.sinceLoad = 0;
			Say("scene " + scenes[index].Key);
			entering = new List<GameObject>();
			scenes[index].Value();
			var made = entering;
			entering = null;
			Enter(made);
			foreach (var b in Behaviours())
				Call(b, "OnLevelWasLoaded", index);
		}

		internal static void Register(GameObject made)
		{
			objects.Add(made);
			if (entering != null)
				entering.Add(made);
		}

		/// <summary>A script added to an object already in the scene wakes at once.</summary>
		internal static void Added(Component component)
		{
			if (entering == null && objects.Contains(component.gameObject) && component is MonoBehaviour)
				Call((MonoBehaviour)component, "Awake");
		}

		internal static void Enter(List<GameObject> made)
		{
			foreach (var o in made.Where(o => o.activeInHierarchy))
			{
				foreach (var animation in o.components.OfType<Animation>().Where(a => a.playAutomatically))
					animation.Play();
				Send(o, "Awake");
			}
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (var o in objects.ToList())
				foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
					if (!b.destroyed && o.activeInHierarchy)
						yield return b;
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));
		}

		static GameObject Root(GameObject o)
		{
			return o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
		}

		static void Kill(GameObject o)
		{
			o.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
		}

		internal static void After(float seconds, Object owner, Action action)
		{
			timers.Add(new Timer { due = Time.clock + seconds, owner = owner, action = action });
		}

		/// <summary>Sends a message to every script on the object.</summary>
		internal static void Send(GameObject to, string message, object argument = null)
		{
			foreach (var b in to.components.OfType<MonoBehaviour>().ToList())
				Call(b, message, argument);
		}

		/// <summary>
		/// Calls the method of that name, public or private, if the script has one; an IEnumerator
		/// it returns runs as a coroutine. An exception is written to standard error.
		/// </summary>
		internal static void Call(MonoBehaviour b, string message, object argument = null)
		{
			var key = Tuple.Create(b.GetType(), message);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (var type = b.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == message);
				methods[key] = method;
			}
			if (method == null)
				return;
			try
			{
				var routine = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument }) as IEnumerator;
				if (routine != null)
					Run(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it on scaled time.</summary>
		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			After(wait == null ? 0f : wait.seconds, owner, () => Run(owner, routine));
		}

		internal static void Say(string line)
		{
			Console.WriteLine(line);
		}
	}
}
