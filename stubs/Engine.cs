// Stand-in for the game engine (not the engine itself): the host's part. It holds the scene's objects,
// the build settings (scene names and the builders that make each scene's objects, as a scene file would),
// and runs frames: level loads, Awake/Start/Update, clicks, physics, coroutines, LateUpdate and OnGUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double until;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The scene's objects, active or not, in the order they were made.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		internal static int? pendingLevel;
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frameCount;

		/// <summary>Build settings: the scene at this index, its name, and what it holds.</summary>
		public static void AddScene(int index, string name, Action build) { scenes[index] = (name, build); }

		internal static int SceneIndex(string name) { return scenes.Where(s => s.Value.name == name).Select(s => s.Key).DefaultIfEmpty(-1).First(); }

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		internal static List<Collider> Colliders()
		{
			return Active().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		/// <summary>An empty scene, no level, time at 1, no input, no saved values, the default platform and screen.</summary>
		public static void Reset()
		{
			Drop();
			pendingLevel = null;
			Application.loadedLevel = 0;
			Time.timeScale = 1f;
			Time.now = 0;
			AudioListener.volume = 1f;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 800;
			Screen.height = 480;
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Debug.messages.Clear();
		}

		static void Drop()
		{
			objects.Clear();
			routines.Clear();
			touching.Clear();
		}

		public static void Frame(float seconds = 0.02f)
		{
			if (pendingLevel.HasValue)
			{
				Drop();
				Application.loadedLevel = pendingLevel.Value;
				pendingLevel = null;
				if (scenes.TryGetValue(Application.loadedLevel, out var scene))
					scene.build?.Invoke();
			}
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;

			foreach (MonoBehaviour s in Scripts())
				if (!s.awoken && s.gameObject.activeInHierarchy)
				{
					s.awoken = true;
					s.Call("Awake");
				}
			foreach (MonoBehaviour s in Scripts())
				if (!s.started && s.enabled && s.gameObject.activeInHierarchy)
				{
					s.started = true;
					s.Call("Start");
				}
			Each("Update");
			if (Input.GetMouseButtonDown(0) && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				hit.collider.gameObject.Receive("OnMouseDown");
			StepPhysics();
			// A wait ends on the first frame that reaches its time, give or take the rounding of frame lengths.
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frameCount && Time.now >= r.until - 1e-4)
					Resume(r);
			}
			Each("LateUpdate");
			GUI.drawn.Clear();
			foreach (MonoBehaviour s in Scripts())
				if (s.started && s.enabled && s.gameObject.activeInHierarchy)
				{
					GUIUtility.angle = 0f;
					s.Call("OnGUI");
				}
			Input.EndFrame();
		}

		static List<MonoBehaviour> Scripts() { return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static void Each(string message)
		{
			foreach (MonoBehaviour s in Scripts())
				if (s.started && s.enabled && s.gameObject.activeInHierarchy)
					s.Call(message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, string methodName, object[] args)
		{
			IEnumerator steps = (IEnumerator)owner.Method(methodName).Invoke(owner, args.Length == 0 ? null : args);
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frameCount;
			r.until = Time.now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0.0);
		}

		/// <summary>Bodies that are not kinematic move; colliders that start to overlap, one of them with a
		/// Rigidbody, both get OnTriggerEnter (either a trigger) or OnCollisionEnter.</summary>
		static void StepPhysics()
		{
			foreach (Rigidbody body in Active().Select(g => g.rigidbody).Where(b => b && !b.isKinematic))
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.rigidbody || b.rigidbody) && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.Receive("OnTriggerEnter", b);
					b.gameObject.Receive("OnTriggerEnter", a);
				}
				else
				{
					a.gameObject.Receive("OnCollisionEnter", new Collision { collider = b });
					b.gameObject.Receive("OnCollisionEnter", new Collision { collider = a });
				}
			}
			touching = now;
		}
	}
}
