// Not Unity's API: the host's part that the Unity player would do. It loads a built scene (Awake on
// every object, then Start), advances one frame of 0.02 s at a time, keeps prefabs out of the scene,
// sets held and pressed keys, and keeps the saved data (PlayerPrefs, ES2) in files of one folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Delayed
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string name;
			public bool stopped, endOfFrame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Delayed> invokes = new List<Delayed>();
		internal static List<Routine> routines = new List<Routine>();
		public static float time;
		public static bool quitting, loaded;
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		// Forgets the loaded scene and everything pending, as a fresh start of the player does.
		public static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			held.Clear();
			pressed.Clear();
			AndroidDialog.open.Clear();
			time = 0;
			quitting = loaded = false;
			AudioListener.volume = 1;
		}

		// A prefab stays out of the scene: only Instantiate brings copies of it in.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		internal static List<GameObject> Scene()
		{
			return objects.Where(go => go.inScene && go.activeInHierarchy).ToList();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Scene().SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void CallAll(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours)
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) b.Call(message);
		}

		public static void Load()
		{
			loaded = true;
			CallAll(Behaviours(), "Awake");
			StartNew();
		}

		static void StartNew()
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
		}

		public static void Step()
		{
			time += Time.deltaTime;
			StartNew();
			CallAll(Behaviours(), "FixedUpdate");
			Physics();
			CallAll(Behaviours(), "Update");
			foreach (Delayed d in invokes.Where(d => d.at <= time + 0.0001f).OrderBy(d => d.at).ToList())
			{
				invokes.Remove(d);
				if (!d.owner.destroyed) d.owner.Call(d.method);
			}
			foreach (Routine r in routines.Where(r => !r.endOfFrame).ToList()) Resume(r);
			foreach (Routine r in routines.Where(r => r.endOfFrame).ToList()) Resume(r);
			foreach (Object o in pendingDestroy.ToList()) o.DestroyNow();
			pendingDestroy.Clear();
			objects.RemoveAll(go => go.destroyed);
			pressed.Clear();
		}

		// Runs a coroutine to its next yield; it goes on at the end of this frame or in the next one.
		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.stopped || r.owner.destroyed) return;
			try
			{
				if (!r.steps.MoveNext()) return;
			}
			catch (Exception e)
			{
				Fail(e);
				return;
			}
			r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
			routines.Add(r);
		}

		// A non-kinematic body moves by its velocity; a collider of it that begins to overlap a
		// non-trigger collider outside its own hierarchy sends OnCollisionEnter to its object.
		static void Physics()
		{
			List<GameObject> scene = Scene();
			List<Rigidbody> bodies = scene.SelectMany(go => go.GetComponents<Rigidbody>()).Where(rb => !rb.isKinematic).ToList();
			foreach (Rigidbody rb in bodies)
			{
				rb.velocity = rb.velocity * Math.Max(0, 1 - rb.drag * Time.fixedDeltaTime);
				rb.transform.position = rb.transform.position + rb.velocity * Time.fixedDeltaTime;
			}
			List<Collider> solid = scene.SelectMany(go => go.GetComponents<Collider>()).Where(c => !c.isTrigger).ToList();
			foreach (Rigidbody rb in bodies)
			{
				Collider[] own = rb.gameObject.GetComponents<Collider>().Where(c => !c.isTrigger).ToArray();
				List<Collider> now = solid.Where(c => c.transform.root != rb.transform.root && own.Any(o => o.Overlaps(c))).ToList();
				foreach (Collider c in now.Except(rb.touching).ToList())
					if (!rb.isKinematic) rb.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = c.gameObject }, SendMessageOptions.DontRequireReceiver);
				rb.touching = now;
			}
		}

		// Ends the run as Unity does: OnApplicationQuit goes to every object.
		public static void Quit()
		{
			CallAll(Behaviours(), "OnApplicationQuit");
		}

		// An exception in a script is logged and the frame goes on, as in Unity.
		internal static void Fail(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static string SaveFile(string file)
		{
			return Path.Combine(Application.persistentDataPath, file + ".txt");
		}

		internal static Dictionary<string, string> Saved(string file)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(SaveFile(file)))
				foreach (string line in File.ReadAllLines(SaveFile(file))) values[line.Split('\t')[0]] = line.Split('\t')[1];
			return values;
		}

		internal static void Save(string file, string key, string value)
		{
			Dictionary<string, string> values = Saved(file);
			values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(SaveFile(file), values.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}
}
