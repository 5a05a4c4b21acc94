// Part of a plain stand-in for the Unity engine (not Unity's code), written only from what the
// game's scripts call: Object with its fake null, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { HideAndDontSave }

	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName = "";
		public HideFlags hideFlags { get; set; }

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool Alive(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null)
				return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !Alive(this);
		}

		public override int GetHashCode()
		{
			return id;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Destruction takes effect at once here and sends no OnDestroy, and a component is only
		/// flagged, keeping its place in the list, unlike Unity, which destroys at the end of the
		/// frame and calls OnDisable and OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
				go.Kill();
			else
				obj.destroyed = true;
		}

		public static void DestroyImmediate(Object obj)
		{
			Destroy(obj);
		}

		/// <summary>
		/// Only a GameObject can be copied here, and the copy gets just its name, tag, active flag
		/// and transform values, with no components or children, unlike Unity, which copies the
		/// whole hierarchy and also accepts a component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = ((GameObject)original).Clone();
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		bool selfActive = true;
		/// <summary>
		/// HideAndDontSave is the only member, so it has the value 0 and is what hideFlags holds by
		/// default here, unlike Unity, where the default is None.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene)
				EngineLoop.objects.Add(this);
		}

		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get { return inScene && !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value != selfActive)
				Change(this, () => selfActive = value);
		}

		/// <summary>
		/// Only an exact name matches here, unlike Unity, which also takes a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in EngineLoop.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Add(typeof(T));
		}

		internal Component Add(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (Get(r.type) == null)
					Add(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is MonoBehaviour)
				Fill(c, 0);
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy && !EngineLoop.loading)
				b.Wake();
			return c;
		}

		// What Unity's serializer leaves in a scene's behaviour: serializable fields are never null.
		static void Fill(object o, int depth)
		{
			for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(o) != null)
						continue;
					Type ft = f.FieldType;
					object v = null;
					if (ft == typeof(string))
						v = "";
					else if (ft.IsArray)
						v = Array.CreateInstance(ft.GetElementType(), 0);
					else if (ft.IsClass && !ft.IsGenericType && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft)
						&& !(ft.Namespace ?? "").StartsWith("System") && ft.GetConstructor(Type.EmptyTypes) != null && depth < 7)
					{
						v = Activator.CreateInstance(ft);
						Fill(v, depth + 1);
					}
					if (v != null)
						f.SetValue(o, v);
				}
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)Get(typeof(T));
		}

		internal Component Get(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		internal List<MonoBehaviour> Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToList();
		}

		internal void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.destroyed)
					EngineLoop.Call(b, message, args);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// Runs a change of activity (SetActive, parent, destruction) and sends Awake/OnEnable or
		// OnDisable to the objects of the subtree whose activeInHierarchy it turned.
		internal static void Change(GameObject root, Action change)
		{
			List<GameObject> tree = new List<GameObject>();
			root.Collect(tree);
			List<bool> was = tree.ConvertAll(g => g.activeInHierarchy);
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (now && !was[i])
					tree[i].Activated();
				else if (!now && was[i])
					foreach (MonoBehaviour b in tree[i].Behaviours())
						b.Disabled();
			}
		}

		internal void Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform c in transform.children.ToArray())
				c.gameObject.Collect(list);
		}

		internal void Activated()
		{
			if (EngineLoop.loading)
				return;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.destroyed && activeInHierarchy)
					b.Wake();
		}

		internal void Kill()
		{
			Change(this, () => destroyed = true);
			List<GameObject> tree = new List<GameObject>();
			Collect(tree);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
				EngineLoop.objects.Remove(g);
			}
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, selfActive = selfActive };
			Transform t = copy.transform;
			t.localPosition = transform.localPosition;
			t.localRotation = transform.localRotation;
			t.localScale = transform.localScale;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (value == on)
					return;
				on = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy)
					EngineLoop.Call(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// The object's activity is not checked here, unlike Unity, which starts no coroutine on an
		/// inactive object.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			EngineLoop.coroutines.Add(c);
			EngineLoop.Step(c);
			return c;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				EngineLoop.Call(this, "Awake");
			}
			if (enabled && !destroyed && gameObject.activeInHierarchy)
				EngineLoop.Call(this, "OnEnable");
		}

		internal void Disabled()
		{
			if (awoken && enabled)
				EngineLoop.Call(this, "OnDisable");
			foreach (Coroutine c in EngineLoop.coroutines)
				if (c.owner == (object)this)
					c.done = true;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeAt;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
