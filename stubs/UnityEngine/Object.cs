// Stand-in for the Unity engine: the object model (objects, game objects, components, behaviours).
// Life-cycle messages are sent by reflection, as Unity does; the frame itself is run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>"name (Type)"; a component has its object's name.</summary>
		public override string ToString()
		{
			Component c = this as Component;
			return (c != null ? c.gameObject.name : name) + " (" + GetType().FullName + ")";
		}

		/// <summary>Done at the end of the frame once the delay has passed.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null) Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		/// <summary>
		/// Both overloads cast to GameObject, so copying a component throws here; Unity copies a
		/// component together with its object.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		/// <summary>
		/// Copies a GameObject with its children and components. Each component is new, with its own copy of the
		/// serialized fields and its enabled state; references inside the copy point at the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject source = (GameObject)original;
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Keys.OfType<Component>().Where(c => !(c is Transform)).ToArray())
			{
				CopySerialized(c, map[c], map);
				if (c is Behaviour) ((Behaviour)map[c]).enabled = ((Behaviour)c).enabled;
			}
			copy.SetActive(source.active);
			return copy;
		}

		static void CopySerialized(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Host.Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Array array = value as Array;
			IList list = value as IList;
			if ((object)o != null) return map.ContainsKey(o) ? map[o] : o;
			if (array != null)
			{
				Array made = (Array)array.Clone();
				for (int i = 0; i < made.Length; i++) made.SetValue(CopyValue(array.GetValue(i), map), i);
				return made;
			}
			if (list != null)
			{
				IList made = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) made.Add(CopyValue(item, map));
				return made;
			}
			if (value == null || !Host.SerializableClass(value.GetType())) return value;
			object copy = Activator.CreateInstance(value.GetType(), true);
			CopySerialized(value, copy, map);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = parent != null && source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in source.transform) Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Host.Activate(this, !was);
		}

		/// <summary>Adds the [RequireComponent] types first; Awake and OnEnable run at once on an active object.</summary>
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Host.InitSerialized(c);
			return Attach(c);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Host.Wake(c as MonoBehaviour);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>Calls the method on each MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				received |= Host.Call(mb, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!", this);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the method on each MonoBehaviour of the object and of its children.</summary>
		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			// The options argument is ignored and a missing receiver is never reported; Unity logs
			// an error for RequireReceiver.
			SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform) child.gameObject.BroadcastMessage(methodName, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>The components of this object and of its active children.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			IEnumerable<T> found = gameObject.components.OfType<T>();
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf) found = found.Concat(child.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>Sends OnEnable or OnDisable when it changes on an active object.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (value) Host.Wake(this as MonoBehaviour);
				else Host.Disable(this as MonoBehaviour);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableSent;

		/// <summary>Runs the routine to its first yield at once; Host resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) { Host.Step(new Host.Routine { owner = this, it = routine }); }

		public void StopAllCoroutines() { Host.routines.RemoveAll(r => r.owner == this); }

		/// <summary>
		/// Runs as a coroutine, so StopAllCoroutines cancels it here; in Unity only CancelInvoke
		/// does.
		/// </summary>
		public void Invoke(string methodName, float time) { StartCoroutine(Delayed(methodName, time)); }

		IEnumerator Delayed(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T instance = (T)Activator.CreateInstance(typeof(T), true);
			Host.InitSerialized(instance);
			return instance;
		}
	}
}
