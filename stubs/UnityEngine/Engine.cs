// Stand-in for the Unity engine, which is not rebuilt here: the host side that a player drives.
// It holds the scenes in build order, runs frames on simulated time and sends the engine's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal double due;
			internal int frame;
		}

		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<string> log = new List<string>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static (GameObject target, string message) touch;
		internal static System.Random random = new System.Random(1);
		internal static float frameTime = 0.02f;
		internal static double now;
		internal static int frame;
		internal static int pendingLevel = -1;
		internal static bool building, quit;

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A fresh engine: no objects, not even kept ones, and PlayerPrefs empty.
		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			destroyQueue.Clear();
			routines.Clear();
			log.Clear();
			touching.Clear();
			touch = default;
			PlayerPrefs.prefs.Clear();
			random = new System.Random(1);
			Screen.width = 1920;
			Screen.height = 1080;
			frameTime = 0.02f;
			now = 0;
			frame = 0;
			Time.time = 0;
			pendingLevel = -1;
			quit = false;
		}

		// A prefab belongs to no scene: not found and sent nothing until Instantiate copies it.
		internal static void Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		internal static void Print(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.activeInHierarchy) yield return go;
		}

		internal static void Load(int index)
		{
			foreach (GameObject go in objects.ToArray()) if (!go.Root.persistent) Kill(go);
			pendingLevel = -1;
			Application.loadedLevel = index;
			Print("scene " + scenes[index].name);
			int first = objects.Count;
			building = true;
			scenes[index].build();
			building = false;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) if (!go.destroyed && go.activeInHierarchy) Wake(go);
			DestroyQueued();
			foreach (GameObject go in Live()) Send(go, "OnLevelWasLoaded", index);
		}

		// Awake on first activation, and a clip that plays on load starts.
		static void Wake(GameObject go)
		{
			if (go.woke || !objects.Contains(go)) return;
			go.woke = true;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour) Call(c, "Awake", null);
				else if (c is Animation a && a.playAutomatically) a.Play();
			}
		}

		internal static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			Wake(go);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		internal static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--) Frame();
		}

		internal static void Frame()
		{
			frame++;
			now += frameTime;
			Time.time = (float)now;
			Time.deltaTime = frameTime;
			foreach (MonoBehaviour b in Scripts())
			{
				if (b.started || !b.enabled) continue;
				b.started = true;
				Call(b, "Start", null);
			}
			// FixedUpdate runs once per frame here, unlike Unity, which runs it on a fixed
			// timestep that can run it zero or several times in a frame.
			Each("FixedUpdate");
			Physics();
			if (touch.target != null)
			{
				Send(touch.target, touch.message, null);
				touch = default;
			}
			Each("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner == null) routines.Remove(r);
				else if (r.frame < frame && now >= r.due - 1e-6 && !Step(r)) routines.Remove(r);
			}
			foreach (GameObject go in Live())
			{
				Animation a = go.GetComponent<Animation>();
				if (a != null) a.Advance(frameTime);
			}
			Each("LateUpdate");
			DestroyQueued();
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = KeyCode.None;
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		// One step of a coroutine; false when it has ended.
		internal static bool Step(Routine r)
		{
			r.frame = frame;
			if (!r.steps.MoveNext()) return false;
			r.due = now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b) yield return b;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Scripts()) if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message, null);
		}

		/// <summary>
		/// Only box colliders take part, and only Enter messages are sent, never the Stay or Exit
		/// messages that Unity sends.
		/// </summary>
		static void Physics()
		{
			var boxes = new List<BoxCollider>();
			foreach (GameObject go in Live())
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box != null && box.enabled) boxes.Add(box);
			}
			var overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if ((a.rigidbody == null && b.rigidbody == null) || !a.Overlaps(b)) continue;
					overlapping.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Send(a.gameObject, "OnCollisionEnter", new Collision(b));
						Send(b.gameObject, "OnCollisionEnter", new Collision(a));
					}
				}
			}
			touching = overlapping;
		}

		static void DestroyQueued()
		{
			foreach (GameObject go in destroyQueue.ToArray()) Kill(go);
			destroyQueue.Clear();
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		// A message by name to every script on the object, private or public, with or without its argument.
		internal static void Send(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Call(c, message, arg);
		}

		static void Call(Component c, string message, object arg)
		{
			var key = (c.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m == null) return;
			object result;
			try
			{
				// A script's exception is rethrown out of the frame, unlike Unity, which logs it
				// and goes on with the other scripts.
				result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
		}
	}
}
