// Stand-in for the Unity player: its scene list, player loop, physics contacts, input and render
// passes. This is not Unity API: the host (example, tests) drives the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float rate;

			internal Invocation(MonoBehaviour owner, string method, double due, float rate)
			{
				this.owner = owner;
				this.method = method;
				this.due = due;
				this.rate = rate;
			}
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double due;
			internal int dueFrame;

			internal Routine(MonoBehaviour owner, IEnumerator body)
			{
				this.owner = owner;
				this.body = body;
			}
		}

		class SceneEntry
		{
			internal Scene scene;
			internal Action build;
		}

		const double Epsilon = 1e-6;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		static List<SceneEntry> scenes = new List<SceneEntry>();
		static SceneEntry pendingLoad;
		static bool building;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static double now;
		internal static float deltaTime;
		static int frame;
		internal static Scene activeScene;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> releasedThisFrame = new HashSet<KeyCode>();
		static HashSet<KeyCode> released = new HashSet<KeyCode>();
		internal static (float x, float y)? click;
		static (float x, float y)? pendingClick;

		/// <summary>URLs given to the system browser stand-in, in order.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();
		/// <summary>What GUI.DrawTexture drew in the last frame.</summary>
		public static readonly List<(Rect rect, Texture texture)> Drawn = new List<(Rect rect, Texture texture)>();

		/// <summary>
		/// A scene, as its scene file would hold it: build makes its objects.
		/// </summary>
		public static void AddScene(int buildIndex, string name, Action build)
		{
			scenes.Add(new SceneEntry { scene = new Scene { buildIndex = buildIndex, name = name }, build = build });
		}

		/// <summary>
		/// One frame: Awake/OnEnable for new host objects, Start, Update, invokes, coroutines,
		/// LateUpdate, the cameras' OnPreCull/OnPostRender, OnGUI, then a requested scene load.
		/// </summary>
		public static void Step(float dt = 0.02f)
		{
			now += dt;
			deltaTime = dt;
			frame++;
			releasedThisFrame = released;
			released = new HashSet<KeyCode>();
			click = pendingClick;
			pendingClick = null;
			Wake(null);

			foreach (MonoBehaviour b in Running())
			{
				if (!b.started && b.running)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			Send("Update");
			RunInvokes();
			foreach (Routine r in routines.ToArray())
			{
				if (routines.Contains(r) && now + Epsilon >= r.due && frame >= r.dueFrame)
				{
					Advance(r);
				}
			}
			Send("LateUpdate");
			Render();
			if (pendingLoad != null)
			{
				Load(pendingLoad);
			}
		}

		/// <summary>Frames of 0.02 s until that time has passed.</summary>
		public static void Run(float seconds)
		{
			double end = now + seconds - Epsilon;
			while (now < end)
			{
				Step();
			}
		}

		public static void Press(KeyCode key)
		{
			held.Add(key);
		}

		/// <summary>GetKeyUp is true in the next frame.</summary>
		public static void Release(KeyCode key)
		{
			held.Remove(key);
			released.Add(key);
		}

		/// <summary>A mouse click for the next frame's GUI, in GUI coordinates.</summary>
		public static void Click(float x, float y)
		{
			pendingClick = (x, y);
		}

		/// <summary>A trigger contact: both objects' scripts get the message with the other collider.</summary>
		public static void Enter(Collider a, Collider b)
		{
			Contact("OnTriggerEnter", a, b);
		}

		public static void Stay(Collider a, Collider b)
		{
			Contact("OnTriggerStay", a, b);
		}

		public static void Exit(Collider a, Collider b)
		{
			Contact("OnTriggerExit", a, b);
		}

		/// <summary>Makes the object and its children an asset: outside the scene, until copied in.</summary>
		public static void Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				objects.Remove(g);
			}
		}

		/// <summary>An empty world: no objects or scenes, time 0, keys up, prefs cleared.</summary>
		public static void Reset()
		{
			Unload();
			invokes.Clear();
			routines.Clear();
			scenes.Clear();
			pendingLoad = null;
			now = 0;
			frame = 0;
			activeScene = new Scene();
			held.Clear();
			released.Clear();
			releasedThisFrame.Clear();
			click = pendingClick = null;
			OpenedURLs.Clear();
			Drawn.Clear();
			PlayerPrefs.DeleteAll();
			Screen.SetResolution(1280, 720, false, 60);
			AudioListener.volume = 1f;
			GL.revertBackfacing = false;
		}

		internal static void RequestLoad(Predicate<Scene> match, string what)
		{
			SceneEntry entry = scenes.Find(s => match(s.scene));
			if (entry == null)
			{
				Debug.Log("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pendingLoad = entry;
		}

		static void Load(SceneEntry entry)
		{
			pendingLoad = null;
			Unload();
			activeScene = entry.scene;
			building = true;
			try
			{
				entry.build();
			}
			finally
			{
				building = false;
			}
			Wake(null);
		}

		/// <summary>
		/// Destroys every scene object; the enabled scripts get OnDisable first.
		/// </summary>
		static void Unload()
		{
			GameObject[] old = objects.ToArray();
			foreach (GameObject g in old)
			{
				g.live = false;
				Refresh(g);
			}
			foreach (GameObject g in old)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
		}

		/// <summary>
		/// Brings the new objects (all of them, or one copy's tree) into play: Awake and OnEnable, as a
		/// scene's objects get them when it loads.
		/// </summary>
		internal static void Wake(GameObject root)
		{
			if (building)
			{
				return;
			}
			List<GameObject> fresh = root == null ? objects.FindAll(g => !g.live) : Tree(root);
			foreach (GameObject g in fresh)
			{
				g.live = true;
			}
			foreach (GameObject g in fresh)
			{
				Refresh(g);
			}
		}

		internal static void Refresh(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				foreach (Component c in g.components.ToArray())
				{
					if (c is Behaviour b)
					{
						Refresh(b);
					}
				}
			}
		}

		/// <summary>
		/// Sends Awake when the object is first active, and OnEnable or OnDisable when the behaviour's
		/// enabled-and-active state changes. Deactivating the object stops its coroutines.
		/// </summary>
		internal static void Refresh(Behaviour b)
		{
			GameObject go = b.gameObject;
			bool active = go.live && go.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			bool run = active && b.awoken && b.enabled;
			if (run != b.running)
			{
				b.running = run;
				Call(b, run ? "OnEnable" : "OnDisable");
			}
			if (!active)
			{
				routines.RemoveAll(r => r.owner == b);
			}
		}

		internal static List<GameObject> Tree(GameObject go)
		{
			var tree = new List<GameObject> { go };
			for (int i = 0; i < tree.Count; i++)
			{
				foreach (Transform child in tree[i].transform.children)
				{
					tree.Add(child.gameObject);
				}
			}
			return tree;
		}

		internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			map[original] = copy;
			map[original.transform] = copy.transform;
			for (int i = 1; i < original.components.Count; i++)
			{
				var c = (Component)Activator.CreateInstance(original.components[i].GetType(), true);
				c.owner = copy;
				copy.components.Add(c);
				map[original.components[i]] = c;
			}
			foreach (Transform child in original.transform.children)
			{
				Transform childCopy = Clone(child.gameObject, map).transform;
				childCopy.parentValue = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			for (int i = 0; i < original.components.Count; i++)
			{
				CopyFields(original.components[i], copy.components[i], map);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)))
					{
						continue;
					}
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
					{
						value = mapped;
					}
					else if (value is Object[] array)
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							if (copy[i] != null && map.TryGetValue(copy[i], out Object m))
							{
								copy[i] = m;
							}
						}
						value = copy;
					}
					f.SetValue(to, value);
				}
			}
		}

		static List<MonoBehaviour> Running()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				if (g.live && g.activeInHierarchy)
				{
					foreach (Component c in g.components)
					{
						if (c is MonoBehaviour b && b.running)
						{
							list.Add(b);
						}
					}
				}
			}
			return list;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Running())
			{
				if (b.running && b.started)
				{
					Call(b, message);
				}
			}
		}

		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation i in invokes)
				{
					if (i.due <= now + Epsilon && (next == null || i.due < next.due))
					{
						next = i;
					}
				}
				if (next == null)
				{
					return;
				}
				if (next.rate > 0f)
				{
					next.due += next.rate;
				}
				else
				{
					invokes.Remove(next);
				}
				if (next.owner)
				{
					Call(next.owner, next.method);
				}
			}
		}

		internal static void Advance(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Log(e);
				more = false;
			}
			routines.Remove(r);
			if (!more)
			{
				return;
			}
			if (r.body.Current is WaitForSeconds wait)
			{
				r.due = now + wait.seconds;
				r.dueFrame = 0;
			}
			else
			{
				r.due = 0;
				r.dueFrame = frame + 1;
			}
			routines.Add(r);
		}

		static void Render()
		{
			Drawn.Clear();
			List<MonoBehaviour> running = Running();
			foreach (GameObject g in objects.ToArray())
			{
				Camera camera = g.GetComponent<Camera>();
				if (camera == null || !camera.running)
				{
					continue;
				}
				List<MonoBehaviour> own = running.FindAll(b => b.gameObject == g);
				own.ForEach(b => Call(b, "OnPreCull"));
				camera.rendered.Clear();
				foreach (GameObject o in objects)
				{
					Renderer r = o.GetComponent<Renderer>();
					if (r != null && r.enabled && o.live && o.activeInHierarchy)
					{
						camera.rendered.Add(r);
					}
				}
				own.ForEach(b => Call(b, "OnPostRender"));
			}
			foreach (MonoBehaviour b in running)
			{
				if (b.running)
				{
					Call(b, "OnGUI");
				}
			}
		}

		static void Contact(string message, Collider a, Collider b)
		{
			Notify(message, a, b);
			Notify(message, b, a);
		}

		/// <summary>
		/// Like Unity's physics: the collider's object and its Rigidbody's object get the message, even
		/// their disabled scripts.
		/// </summary>
		static void Notify(string message, Collider self, Collider other)
		{
			var targets = new List<GameObject> { self.gameObject };
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
			{
				targets.Add(body.gameObject);
			}
			foreach (GameObject g in targets)
			{
				if (!g.live || !g.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour m)
					{
						Call(m, message, other);
					}
				}
			}
		}

		/// <summary>
		/// Finds the message by name, public or private, as Unity does, and calls it with the argument
		/// when it takes one.
		/// </summary>
		internal static void Call(Behaviour b, string name, object argument = null)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1)
						{
							method = m;
							break;
						}
					}
				}
				methods[(type, name)] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException);
			}
		}

		/// <summary>
		/// Like Unity, a script's exception is logged and the frame goes on.
		/// </summary>
		static void Log(Exception e)
		{
			Console.Error.WriteLine(e);
		}
	}
}
