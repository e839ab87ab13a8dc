// A stand-in for the Unity engine: Host is the handle of the program that plays Unity's part (a
// test or the example). Unity has no such class. It runs frames, input, pointer and trigger
// contacts, clicks on GUI buttons, keeps prefabs and the scene's objects, and records level loads,
// Quit and OpenURL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static AsyncOperation loading;
		internal static int frameCount;
		static readonly List<KeyCode> pressed = new List<KeyCode>(), released = new List<KeyCode>();
		static readonly List<Collider2D[]> contacts = new List<Collider2D[]>(), entered = new List<Collider2D[]>();
		static readonly List<Collider2D[]> parted = new List<Collider2D[]>();
		static readonly Dictionary<MonoBehaviour, Dictionary<IEnumerator, float>> waits = new Dictionary<MonoBehaviour, Dictionary<IEnumerator, float>>();
		static GameObject mouseOver;
		static string click;
		static int pendingLevel = -1;

		/// <summary>What the mouse is over.</summary>
		public static GameObject Pointer;
		/// <summary>The last level that a load finished; -1 until one is loaded.</summary>
		public static int LoadedLevel = -1;
		public static bool QuitCalled;
		public static string OpenedUrl;

		/// <summary>Empties the scene, PlayerPrefs, input, time and the fields above.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			objects.Clear(); components.Clear(); destroyQueue.Clear();
			PlayerPrefs.values.Clear();
			Input.held.Clear(); Input.down.Clear(); Input.up.Clear();
			pressed.Clear(); released.Clear();
			contacts.Clear(); entered.Clear(); parted.Clear(); waits.Clear();
			Time.time = 0; Time.deltaTime = 0; frameCount = 0;
			Pointer = null; mouseOver = null; Cursor.texture = null; click = null; GUI.clicked = null;
			LoadedLevel = -1; pendingLevel = -1; loading = null;
			QuitCalled = false; OpenedUrl = null;
		}

		/// <summary>From the next Frame the key is down, until Release.</summary>
		public static void Press(KeyCode key) { pressed.Add(key); }

		public static void Release(KeyCode key) { released.Add(key); }

		/// <summary>The next Frame's OnGUI finds the GUI.Button with this label pressed, once.</summary>
		public static void Click(string label) { click = label; }

		/// <summary>A trigger contact between two colliders begins.</summary>
		public static void Touch(Collider2D a, Collider2D b) { contacts.Add(new[] { a, b }); }

		/// <summary>A trigger contact between two colliders ends.</summary>
		public static void Part(Collider2D a, Collider2D b)
		{
			foreach (Collider2D[] c in contacts)
				if ((c[0] == a && c[1] == b) || (c[0] == b && c[1] == a)) parted.Add(c);
		}

		/// <summary>An object kept outside the scene, as a prefab asset, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		/// <summary>One frame of the engine's loop.</summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.down.Clear(); Input.up.Clear();
			foreach (KeyCode k in pressed) if (Input.held.Add(k)) Input.down.Add(k);
			foreach (KeyCode k in released) if (Input.held.Remove(k)) Input.up.Add(k);
			pressed.Clear(); released.Clear();

			foreach (Component c in components.ToArray())
				if (Live(c) && !c.awoken) Awaken(c);
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && Live(m) && m.awoken && !m.started && m.enabled)
				{
					m.started = true;
					m.Call("Start");
				}
			}
			Send("FixedUpdate");
			Triggers();
			Mouse();
			Send("Update");
			GUI.clicked = click; click = null;
			Send("OnGUI");
			GUI.clicked = null;
			Coroutines();
			foreach (Component c in components.ToArray())
				if (c is AudioSource && !c.destroyed) ((AudioSource)c).Advance(deltaTime);
			EndOfFrame();
		}

		static bool Live(Component c)
		{
			return !c.destroyed && c.go.inScene && c.go.activeInHierarchy;
		}

		static void Awaken(Component c)
		{
			c.awoken = true;
			if (c is MonoBehaviour) ((MonoBehaviour)c).Call("Awake");
		}

		// Runs Awake at once on the object and its active children that were never woken.
		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (Live(c) && !c.awoken) Awaken(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
		}

		static void Send(string message)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && Live(m) && m.started && m.enabled) m.Call(message);
			}
		}

		// Messages go to every script of the object, enabled or not, as Unity sends them.
		static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) ((MonoBehaviour)c).Call(message, args);
		}

		static void Triggers()
		{
			foreach (Collider2D[] c in contacts.ToArray())
			{
				bool live = Live(c[0]) && Live(c[1]);
				if (c[0].destroyed || c[1].destroyed || parted.Contains(c))
				{
					contacts.Remove(c);
					if (live && entered.Contains(c))
					{
						SendAll(c[0].go, "OnTriggerExit2D", c[1]);
						SendAll(c[1].go, "OnTriggerExit2D", c[0]);
					}
					entered.Remove(c);
					continue;
				}
				if (!live || !c[0].enabled || !c[1].enabled) continue;
				string message = entered.Contains(c) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				if (!entered.Contains(c)) entered.Add(c);
				SendAll(c[0].go, message, c[1]);
				SendAll(c[1].go, message, c[0]);
			}
			parted.Clear();
		}

		static void Mouse()
		{
			GameObject over = Pointer;
			if (over != null)
			{
				Collider2D collider = over.GetComponent<Collider2D>();
				if (!over.inScene || !over.activeInHierarchy || collider == null || !collider.enabled) over = null;
			}
			if (!ReferenceEquals(over, mouseOver))
			{
				if (mouseOver != null && mouseOver.activeInHierarchy) SendAll(mouseOver, "OnMouseExit");
				mouseOver = over;
				if (over != null) SendAll(over, "OnMouseEnter");
			}
			if (over != null) SendAll(over, "OnMouseOver");
		}

		internal static void Run(MonoBehaviour m, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			m.routines.Add(routine);
			Wait(m, routine);
		}

		static void Wait(MonoBehaviour m, IEnumerator routine)
		{
			if (!waits.ContainsKey(m)) waits[m] = new Dictionary<IEnumerator, float>();
			WaitForSeconds w = routine.Current as WaitForSeconds;
			waits[m][routine] = w == null ? 0 : Time.time + w.seconds;
		}

		static void Coroutines()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null || !Live(m)) continue;
				foreach (IEnumerator r in m.routines.ToArray())
				{
					AsyncOperation op = r.Current as AsyncOperation;
					if (Time.time + 1e-5f < waits[m][r] || (op != null && !op.isDone)) continue;
					if (r.MoveNext()) Wait(m, r);
					else m.routines.Remove(r);
				}
			}
		}

		internal static void RequestLevel(int index) { pendingLevel = index; }

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time + 1e-5f) continue;
				destroyQueue.Remove(d);
				if (d.Key is GameObject) Remove((GameObject)d.Key);
				else if (d.Key is Component) Remove((Component)d.Key);
				else d.Key.destroyed = true;
			}
			if (pendingLevel < 0) return;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.inScene && !go.transform.root.gameObject.kept) Remove(go);
			LoadedLevel = pendingLevel;
			pendingLevel = -1;
			if (loading != null) loading.isDone = true;
			loading = null;
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			Transform parent = go.transform.parent;
			if (parent != null) parent.children.Remove(go.transform);
			foreach (Component c in go.components) Forget(c);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Remove(Component c)
		{
			c.go.components.Remove(c);
			Forget(c);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			components.Remove(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null) waits.Remove(m);
		}

		// Instantiate: copies the object with its children and components and points references
		// inside the copy at the copied parts. Scripts keep their public fields, as Unity's
		// serialisation keeps them; the rest start as new.
		internal static Object Copy(Object original)
		{
			GameObject root = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> pairs = new List<Component>();
			GameObject copy = Clone(root, map, pairs);
			copy.name = root.name + "(Clone)";
			copy.transform.localPosition = root.transform.position;
			copy.transform.localRotation = root.transform.rotation;
			foreach (Component c in pairs) CopyFields(c, (Component)map[c], map);
			if (copy.activeInHierarchy) Wake(copy);
			return map[original];
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> map, List<Component> pairs)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				map[c] = copy.AddComponent(c.GetType());
				pairs.Add(c);
			}
			Transform t = original.transform;
			copy.transform.localPosition = t.localPosition;
			copy.transform.localRotation = t.localRotation;
			copy.transform.localScale = t.localScale;
			foreach (Transform child in t.children)
			{
				GameObject childCopy = Clone(child.gameObject, map, pairs);
				Vector3 local = child.localPosition;
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = local;
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (!engine && !f.IsPublic)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			Animator animator = from as Animator;
			if (animator != null)
				foreach (KeyValuePair<string, object> p in animator.parameters) ((Animator)to).parameters[p.Key] = p.Value;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) return map.ContainsKey(o) ? map[o] : o;
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}
