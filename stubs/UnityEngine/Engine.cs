// Stand-in for the Unity player: the scene's objects, the message loop, coroutines, invokes,
// end-of-frame destroys and scene loads. The host program drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> all = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(MonoBehaviour mb, string name, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
		static string pendingLoad;
		internal static bool deferring, buildingAsset;
		internal static int frame;

		/// <summary>Where Debug.Log and the plug-in stand-ins write; the host and tests may redirect it.</summary>
		public static Action<string> Log = Console.WriteLine;
		/// <summary>Set by Application.Quit; the host stops running frames.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Starts a fresh player: no objects, clock at zero, prefs read from the given file.</summary>
		public static void Reset(string prefsPath)
		{
			foreach (GameObject go in all) go.destroyed = true;
			all = new List<GameObject>();
			coroutines = new List<Coroutine>();
			invokes.Clear();
			destroys.Clear();
			contacts.Clear();
			assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
			pendingLoad = null;
			frame = 0;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			PlayerPrefs.Open(prefsPath);
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!sceneNames.Contains(name)) sceneNames.Add(name);
			sceneBuilders[name] = build;
		}
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }
		public static IReadOnlyList<string> Scenes { get { return sceneNames; } }

		internal static T Cached<T>(string key, Func<T> make) where T : Object
		{
			if (!assets.TryGetValue(key, out Object asset)) assets[key] = asset = make();
			return (T)asset;
		}

		internal static Object LoadAsset(string path)
		{
			if (assets.TryGetValue(path, out Object asset)) return asset;
			if (!prefabBuilders.TryGetValue(path, out Func<GameObject> build)) return null;
			bool wasDeferring = deferring, wasAsset = buildingAsset;
			deferring = buildingAsset = true;
			try { asset = build(); }
			finally { deferring = wasDeferring; buildingAsset = wasAsset; }
			assets[path] = asset;
			return asset;
		}

		/// <summary>Builds objects as a scene file would: every script wakes once all are in place.</summary>
		public static void Build(Action build)
		{
			int first = all.Count;
			bool was = deferring;
			deferring = true;
			try { build(); }
			finally { deferring = was; }
			if (!was) WakeAll(all.Skip(first).ToList());
		}

		static void WakeAll(List<GameObject> objects)
		{
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
						if (!mb.awoken && !mb.destroyed) Awake(mb);
		}

		internal static void Register(GameObject go) { if (!go.isAsset) all.Add(go); }
		internal static List<GameObject> Live() { return all.Where(go => !go.destroyed).ToList(); }
		public static IEnumerable<GameObject> Objects { get { return Live(); } }

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb && !c.gameObject.isAsset && !deferring && c.gameObject.activeInHierarchy) Awake(mb);
		}

		static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			mb.Send("Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.Send("OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset || deferring) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (nowActive && !mb.awoken) Awake(mb);
				else if (mb.awoken && mb.enabled) mb.Send(nowActive ? "OnEnable" : "OnDisable");
			}
			if (!nowActive) StopCoroutines(go);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return original;
			var map = new Dictionary<Object, Object>();
			bool was = deferring;
			deferring = true;
			GameObject copy;
			try { copy = CloneTree(source, null, map); }
			finally { deferring = was; }
			foreach (var pair in map)
				if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.SetParentKeepLocal(null);
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			if (!was) WakeAll(map.Values.OfType<GameObject>().ToList());
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool wasAsset = buildingAsset;
			buildingAsset = false;
			GameObject copy = new GameObject(source.name);
			buildingAsset = wasAsset;
			copy.tag = source.tag; copy.layer = source.layer; copy.isStatic = source.isStatic;
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
				if (!c.destroyed) map[c] = copy.AddComponent(c.GetType());
			if (parent != null) copy.transform.SetParentKeepLocal(parent);
			foreach (Transform child in source.transform)
				if (!child.destroyed) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(RuntimeOnlyAttribute), false) && !f.IsInitOnly)
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					if (copy.GetValue(i) is Object e) copy.SetValue(Remap(e, map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in list) copy.Add(Remap(e, map));
				return copy;
			}
			return value;
		}

		// ---- Destroy ----

		internal static void ScheduleDestroy(Object obj, float delay) { destroys.Add((obj, Time.time + delay)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy)
					foreach (Behaviour b in go.GetComponentsInChildren<MonoBehaviour>())
						if (b.enabled && ((MonoBehaviour)b).awoken) ((MonoBehaviour)b).Send("OnDisable");
				DestroyTree(go);
				go.transform.parentValue?.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.isActiveAndEnabled) mb.Send("OnDisable");
					mb.Send("OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour m) StopCoroutines(m);
			}
			else obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform) DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToList())
			{
				if (c is MonoBehaviour mb && mb.awoken) mb.Send("OnDestroy");
				c.destroyed = true;
			}
			go.destroyed = true;
			all.Remove(go);
			StopCoroutines(go);
		}

		// ---- Coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			co.startFrame = frame;
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext()) { co.stack.Pop(); continue; }
				object current = top.Current;
				if (current is WaitForSeconds w) { co.resumeAt = Time.time + w.seconds; return; }
				if (current is Coroutine c) { if (c.done) continue; co.waitFor = c; return; }
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Any other yielded value, WaitForEndOfFrame and WaitForFixedUpdate included,
				// resumes at the next frame's coroutine pass, whereas Unity resumes
				// WaitForEndOfFrame later in the same frame.
				co.resumeAt = 0;
				return;
			}
			co.done = true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.startFrame == frame || co.owner.destroyed) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (Time.time < co.resumeAt) continue;
				Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true;
		}
		static void StopCoroutines(GameObject go)
		{
			foreach (Coroutine co in coroutines) if (co.owner.gameObject == (object)go) co.done = true;
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) { invokes.Add((mb, name, Time.time + time, rate)); }
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			invokes.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name));
		}

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToList())
			{
				if (inv.mb.destroyed) { invokes.Remove(inv); continue; }
				if (Time.time < inv.due || !inv.mb.gameObject.activeInHierarchy) continue;
				int index = invokes.IndexOf(inv);
				if (index < 0) continue;
				if (inv.rate > 0) invokes[index] = (inv.mb, inv.name, inv.due + inv.rate, inv.rate);
				else invokes.RemoveAt(index);
				inv.mb.Send(inv.name);
			}
		}

		// ---- The frame ----

		static List<MonoBehaviour> Running()
		{
			return Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
				.Where(mb => mb.awoken && mb.enabled && !mb.destroyed).ToList();
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.started && mb.isActiveAndEnabled && mb.Has(message)) mb.Send(message);
		}

		/// <summary>Runs one frame: Start, FixedUpdate and physics, Update, coroutines, LateUpdate, OnGUI, destroys, a scene load.</summary>
		public static void Frame()
		{
			frame++;
			Time.Advance();
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; mb.Send("Start"); }
			if (Time.timeScale > 0)
			{
				// FixedUpdate and the physics step run exactly once per frame, over
				// Time.deltaTime, while Unity runs them zero or more times per frame at the fixed
				// timestep; AddForce still scales by fixedDeltaTime.
				SendAll("FixedUpdate");
				foreach (GameObject go in Live())
					if (go.activeInHierarchy) go.GetComponent<Rigidbody>()?.Step(Time.deltaTime);
				RunContacts();
			}
			SendAll("Update");
			RunInvokes();
			RunCoroutines();
			SendAll("LateUpdate");
			GUI.BeginPass();
			// A script made during this frame waits for its Start, at the next frame, as in Unity.
			foreach (MonoBehaviour mb in Running().Where(m => m.Has("OnGUI")).OrderBy(m => m.guiDepth))
				if (mb.started && mb.isActiveAndEnabled)
				{
					// Each script's OnGUI runs once per frame here, whereas Unity calls it several
					// times, for layout, repaint and each input event.
					GUI.BeginScript();
					mb.Send("OnGUI");
					mb.guiDepth = GUI.depth;
				}
			GUI.EndPass();
			EndOfFrame();
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given seconds of unscaled play (at least one frame).</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds * 60));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		static void EndOfFrame()
		{
			foreach (var d in destroys.ToList())
				if (d.due <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadNow(name);
			}
		}

		internal static void RequestLoad(string name)
		{
			if (!sceneBuilders.ContainsKey(name)) { Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			pendingLoad = name;
		}
		internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "#" + index; }

		/// <summary>Opens a scene at once, as the editor does; the host uses it for the first scene.</summary>
		public static void LoadNow(string name)
		{
			if (!sceneBuilders.TryGetValue(name, out Action build)) { Debug.Log("Level '" + name + "' couldn't be loaded."); return; }
			foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.keep)) DestroyNow(go);
			destroys.RemoveAll(d => d.obj.destroyed);
			Application.loadedLevel = sceneNames.IndexOf(name);
			Application.loadedLevelName = name;
			Time.LevelLoaded();
			Build(build);
		}

		// ---- What the host hands in ----

		/// <summary>A tap at screen pixels (origin top left): the next GUI pass's first enabled button holding it fires.</summary>
		public static void Tap(float x, float y) { GUI.tap = new Vector2(x, y); }
		public static void Touch(float x, float y) { Input.Touch(x, y); }
		public static bool Move(float x, float y) { return Input.Move(x, y); }
		public static bool Release() { return Input.Release(); }
		/// <summary>The phone's back key: Input.GetKeyDown(KeyCode.Escape) for one frame.</summary>
		public static void Back() { Input.Back(); }
		/// <summary>What the last GUI pass drew: kind, texture name or text, and screen rect.</summary>
		public static IReadOnlyList<GUI.Drawn> DrawList { get { return GUI.drawn; } }

		/// <summary>The moving object strikes another: both get OnCollisionEnter, or OnTriggerEnter where a trigger is involved; a struck body's breakable joint breaks.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			// Messages go out whatever rigidbodies the two have, where Unity sends collision and
			// trigger messages only when at least one of them has a rigidbody.
			bool trigger = (a.collider != null && a.collider.isTrigger) || (b.collider != null && b.collider.isTrigger);
			Notify(a, b, trigger, "OnCollisionEnter");
			Notify(b, a, trigger, "OnCollisionEnter");
			contacts.RemoveAll(c => c.a == (object)a);
			if (!trigger) contacts.Add((a, b));
			foreach (FixedJoint joint in new[] { a, b }.Select(go => go.GetComponent<FixedJoint>()).Where(j => j != null && j.breakForce < Mathf.Infinity))
			{
				// Any struck body's breakable joint breaks whatever the impact's size, while Unity
				// breaks it only when the force exceeds breakForce; the joint is also removed here
				// before OnJointBreak, which Unity sends before removing it.
				DestroyNow(joint);
				foreach (MonoBehaviour mb in joint.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (mb.awoken && !mb.destroyed) mb.Send("OnJointBreak", joint.breakForce);
			}
		}

		/// <summary>Whether the object's running scripts have had their Start: a new object's get it at the top of the next frame.</summary>
		public static bool Started(GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().All(mb => mb.started || !mb.isActiveAndEnabled);
		}

		/// <summary>Objects that touch after a collision get OnCollisionStay each physics step, as long as both remain.</summary>
		static void RunContacts()
		{
			contacts.RemoveAll(c => c.a.destroyed || c.b.destroyed || !c.a.activeInHierarchy || !c.b.activeInHierarchy);
			foreach (var c in contacts.ToList())
			{
				Notify(c.a, c.b, false, "OnCollisionStay");
				Notify(c.b, c.a, false, "OnCollisionStay");
			}
		}

		static void Notify(GameObject self, GameObject other, bool trigger, string message)
		{
			if (self.destroyed || other.destroyed || !self.activeInHierarchy) return;
			Vector3 v1 = self.rigidbody != null ? self.rigidbody.velocity : Vector3.zero;
			Vector3 v2 = other.rigidbody != null ? other.rigidbody.velocity : Vector3.zero;
			Collision collision = new Collision(other, v2 - v1);
			foreach (MonoBehaviour mb in self.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed && mb.awoken)
				{
					if (trigger) mb.Send("OnTriggerEnter", other.collider);
					else mb.Send(message, collision);
				}
		}

		/// <summary>The app goes to the background (true) or comes back: OnApplicationPause, PlayerPrefs written when pausing, OnApplicationFocus.</summary>
		public static void Pause(bool paused)
		{
			Broadcast("OnApplicationPause", paused);
			if (paused) PlayerPrefs.Save();
			Broadcast("OnApplicationFocus", !paused);
		}

		/// <summary>Sends a message to every running script, e.g. OnApplicationPause(true) when the phone goes to the background.</summary>
		public static void Broadcast(string message, object argument)
		{
			foreach (MonoBehaviour mb in Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
				if (mb.awoken && !mb.destroyed && mb.Has(message)) mb.Send(message, argument);
		}
	}
}
