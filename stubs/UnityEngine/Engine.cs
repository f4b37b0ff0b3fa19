// Stand-in for the Unity engine (not Unity itself): the host's side of it. The start or a test builds
// a scene's objects, then runs the frames; a scene load hands the name to SceneBuilder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Engine {
		internal class Invocation {
			internal MonoBehaviour target;
			internal string method;
			internal float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static string pendingScene;

		public static int frameCount { get; private set; }
		/// <summary>Builds the named scene's objects when a script loads it; null leaves the world empty.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Every scene loaded by a script since the reset, in order.</summary>
		public static readonly List<string> LoadedScenes = new List<string>();
		public static bool QuitRequested { get; internal set; }

		/// <summary>Starts from an empty world: no objects, no pending calls, time at zero.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) go.DestroyNow();
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			Physics2D.Reset();
			pendingScene = null;
			SceneBuilder = null;
			LoadedScenes.Clear();
			QuitRequested = false;
			frameCount = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
		}

		/// <summary>Keeps an object and its children out of the scene, as a prefab that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go) {
			go.isPrefab = true;
			return go;
		}

		internal static List<GameObject> SceneObjects() { return objects.FindAll(go => go.inScene); }

		static List<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects()) {
				foreach (Component c in go.Live()) if (c is MonoBehaviour m) list.Add(m);
			}
			return list;
		}

		static bool Running(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

		/// <summary>One frame of the given real time.</summary>
		public static void Step(float seconds = 1 / 60f) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Physics2D.Step(Time.deltaTime);
			// Behaviours that come in during Start are not started, so the same list serves Update.
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour m in behaviours) {
				if (!m.started && m.awoken && Running(m)) { m.started = true; m.Call("Start", null, false); }
			}
			foreach (MonoBehaviour m in behaviours) {
				if (m.started && Running(m)) m.Call("Update", null, false);
			}
			List<Invocation> due = invokes.FindAll(i => i.due <= Time.time);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation i in due) {
				if (!invokes.Remove(i) || i.target.destroyed) continue;
				i.target.Call(i.method, null, false);
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (frameCount >= c.resumeFrame && Time.time >= c.resumeAt) c.Advance();
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray()) {
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				if (d.Key) d.Key.DestroyNow();
			}
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject go in objects.ToArray()) {
					if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) go.DestroyNow();
				}
				LoadedScenes.Add(scene);
				if (SceneBuilder != null) SceneBuilder(scene);
			}
			invokes.RemoveAll(i => i.target.destroyed);
		}

		/// <summary>Runs frames for the given real time.</summary>
		public static void Run(float seconds, float frame = 1 / 60f) {
			for (float t = 0; t < seconds - frame / 2; t += frame) Step(frame);
		}

		/// <summary>Runs frames until the condition holds or the time is up; tells whether it held.</summary>
		public static bool RunUntil(Func<bool> done, float maxSeconds, float frame = 1 / 60f) {
			for (float t = 0; t < maxSeconds; t += frame) {
				if (done()) return true;
				Step(frame);
			}
			return done();
		}

		internal static void ScheduleDestroy(Object obj, float delay) {
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}
	}

	public static class Application {
		static string dataPath;
		/// <summary>The save folder; the host may point it elsewhere (tests use a temporary one).</summary>
		public static string persistentDataPath {
			get {
				if (dataPath == null) dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GardenDefence");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}
		/// <summary>At the end of the frame every object not kept by DontDestroyOnLoad goes, then the host builds the scene.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void Quit() { Engine.QuitRequested = true; }
	}
}
