// Stand-in for the engine's Object, GameObject and asset types: not the engine. Assets (fonts,
// textures, materials, sound clips) are named blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		string objectName;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>False when unassigned or destroyed, as the scripts' "if (obj)" expects.</summary>
		public static implicit operator bool(Object o) => o is not null && o.Alive;

		internal virtual bool Alive => !destroyed;

		/// <summary>Copies the object with its children and components; references that pointed
		/// inside the original point inside the copy. Returns the same kind it was given.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source is null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = CloneTree(source, map, pairs);
			foreach (var (from, to) in pairs) CopyFields(from, to, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awaken(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => c is not Transform))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				GameObject childCopy = CloneTree(child.gameObject, map, pairs);
				childCopy.transform.SetParentLocal(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Only fields holding engine objects or arrays are remapped; any other reference, such as
		/// a List, stays shared between original and copy here, whereas the engine's Instantiate
		/// gives the copy its own serialized list.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic && (f.Attributes & FieldAttributes.NotSerialized) == 0) || f.IsDefined(typeof(SerializeField)))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>Destroys the object at the end of the frame, or after the given seconds.</summary>
		public static void Destroy(Object obj, float t = 0) => Host.ScheduleDestroy(obj, t);
		public static void DestroyObject(Object obj, float t = 0) => Host.ScheduleDestroy(obj, t);

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go is not null) go.transform.root.gameObject.keep = true;
		}

		/// <summary>
		/// This gives the bare name, while the engine's ToString adds the type in brackets after
		/// it.
		/// </summary>
		public override string ToString() => name;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ScriptableObject : Object { }

	public class Font : Object { public Font(string name) { this.name = name; } }
	public class Texture : Object { public Texture(string name) { this.name = name; } }
	public class Texture2D : Texture { public Texture2D(string name) : base(name) { } }
	public class Material : Object { public Material(string name) { this.name = name; } }
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keep;
		internal readonly bool inScene;
		public string tag = "Untagged";
		public Transform transform { get; }

		/// <summary>A new object in the running scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			Attach(transform);
			if (inScene) Host.Register(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public bool active
		{
			get => activeSelf;
			set { activeSelf = value; if (value) Host.Awaken(this); }
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
			if (state) Host.Awaken(this);
		}

		/// <summary>Adds a script or part; its Awake runs now, or when the scene being built is done.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			Host.Awaken(this);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Matching components on this object and its active children.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			Collect(this, type, found);
			return found.ToArray();
		}

		static void Collect(GameObject go, Type type, List<Component> found)
		{
			found.AddRange(go.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
			foreach (Transform child in go.transform.children)
				if (child.gameObject.activeSelf) Collect(child.gameObject, type, found);
		}

		public Light light => GetComponent<Light>();

		public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
		public static GameObject FindWithTag(string tag) => Host.Live().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(g => g.tag == tag).ToArray();
	}
}
