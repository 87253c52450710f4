// Stand-in for the Unity engine, which is not rebuilt here: objects, components and the object tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name; }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed Object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
		}

		/// <summary>
		/// Each GameObject is queued only here; a component passed in is ignored in this stub,
		/// whereas Unity's Destroy removes that component from its object.
		/// </summary>
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) Engine.destroyQueue.Add(go);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.Root.persistent = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Live())
			{
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		// Copies a GameObject tree: references inside the tree point at the copies; the copies wake here.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// The original is cast to GameObject, so passing a component throws here, unlike
			// Unity, which accepts a component and returns the copied component.
			GameObject copy = Copy((GameObject)original, null, map);
			foreach (Object o in map.Values)
			{
				if (o is Component c) Remap(c, map);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.WakeTree(copy);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			go.transform.local = source.transform.local;
			go.transform.localScale = source.transform.localScale;
			go.transform.rotation = source.transform.rotation;
			go.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(go.transform);
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var k = (Component)c.MemberwiseClone();
				k.gameObject = go;
				k.Copied();
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
					else if (v is Object[] a)
					{
						var n = (Object[])a.Clone();
						for (int i = 0; i < n.Length; i++) if (n[i] is Object e && map.TryGetValue(e, out Object me)) n[i] = me;
						f.SetValue(c, n);
					}
				}
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool persistent;
		internal bool woke;
		public string tag = "Untagged";
		public Transform transform { get; }

		internal GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }

		internal T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			// Matches the exact name only, unlike Unity, whose Find also takes a slash-separated
			// path down the hierarchy.
			foreach (GameObject go in Engine.Live()) if (go.name == name) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.Live()) if (go.tag == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Engine.Live()) if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !Engine.building) Engine.WakeTree(this);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T t) found.Add(t);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal virtual void Copied() { }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Behaviour : Component
	{
		bool on = true;
		/// <summary>
		/// Setting enabled only stores the flag in this stub; Unity also calls OnEnable or
		/// OnDisable on a script when the value changes.
		/// </summary>
		public virtual bool enabled { get { return on; } set { on = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override void Copied() { started = false; }

		// Runs to the first yield at once; the engine resumes it each frame while its object lives.
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, steps = routine };
			// Unity's StartCoroutine returns a Coroutine handle; this one returns nothing.
			if (Engine.Step(r)) Engine.routines.Add(r);
		}
	}

	// World position is the parent's plus the local one: no rotation or scale.
	public class Transform : Component
	{
		internal Vector3 local;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string childName)
		{
			foreach (Transform child in children) if (child.name == childName) return child;
			return null;
		}

		public void Translate(Vector3 translation) { local += translation; }
	}
}
