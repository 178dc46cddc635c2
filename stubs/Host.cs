// The host's side of the engine stand-in. This is NOT Unity's API: it does what the Unity player does
// around the scripts, for the example program and the tests. Scenes are registered by name in build
// order and built by a callback; one call runs one frame of 0.02 s game time, scaled by
// Time.timeScale, in Unity's order; other calls hold axes, press keys, point and click, click GUI
// buttons and deliver contacts; Describe() tells what the screen shows and what was heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EngineHost
{
	public static class Host
	{
		public const float FrameTime = 0.02f;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public long frame;
			public double time;
		}

		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(GameObject mover, GameObject other, string message)> contacts = new List<(GameObject, GameObject, string)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<string> gui = new List<string>(), printed = new List<string>();
		static readonly List<string> heard = new List<string>(), loaded = new List<string>();
		static HashSet<string> pressed = new HashSet<string>();
		static GameObject hovered, pointed, clicked;
		static bool building;
		static long frameCount;
		static double gameTime;
		internal static double realTime;
		internal static string pendingLevel, buttonClick;

		public static string scene { get; private set; }

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		internal static string SceneAt(int index) => scenes[index].name;

		// Loads the first scene registered.
		public static void Begin() => Load(scenes[0].name);

		// Forgets every scene, object, input and clock, as a fresh start of the program.
		public static void Reset()
		{
			scenes.Clear(); objects.Clear(); destroyQueue.Clear(); routines.Clear(); contacts.Clear();
			gui.Clear(); printed.Clear(); heard.Clear(); loaded.Clear(); pressed.Clear();
			Input.axes.Clear(); Input.down.Clear(); Input.up.Clear(); PlayerPrefs.ints.Clear();
			hovered = pointed = clicked = null;
			pendingLevel = buttonClick = scene = null;
			frameCount = 0; gameTime = realTime = 0;
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			Screen.showCursor = true;
		}

		// Takes an object out of the scene, to be copied in by Instantiate.
		public static GameObject Prefab(GameObject gameObject)
		{
			objects.Remove(gameObject);
			return gameObject;
		}

		public static GameObject Find(string tagOrName) => GameObject.FindWithTag(tagOrName) ?? objects.Find(g => g.name == tagOrName);

		// Input, from the next frame on: an axis stays held; a key or button is down for one frame
		// and up in the next; the pointer stays over what it points at (null for nothing).
		public static void SetAxis(string name, float value) => Input.axes[name] = value;
		public static void Press(string name) => pressed.Add(name);
		public static void Point(GameObject gameObject) => pointed = gameObject;
		public static void Click(GameObject gameObject) => pointed = clicked = gameObject;
		public static void ClickButton(string label) => buttonClick = label;

		// OnCollisionEnter, OnCollisionStay or OnCollisionExit go to both objects; OnTriggerEnter or
		// OnTriggerExit go to the other, the trigger.
		public static void Touch(GameObject mover, GameObject other, string message) => contacts.Add((mover, other, message));

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			gameTime += Time.deltaTime;
			Time.time = (float)gameTime;
			realTime += FrameTime;
			Input.up = Input.down;
			Input.down = pressed;
			pressed = new HashSet<string>();

			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabled && !behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				foreach (Rigidbody body in objects.ToArray().Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
					body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			foreach (var (mover, other, message) in contacts.ToArray())
			{
				bool trigger = message.StartsWith("OnTrigger");
				if (!trigger) SendAll(mover, message, new Collision { collider = other.GetComponent<Collider>() });
				SendAll(other, message, trigger ? mover.GetComponent<Collider>() : new Collision { collider = mover.GetComponent<Collider>() });
			}
			contacts.Clear();
			if (hovered != null && hovered != pointed) SendAll(hovered, "OnMouseExit", null);
			hovered = pointed;
			if (hovered != null) SendAll(hovered, "OnMouseOver", null);
			if (clicked != null) SendAll(clicked, "OnMouseDown", null);
			clicked = null;
			Call("Update");
			foreach (Routine routine in routines.ToArray())
				if (frameCount >= routine.frame && gameTime >= routine.time && !Advance(routine)) routines.Remove(routine);
			Call("LateUpdate");
			gui.Clear();
			Call("OnGUI");
			buttonClick = null;

			foreach (Object obj in destroyQueue.ToArray()) DestroyNow(obj);
			destroyQueue.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		// Every object not kept by DontDestroyOnLoad goes; Awake runs once the scene is wired.
		static void Load(string name)
		{
			(string, Action build) entry = scenes.Find(s => s.name == name);
			if (entry.build == null) throw new ArgumentException("no scene named " + name);
			foreach (GameObject gameObject in objects.ToArray())
				if (!gameObject.keep) DestroyNow(gameObject);
			hovered = pointed = clicked = null;
			scene = name;
			loaded.Add(name);
			building = true;
			entry.build();
			building = false;
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component component in gameObject.components.ToArray()) Awake(component);
		}

		internal static void Awake(Component component)
		{
			if (building || !(component is MonoBehaviour behaviour) || behaviour.awoken) return;
			behaviour.awoken = true;
			Send(behaviour, "Awake");
		}

		static void DestroyNow(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components) component.destroyed = true;
				routines.RemoveAll(r => r.owner.gameObject == gameObject);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				routines.RemoveAll(r => r.owner == component);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Advance(routine)) routines.Add(routine);
		}

		// Runs to the next yield: a WaitForSeconds resumes once that much scaled time has passed,
		// anything else in the next frame. False when the routine has ended.
		static bool Advance(Routine routine)
		{
			if (!routine.body.MoveNext()) return false;
			routine.frame = frameCount + 1;
			routine.time = routine.body.Current is WaitForSeconds wait ? gameTime + wait.seconds - 1e-6 : 0;
			return true;
		}

		static MonoBehaviour[] Behaviours() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		static void Call(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabled && behaviour.started) Send(behaviour, message, null);
		}

		static void SendAll(GameObject gameObject, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(behaviour, message, argument);
		}

		// Finds the message by name whatever its access, taking its one parameter or none.
		static void Send(MonoBehaviour target, string message, object argument = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != typeof(MonoBehaviour) && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				methods[(type, message)] = method;
			}
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new[] { argument } : null, null);
		}

		internal static void Heard(AudioClip clip, AudioSource source) => heard.Add(clip.name + " on " + source.name);

		internal static string Show(Texture texture) =>
			texture == null ? "none" : texture is Texture2D image && texture.name == "" ? image.width + "x" + image.height + " " + image.pixels[0] : texture.name;

		// The screen as it is, then what was heard, loaded and printed since the last description.
		public static string Describe()
		{
			StringBuilder text = new StringBuilder();
			List<Component> all = objects.SelectMany(g => g.components).ToList();
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, time {1:F2} s, cursor {2}", scene, Time.time, Screen.showCursor ? "shown" : "hidden"));
			Line(text, "cameras", all.OfType<Camera>().Where(c => c.enabled).Select(c => c.name));
			foreach (GUIText label in all.OfType<GUIText>().Where(t => t.enabled)) text.AppendLine("text " + label.name + ": \"" + label.text + "\" " + label.material.color);
			foreach (GUITexture image in all.OfType<GUITexture>().Where(t => t.enabled)) text.AppendLine("texture " + image.name + ": " + Show(image.texture) + " " + image.color);
			foreach (string drawn in gui) text.AppendLine("gui " + drawn);
			Line(text, "emitting", all.OfType<ParticleEmitter>().Where(p => p.emit).Select(p => p.name));
			Line(text, "playing", all.OfType<AudioSource>().Where(a => a.clipPlaying).Select(a => string.Format(CultureInfo.InvariantCulture, "{0} on {1} at volume {2:F2}", a.clip.name, a.name, a.volume)));
			Line(text, "heard", heard);
			Line(text, "loaded", loaded);
			foreach (string line in printed) text.AppendLine("print " + line);
			heard.Clear(); loaded.Clear(); printed.Clear();
			return text.ToString();
		}

		static void Line(StringBuilder text, string what, IEnumerable<string> items)
		{
			if (items.Any()) text.AppendLine(what + ": " + string.Join(", ", items));
		}
	}
}
