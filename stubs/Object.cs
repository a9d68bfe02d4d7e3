// Stand-in for the Unity engine (not Unity): objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool dead;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		// As in Unity, a destroyed object compares equal to null and is false as a bool.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.dead, bNull = (object)b == null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object obj) {
			return obj != null;
		}

		public static void Destroy(Object obj, float t = 0f) {
			Engine.Destroy(obj, t);
		}

		/// <summary>
		/// Marks the object kept even when it has a parent; Unity applies DontDestroyOnLoad only to
		/// root objects and warns for any other.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			var go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Copy(original, null);
		}

		/// <summary>
		/// Rotation is ignored in this stub, unlike Unity, which gives the copy that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Copy(original, position);
		}

		/// <summary>
		/// Only a GameObject can be copied here: passing a component throws an invalid cast, while
		/// Unity clones the component's object and returns the copied component.
		/// </summary>
		static Object Copy(Object original, Vector3? position) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			return Engine.Clone((GameObject)original, position);
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (var go in Engine.objects) {
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components) {
					if (c is T && !c.dead) return (T)(object)c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !prefab && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(r.type) == null) AddComponent(r.type);
			}
			var c = Attach(type);
			var mb = c as MonoBehaviour;
			if (mb != null) {
				if (type.Assembly != typeof(Engine).Assembly) Engine.Serialize(mb, 0);
				Engine.Created(mb);
			}
			return c;
		}

		// A component on this object with no calls yet; a RectTransform becomes its transform.
		internal Component Attach(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			var rect = c as RectTransform;
			if (rect != null) {
				var old = transform;
				rect.localPosition = old.localPosition;
				rect.localScale = old.localScale;
				var parent = old.parent;
				old.SetParent(null, false);
				rect.SetParent(parent, false);
				foreach (var child in old.children.ToArray()) child.SetParent(rect, false);
				components[components.IndexOf(old)] = rect;
				transform = rect;
				return rect;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (var c in components) {
				if (c is T && !c.dead) return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.dead);
		}

		// Awake (the first time) and OnEnable, or OnDisable, for the scripts whose object changes
		// state; deactivation stops their coroutines, as in Unity.
		public void SetActive(bool value) {
			if (active == value) return;
			active = value;
			foreach (var mb in Tree().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList()) Engine.Refresh(mb);
		}

		IEnumerable<GameObject> Tree() {
			yield return this;
			foreach (var t in transform.children.ToArray()) {
				foreach (var go in t.gameObject.Tree()) yield return go;
			}
		}

		// Calls the method of that name, private too, on every script of this object.
		public void SendMessage(string methodName, object value = null) {
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) {
				if (!mb.dead) Engine.Call(mb, methodName, value, true);
			}
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public bool isActiveAndEnabled { get { return enabled && !dead && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, onEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time) {
			Engine.Invoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.Invoke(this, methodName, time, repeatRate);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	// World position is the parent's position plus the local one; no rotation or scale is applied.
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		public void SetParent(Transform p, bool worldPositionStays) {
			var world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public int childCount { get { return children.Count; } }
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition, sizeDelta, offsetMin, offsetMax;
	}

	public class YieldInstruction {
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
		internal bool endOfFrame, done;
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}
}
