// Stand-in for the engine's (UnityEngine's) player loop and scene loading, with the host's side of it: the example
// start and the tests register a builder for each scene, make prefabs, step frames and hand in input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame : YieldInstruction { }
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal Stack<IEnumerator> nested = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal bool done;
	}
	public class AsyncOperation : YieldInstruction { }

	public static class EngineHost
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<MonoBehaviour> awaitingAwake = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Tuple<Object, float>> doomed = new List<Tuple<Object, float>>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string sceneToLoad;
		static int building;

		class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

		/// <summary>Length of one frame in seconds, before Time.timeScale.</summary>
		internal const float FrameLength = 0.02f;
		/// <summary>True while objects made are prefabs: kept out of the scene until copied.</summary>
		internal static bool MakingPrefab;
		public static string SceneName { get; private set; }
		public static bool QuitCalled { get; private set; }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>Makes a prefab: an object outside the scene, built by the given action, copied by Instantiate.</summary>
		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			bool was = MakingPrefab;
			MakingPrefab = true;
			try { GameObject go = new GameObject(name); build(go); return go; }
			finally { MakingPrefab = was; }
		}

		/// <summary>Forgets every scene object, timer and input; scenes stay registered.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) DestroyNow(go);
			scene.Clear(); awaitingAwake.Clear(); awoken.Clear(); started.Clear();
			coroutines.Clear(); doomed.Clear(); invocations.Clear(); Errors.Clear();
			sceneToLoad = null; SceneName = null; QuitCalled = false;
			Time.Reset(); Input.Reset(); AudioListener.volume = 1;
		}

		internal static void RequestLoad(string name)
		{
			if (builders.ContainsKey(name)) sceneToLoad = name;
			else Errors.Add("Level '" + name + "' couldn't be loaded");
		}

		/// <summary>Clears the scene and builds the named one at once.</summary>
		public static void LoadScene(string name)
		{
			if (!builders.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
			sceneToLoad = null;
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			SceneName = name;
			// as the engine loads a scene: the objects made wake only when it is built
			building++;
			try { builders[name](); }
			finally { building--; }
			if (building == 0) WakeAll();
		}

		internal static void Join(GameObject go) { scene.Add(go); }
		/// <summary>The scene's top objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Roots() { return SceneObjects().Where(go => go.transform.parent == null); }
		internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(go => !go.destroyed && go.inScene).ToArray(); }

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !c.gameObject.inScene) return;
			awaitingAwake.Add(mb);
			if (building == 0) WakeAll();
		}
		internal static void Activated(GameObject go) { if (building == 0) WakeAll(); }

		static void WakeAll()
		{
			while (true) {
				MonoBehaviour mb = awaitingAwake.FirstOrDefault(m => m.destroyed || m.gameObject.activeInHierarchy);
				if (ReferenceEquals(mb, null)) return;
				awaitingAwake.Remove(mb);
				if (mb.destroyed) continue;
				awoken.Add(mb);
				Call(mb, "Awake", null);
			}
		}

		/// <summary>Copies an object with its children and components; references inside the copy point at the copy.</summary>
		internal static Object Copy(Object original, Transform parent)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values.ToArray()) if (o is Component) Remap((Component)o, map);
			if (parent != null) copy.transform.Attach(parent);
			building++;
			foreach (Object o in map.Values.ToArray()) if (o is Component) Added((Component)o);
			building--;
			if (building == 0) WakeAll();
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			bool was = MakingPrefab;
			MakingPrefab = false;
			GameObject go = new GameObject(source.name);
			MakingPrefab = was;
			go.tag = source.tag; go.layer = source.layer; go.active = source.active;
			Transform t = go.transform, st = source.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			map[source] = go;
			map[st] = t;
			foreach (Component c in source.components.Skip(1)) {
				Component cc = (Component)c.Clone();
				cc.gameObject = go;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in st) CopyTree(child.gameObject, map).transform.Attach(t);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(c);
					if (v is Object && map.ContainsKey((Object)v)) f.SetValue(c, map[(Object)v]);
					else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType())) {
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) {
							Object e = a.GetValue(i) as Object;
							if (!ReferenceEquals(e, null) && map.ContainsKey(e)) a.SetValue(map[e], i);
						}
						f.SetValue(c, a);
					}
				}
		}

		internal static void Destroy(Object o, float delay) { doomed.Add(Tuple.Create(o, Time.time + delay)); }

		static void DestroyNow(Object o)
		{
			// Nothing like OnDisable or OnDestroy is called here, unlike Unity, which calls
			// OnDestroy on each component it destroys.
			if (o.destroyed) return;
			if (o is Transform || o is GameObject) {
				GameObject go = o is GameObject ? (GameObject)o : ((Component)o).gameObject;
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				scene.Remove(go);
			} else {
				o.destroyed = true;
				if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		/// <summary>What scripts threw, as the engine's console shows it; the frame goes on, as in the engine.</summary>
		public static readonly List<string> Errors = new List<string>();

		static void Fail(Component target, Exception e)
		{
			string message = target.GetType().Name + " on " + target.name + ": " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
			Errors.Add(message);
			Console.Error.WriteLine(message);
		}

		/// <summary>Calls a method by name on a component, private ones too, as the engine's messages do; a method
		/// that returns IEnumerator runs as a coroutine.</summary>
		internal static object Call(Component target, string name, object arg)
		{
			string key = target.GetType().FullName + "." + name + (arg == null ? "" : "/1");
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = null;
				for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => arg == null ? x.GetParameters().Length : -x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return null;
			object result;
			try { result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Fail(target, e.InnerException); return null; }
			if (result is IEnumerator) Start((MonoBehaviour)target, (IEnumerator)result);
			return result;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			// This stub starts the coroutine even when the owner's object is inactive, whereas
			// Unity refuses and logs an error.
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			co.nested.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		/// <summary>Starts the named method of the owner as a coroutine, which StopCoroutine(name) stops.</summary>
		internal static Coroutine Start(MonoBehaviour owner, string method)
		{
			MethodInfo m = owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			Coroutine co = Start(owner, (IEnumerator)m.Invoke(owner, null));
			co.method = method;
			return co;
		}

		/// <summary>Stops the owner's coroutines that are the given routine, or that were started by the given name.</summary>
		internal static void Stop(MonoBehaviour owner, object which)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == owner).ToArray())
				if (co.routine == which || Equals(co.method, which)) { co.done = true; coroutines.Remove(co); }
		}

		static void Advance(Coroutine co)
		{
			co.waitingFor = null;
			while (co.nested.Count > 0 && !co.done) {
				IEnumerator top = co.nested.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fail(co.owner, e); more = false; co.nested.Clear(); }
				if (!more) { if (co.nested.Count > 0) co.nested.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.nested.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				co.waitingFor = y ?? new object();
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitingFor;
			// A coroutine whose object is inactive only pauses here and resumes once the object is
			// active again. In Unity, deactivating the object stops its coroutines for good.
			if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) return false;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			// Anything else that is yielded, a WWW or an AsyncOperation among them, resumes on the
			// next frame as if done. Unity waits there for the download or the load to finish.
			if (w is WWW) return true;
			return true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour owner) { invocations.RemoveAll(i => i.owner == owner); }

		static IEnumerable<MonoBehaviour> Live()
		{
			return SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
				.Where(mb => mb.enabled && !mb.destroyed && awoken.Contains(mb)).ToArray();
		}

		/// <summary>Runs one frame: Start, FixedUpdate and physics, Update, coroutines, LateUpdate, invokes, OnGUI,
		/// end-of-frame coroutines, delayed destroys, then a requested scene load.</summary>
		public static void Step()
		{
			Time.Advance(FrameLength);
			foreach (MonoBehaviour mb in Live())
				if (started.Add(mb)) Call(mb, "Start", null);
			if (Time.timeScale > 0) {
				// This stub runs FixedUpdate exactly once per frame, and not at all while
				// timeScale is 0. Unity runs it as many times as fixed timesteps have passed.
				foreach (MonoBehaviour mb in Live()) if (!mb.destroyed) Call(mb, "FixedUpdate", null);
				foreach (Rigidbody2D body in SceneObjects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Rigidbody2D>()).Where(b => b != null).ToArray())
					body.Simulate(Time.deltaTime);
			}
			foreach (MonoBehaviour mb in Live()) if (!mb.destroyed && started.Contains(mb)) Call(mb, "Update", null);
			foreach (Coroutine co in coroutines.ToArray()) if (!co.done && Ready(co, false)) Advance(co);
			foreach (MonoBehaviour mb in Live()) if (!mb.destroyed && started.Contains(mb)) Call(mb, "LateUpdate", null);
			foreach (Invocation i in invocations.ToArray()) {
				if (i.at > Time.time || !invocations.Contains(i) || i.owner.destroyed) continue;
				if (i.rate < 0) invocations.Remove(i); else i.at += Math.Max(i.rate, FrameLength);
				Call(i.owner, i.method, null);
			}
			// OnGUI runs once per frame here, whereas Unity calls it once per GUI event, usually
			// several times a frame.
			foreach (MonoBehaviour mb in Live()) if (!mb.destroyed && started.Contains(mb)) Call(mb, "OnGUI", null);
			foreach (Coroutine co in coroutines.ToArray()) if (!co.done && Ready(co, true)) Advance(co);
			foreach (Tuple<Object, float> d in doomed.ToArray())
				if (d.Item2 <= Time.time) { doomed.Remove(d); DestroyNow(d.Item1); }
			Input.EndFrame();
			if (sceneToLoad != null) LoadScene(sceneToLoad);
		}

		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }
		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Wait(float seconds) { Step((int)Math.Ceiling(seconds / FrameLength)); }

		/// <summary>Quits as the engine does: OnApplicationQuit on every live component.</summary>
		internal static void Quit()
		{
			foreach (MonoBehaviour mb in SceneObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed).ToArray())
				Call(mb, "OnApplicationQuit", null);
			PlayerPrefs.Save();
			QuitCalled = true;
		}
	}
}
