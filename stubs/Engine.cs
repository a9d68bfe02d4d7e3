// Stand-in for the Unity engine (not Unity): the host's side of it. The host builds scenes through
// sceneBuilder, runs frames with Frame(dt) and keeps prefabs out of the scene with Prefab(go).
// Each frame: Start of new scripts, Update, coroutines, Invoke timers, OnGUI, then the end of frame
// (WaitForEndOfFrame, destroys, a pending Application.LoadLevel).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Action<string> sceneBuilder;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Timer> timers = new List<Timer>();
		static List<Object> destroyQueue = new List<Object>();
		static List<MonoBehaviour> pending;
		internal static string levelToLoad;
		internal static double now;
		internal static int frameCount;
		const double Eps = 1e-4;

		class Timer {
			public MonoBehaviour owner; public string method; public Action action;
			public double at; public float repeat = -1; public int frame;
		}

		// Unloads every object not kept by DontDestroyOnLoad, then has the host build the scene;
		// Awake and OnEnable run once the whole scene is built, as on a Unity scene load.
		public static void LoadScene(string name) {
			foreach (var go in objects.ToArray()) {
				if (go.transform.parent == null && !go.kept) {
					DestroyNow(go);
				}
			}
			Application.loadedLevelName = name;
			Debug.Log("Scene loaded: " + name);
			pending = new List<MonoBehaviour>();
			try {
				if (sceneBuilder != null) sceneBuilder(name);
			} finally {
				var built = pending;
				pending = null;
				foreach (var mb in built) Created(mb);
			}
		}

		// Keeps an object tree out of the scene: no frame calls, not found; Instantiate copies it in.
		public static void Prefab(GameObject go) {
			go.prefab = true;
			foreach (var t in go.transform.children.ToArray()) Prefab(t.gameObject);
			objects.Remove(go);
		}

		// Any object of the scene by name, active or not.
		public static GameObject Find(string name) {
			return objects.FirstOrDefault(go => go.name == name);
		}

		// A fresh engine for a new run: no objects, time 0, scale 1, empty prefs and default settings.
		public static void Reset() {
			foreach (var go in objects) go.dead = true;
			foreach (var mb in scripts) mb.dead = true;
			objects.Clear(); scripts.Clear(); coroutines.Clear(); timers.Clear(); destroyQueue.Clear();
			levelToLoad = null; now = 0; frameCount = 0;
			Time.timeScale = 1; Time.deltaTime = 0;
			Application.loadedLevelName = "";
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Input.Reset();
			PlayerPrefs.DeleteAll();
			AudioListener.pause = false;
		}

		public static void Frame(float dt) {
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			Input.NewFrame();
			foreach (var mb in scripts.ToArray()) {
				if (!mb.started && mb.isActiveAndEnabled) {
					mb.started = true;
					var co = Call(mb, "Start") as IEnumerator;
					if (co != null) Guard(() => mb.StartCoroutine(co));
				}
			}
			foreach (var mb in scripts.ToArray()) {
				if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
			}
			foreach (var co in coroutines.ToArray()) {
				if (!co.done && !co.endOfFrame && co.frame < frameCount && now >= co.until - Eps) Step(co);
			}
			foreach (var t in timers.ToArray()) {
				if (t.frame >= frameCount || now < t.at - Eps) continue;
				if (t.owner != null && t.owner.dead) { timers.Remove(t); continue; }
				if (t.repeat >= 0) t.at += t.repeat; else timers.Remove(t);
				if (t.action != null) Guard(t.action);
				else Call(t.owner, t.method);
			}
			foreach (var mb in scripts.ToArray()) {
				if (mb.started && mb.isActiveAndEnabled) Call(mb, "OnGUI");
			}
			foreach (var co in coroutines.ToArray()) {
				if (!co.done && co.endOfFrame) {
					co.endOfFrame = false;
					Step(co);
				}
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var obj in destroyQueue.ToArray()) {
				destroyQueue.Remove(obj);
				DestroyNow(obj);
			}
			if (levelToLoad != null) {
				var name = levelToLoad;
				levelToLoad = null;
				LoadScene(name);
			}
		}

		internal static void Later(Action action, float delay) {
			timers.Add(new Timer { action = action, at = now + delay, frame = frameCount });
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat) {
			timers.Add(new Timer { owner = owner, method = method, at = now + delay, repeat = repeat, frame = frameCount });
		}

		internal static void Destroy(Object obj, float delay) {
			if (obj == null) return;
			if (delay > 0) Later(() => DestroyNow(obj), delay);
			else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj) {
			if (obj.dead) return;
			var go = obj as GameObject;
			if (go == null) {
				obj.dead = true;
				return;
			}
			foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) {
				if (mb.onEnabled) Disabled(mb);
				if (mb.awoken) Call(mb, "OnDestroy");
				mb.dead = true;
				scripts.Remove(mb);
			}
			foreach (var c in go.components) c.dead = true;
			go.dead = true;
			go.transform.SetParent(null, false);
			objects.Remove(go);
		}

		// A new script: during a scene build it waits for the build to end; otherwise Awake and
		// OnEnable run at once when its object is active.
		internal static void Created(MonoBehaviour mb) {
			if (pending != null) {
				pending.Add(mb);
				return;
			}
			if (!mb.gameObject.prefab && !scripts.Contains(mb)) scripts.Add(mb);
			Refresh(mb);
		}

		// Awake (the first time) and OnEnable when a script becomes active, or OnDisable when it
		// stops being so; that also stops its coroutines, as in Unity.
		internal static void Refresh(MonoBehaviour mb) {
			if (pending != null && pending.Contains(mb)) return;
			if (mb.isActiveAndEnabled && !mb.onEnabled) {
				if (!mb.awoken) {
					mb.awoken = true;
					Call(mb, "Awake");
				}
				if (mb.isActiveAndEnabled) {
					mb.onEnabled = true;
					Call(mb, "OnEnable");
				}
			} else if (!mb.isActiveAndEnabled && mb.onEnabled) {
				Disabled(mb);
			}
		}

		static void Disabled(MonoBehaviour mb) {
			mb.onEnabled = false;
			foreach (var co in coroutines) {
				if (co.owner == mb) co.done = true;
			}
			Call(mb, "OnDisable");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			try {
				Resume(co);
			} catch {
				co.done = true;
				throw;
			}
			return co;
		}

		static void Step(Coroutine co) {
			if (co.owner.dead) {
				co.done = true;
				return;
			}
			try {
				Resume(co);
			} catch (Exception e) {
				co.done = true;
				Debug.LogException(Unwrap(e));
			}
		}

		static void Resume(Coroutine co) {
			if (!co.routine.MoveNext()) {
				co.done = true;
				return;
			}
			co.frame = frameCount;
			co.until = now;
			var wait = co.routine.Current as WaitForSeconds;
			if (wait != null) co.until = now + wait.seconds;
			co.endOfFrame = co.routine.Current is WaitForEndOfFrame;
		}

		internal static object Call(MonoBehaviour mb, string method, object arg = null, bool withArg = false) {
			var m = Method(mb.GetType(), method, withArg);
			if (m == null) return null;
			try {
				return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
			} catch (Exception e) {
				Debug.LogException(Unwrap(e));
				return null;
			}
		}

		internal static MethodInfo Method(Type type, string name, bool withArg = false) {
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int n = m.GetParameters().Length;
					if (m.Name == name && (n == 0 || (withArg && n == 1))) return m;
				}
			}
			return null;
		}

		static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				Debug.LogException(Unwrap(e));
			}
		}

		static Exception Unwrap(Exception e) {
			return e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
		}

		// Leaves the public fields of a new script as Unity's serializer does: a null string, list,
		// array or serializable class becomes an empty one.
		internal static void Serialize(object obj, int depth) {
			foreach (var f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				var t = f.FieldType;
				if (f.IsInitOnly || f.GetValue(obj) != null) continue;
				if (t == typeof(string)) f.SetValue(obj, "");
				else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(t));
				else if (depth < 7 && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
					&& !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null) {
					var value = Activator.CreateInstance(t);
					Serialize(value, depth + 1);
					f.SetValue(obj, value);
				}
			}
		}

		// Copies an object tree and its scripts; references inside the copy point into the copy.
		internal static GameObject Clone(GameObject original, Vector3? position) {
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(original, null, map);
			if (position.HasValue) copy.transform.position = position.Value;
			foreach (var pair in map) {
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			foreach (var mb in map.Values.OfType<MonoBehaviour>()) Created(mb);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			map[original] = copy;
			foreach (var c in original.components) {
				var cc = c is Transform && !(c is RectTransform) ? copy.transform : copy.Attach(c.GetType());
				map[c] = cc;
			}
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (var child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			bool script = from is MonoBehaviour && from.GetType().Assembly != typeof(Engine).Assembly;
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly | (script ? 0 : BindingFlags.NonPublic);
			for (var t = from.GetType(); t != typeof(Transform) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (var f in t.GetFields(flags)) {
					var value = f.GetValue(from);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped)) value = mapped;
					f.SetValue(to, value);
				}
			}
			var b = from as Behaviour;
			if (b != null) ((Behaviour)to).enabled = b.enabled;
		}
	}
}
