// Stand-in for Unity 4's UnityEngine, written for this project from the game's calls: objects,
// components and the transform hierarchy, with only the members the scripts use. Not Unity's code;
// the frame loop that drives these lives in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using EngineHost;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; } = "";

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		// Copies the original's object and components into the scene; Awake runs on the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only the source object's own components are copied, unlike Unity, which also clones
			// the child hierarchy and points references inside it at the copies; MemberwiseClone
			// leaves each copied field sharing the original's references.
			GameObject source = original is Component part ? part.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Object result = copy;
			foreach (Component component in source.components)
			{
				Component clone = component is Transform ? copy.transform : (Component)component.MemberwiseClone();
				if (clone is MonoBehaviour behaviour) behaviour.started = behaviour.awoken = false;
				if (clone != copy.transform) copy.Attach(clone);
				if (component == original) result = clone;
			}
			foreach (Component clone in copy.components.ToArray()) Host.Awake(clone);
			return result;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			if (target is GameObject gameObject) gameObject.keep = true;
			else if (target is Component component) component.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in Host.objects)
			{
				Component found = gameObject.GetComponent(type);
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain flag; in Unity, switching a MonoBehaviour's enabled calls its OnEnable
		/// or OnDisable.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs the routine to its first yield now; the host resumes it after each frame's Update.
		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public void StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public static void print(object message) => Host.printed.Add(message == null ? "Null" : message.ToString());
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		// At run time Awake follows at once; while a scene is built it waits for the scene's wiring.
		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			Attach(component);
			Host.Awake(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public GUITexture guiTexture => GetComponent<GUITexture>();

		/// <summary>
		/// Any tag is looked up here and one no object carries gives null; Unity throws for a tag
		/// missing from its tag list and skips inactive objects.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.Find(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(g => g.tag == tag).ToArray();
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;

		// Keeps the world position and rotation, as Unity's parent setter does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform = value;
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
