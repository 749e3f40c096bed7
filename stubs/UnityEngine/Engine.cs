// Stand-in for the Unity engine's object model and frame loop: scene objects, components and
// messages, coroutines and Invoke, no rendering, physics or editor. Engine is the stand-in's own
// call for the host's part: a new empty scene, and frames run at a fixed step.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's part: the scene's objects, and the frames run on them.</summary>
	public static class Engine {
		internal static List<GameObject> listObjs = new List<GameObject>();
		static List<(Object obj, float fTime)> listDestroy = new List<(Object, float)>();

		/// <summary>Starts a new, empty scene at time zero.</summary>
		public static void NewScene() {
			listObjs.Clear();
			listDestroy.Clear();
			Time.time = 0f;
		}

		/// <summary>Runs frames of fStep seconds for fSeconds.</summary>
		public static void Run(float fSeconds, float fStep = 0.02f) {
			for (int i = (int)System.MathF.Round(fSeconds / fStep); i > 0; i--) {
				frame(fStep);
			}
		}

		/// <summary>One frame: Start once, Update, due coroutines and Invoke calls, then Destroy.</summary>
		static void frame(float fStep) {
			Time.deltaTime = fStep;
			Time.time += fStep;
			var listMbs = listObjs.Where(go => go.activeSelf).SelectMany(go => go.listComps).OfType<MonoBehaviour>().ToList();
			foreach (var mb in listMbs.Where(mb => mb.enabled && !mb.bStarted)) {
				mb.bStarted = true;
				mb.call("Start");
			}
			foreach (var mb in listMbs.Where(mb => mb.enabled && mb.gameObject.activeSelf)) {
				mb.call("Update");
			}
			listMbs.ForEach(mb => mb.runDue());
			foreach (var d in listDestroy.Where(d => d.fTime <= Time.time).ToList()) {
				listDestroy.Remove(d);
				destroyNow(d.obj);
			}
		}

		internal static void destroy(Object obj, float fDelay) => listDestroy.Add((obj, Time.time + fDelay));

		static void destroyNow(Object obj) {
			if (obj is GameObject go) {
				listObjs.Remove(go);
			} else if (obj is Component c) {
				c.gameObject.listComps.Remove(c);
			}
		}
	}

	/// <summary>Base of everything in a scene.</summary>
	public class Object {
		/// <summary>The object's name.</summary>
		public string name;

		/// <summary>Removes obj at the end of the frame, or fDelay seconds later.</summary>
		public static void Destroy(Object obj, float fDelay = 0f) => Engine.destroy(obj, fDelay);

		/// <summary>A copy of a GameObject with copies of its components.</summary>
		public static Object Instantiate(Object original) {
			var goOrig = (GameObject)original;
			var go = new GameObject(goOrig.name + "(Clone)") { tag = goOrig.tag };
			go.SetActive(goOrig.activeSelf);
			go.transform.localPosition = goOrig.transform.localPosition;
			go.transform.localScale = goOrig.transform.localScale;
			go.transform.rotation = goOrig.transform.rotation;
			go.transform.parent = goOrig.transform.parent;
			foreach (var c in goOrig.listComps.Skip(1)) {
				go.add((Component)c.MemberwiseClone());
			}
			return go;
		}
	}

	/// <summary>A part of a GameObject.</summary>
	public class Component : Object {
		/// <summary>The object this is on.</summary>
		public GameObject gameObject { get; internal set; }
		/// <summary>The object's transform.</summary>
		public Transform transform => gameObject.transform;

		/// <summary>The first component of type T on the same object.</summary>
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	/// <summary>A component that can be turned off.</summary>
	public class Behaviour : Component {
		/// <summary>Updated only while on.</summary>
		public bool enabled = true;
	}

	/// <summary>A script: Awake, Start, Update, messages, coroutines and Invoke, all found by name.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool bStarted;
		List<(IEnumerator ie, float fTime)> listRoutines = new List<(IEnumerator, float)>();
		List<(string strMethod, float fTime)> listInvokes = new List<(string, float)>();

		/// <summary>Starts the coroutine method by name; it runs to its first yield at once.</summary>
		public void StartCoroutine(string strMethod) => step((IEnumerator)call(strMethod));

		/// <summary>Calls the method by name fDelay seconds later.</summary>
		public void Invoke(string strMethod, float fDelay) => listInvokes.Add((strMethod, Time.time + fDelay));

		/// <summary>Runs a coroutine to its next yield and keeps it until its wait is over.</summary>
		void step(IEnumerator ie) {
			if (ie.MoveNext()) {
				listRoutines.Add((ie, Time.time + ((ie.Current as WaitForSeconds)?.fSeconds ?? 0f)));
			}
		}

		/// <summary>Resumes the coroutines and Invoke calls that are due.</summary>
		internal void runDue() {
			foreach (var r in listRoutines.Where(r => r.fTime <= Time.time).ToList()) {
				listRoutines.Remove(r);
				step(r.ie);
			}
			foreach (var i in listInvokes.Where(i => i.fTime <= Time.time).ToList()) {
				listInvokes.Remove(i);
				call(i.strMethod);
			}
		}

		/// <summary>Calls a method of this script by name, whatever its access; none when it has none.</summary>
		internal object call(string strMethod, object oArg = null) {
			var mi = GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return mi?.Invoke(this, mi.GetParameters().Length == 0 ? null : new[] { oArg });
		}

		/// <summary>A fresh copy for Instantiate: no coroutines, Start not yet run.</summary>
		internal void reset() {
			bStarted = false;
			listRoutines = new List<(IEnumerator, float)>();
			listInvokes = new List<(string, float)>();
		}
	}

	/// <summary>An object of the scene: a tag, a transform and components.</summary>
	public class GameObject : Object {
		internal List<Component> listComps = new List<Component>();
		/// <summary>The tag that FindWithTag looks for.</summary>
		public string tag = "Untagged";
		/// <summary>Place, rotation and scale.</summary>
		public Transform transform { get; }
		/// <summary>Off objects are not updated nor found.</summary>
		public bool activeSelf { get; private set; } = true;

		/// <summary>A new object in the scene.</summary>
		public GameObject(string strName) {
			name = strName;
			transform = AddComponent<Transform>();
			Engine.listObjs.Add(this);
		}

		/// <summary>Adds a component; a script's Awake runs at once.</summary>
		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			add(c);
			return c;
		}

		internal void add(Component c) {
			c.gameObject = this;
			listComps.Add(c);
			if (c is MonoBehaviour mb) {
				mb.reset();
				mb.call("Awake");
			}
		}

		/// <summary>The first component of type T, null when none.</summary>
		public T GetComponent<T>() where T : class => listComps.OfType<T>().FirstOrDefault();

		/// <summary>Turns the object on or off.</summary>
		public void SetActive(bool bActive) => activeSelf = bActive;

		/// <summary>Calls the method by name on every script of the object.</summary>
		public void SendMessage(string strMethod, object oArg = null) {
			foreach (var mb in listComps.OfType<MonoBehaviour>().ToList()) {
				mb.call(strMethod, oArg);
			}
		}

		/// <summary>The active object with that name, null when none.</summary>
		public static GameObject Find(string strName) => Engine.listObjs.FirstOrDefault(go => go.activeSelf && go.name == strName);

		/// <summary>The first active object with that tag, null when none.</summary>
		public static GameObject FindGameObjectWithTag(string strTag) => Engine.listObjs.FirstOrDefault(go => go.activeSelf && go.tag == strTag);

		/// <summary>The same as FindGameObjectWithTag.</summary>
		public static GameObject FindWithTag(string strTag) => FindGameObjectWithTag(strTag);
	}
}
