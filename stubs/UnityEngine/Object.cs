// A stand-in for the Unity engine: objects, game objects and their components, and the messages
// (Awake, OnEnable, Start, OnDisable, SendMessage) that Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object equals null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// A deep copy of the object and its children. Each component is a copy of the original's
		/// fields, and a field that points into the copied hierarchy points at its copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, copies);
			copy.name = original.name + "(Clone)";
			foreach (var pair in copies.Where(p => !(p.Key is GameObject || p.Key is Transform)))
			{
				for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(pair.Key);
						// Every field, serialized or not, is copied, and values other than objects
						// inside the copied hierarchy keep the same reference, so arrays and lists
						// are shared with the original; Unity copies only serialized fields, and
						// the clone gets its own serialized arrays and lists.
						field.SetValue(pair.Value, value is Object o && copies.ContainsKey(o) ? copies[o] : value);
					}
				if (pair.Key is Behaviour behaviour)
					((Behaviour)pair.Value).enabled = behaviour.enabled;
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.parent = parent;
			if (copy.activeInHierarchy)
				copy.Propagate(true);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
				copies[component] = copy.Add((Component)Activator.CreateInstance(component.GetType(), true));
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		/// <summary>Each enabled T on an object that is active in the hierarchy, in creation order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Unity does not promise any order for FindObjectsOfType; this stub gives creation
			// order, which the first-spawned-first rule of LiveEnemies depends on.
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>()
				.Where(c => !(c is Behaviour b) || b.enabled).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			all.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (wasActive != activeInHierarchy)
				Propagate(value);
		}

		/// <summary>Tells this object and its active children that they became active or inactive in the hierarchy.</summary>
		internal void Propagate(bool active)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				if (active)
					behaviour.Activated();
				else
					behaviour.Deactivated();
			}
			foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf).ToList())
				child.gameObject.Propagate(active);
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = (T)Add(new T());
			if (activeInHierarchy && component is MonoBehaviour behaviour)
				behaviour.Activated();
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>()
		{
			T found = GetComponent<T>();
			return found != null || transform.parent == null ? found : transform.parent.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Send(methodName, new[] { value }, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Send(methodName, new object[0], options);
		}

		/// <summary>
		/// Unity sends no message to an inactive object; this stub calls the receivers whatever the
		/// object's active state.
		/// </summary>
		void Send(string methodName, object[] args, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component component in components.ToList())
				received |= component.Call(methodName, args);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

		/// <summary>Calls the method of that name, public or private, that takes these arguments.</summary>
		internal bool Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return method != null;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken;
		internal bool started;

		internal void Activated()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (enabled)
			{
				Call("OnEnable");
				if (!started)
					Engine.starts.Add(this);
			}
		}

		internal void Deactivated()
		{
			if (enabled)
				Call("OnDisable");
			StopAllCoroutines();
		}

		/// <summary>Calls the parameterless method of that name after that much scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.now + time, frame = Engine.frame });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
				Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
			else
				Engine.Resume(new Engine.Pending { owner = this, routine = routine });
		}

		public void StopAllCoroutines()
		{
			Engine.coroutines.RemoveAll(c => c.owner == this);
		}
	}

	public class Transform : Component
	{
		/// <summary>World values: parenting moves nothing.</summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }
	}
}
