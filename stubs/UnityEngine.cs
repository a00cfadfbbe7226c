// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI): a plain replacement
// that does what the game's scripts rely on and no more. Nothing is drawn. The host's part, which
// Unity itself would do, is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null and tests false, as in Unity.
		static bool Dead(Object o)
		{
			return (object)o == null || o.destroyed;
		}
		public static bool operator ==(Object a, Object b)
		{
			return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
		public static implicit operator bool(Object o)
		{
			return !Dead(o);
		}

		// Destroy takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (!Dead(obj)) Host.pendingDestroy.Add(obj);
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied in this stub; Unity also accepts a component and
			// returns the copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (MonoBehaviour b in clone.GetComponentsInChildren<MonoBehaviour>()) b.Call("Awake");
			return clone;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.Scene()) found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool prefab;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		/// <summary>
		/// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(name);
			go.tag = tag;
			go.active = active;
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(go.transform);
			return go;
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			if ((object)transform.parent != null) transform.parent.children.Remove(transform);
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			// Before Host.Load no Awake is sent, unlike Unity, which calls Awake at once on a
			// script added to an active object.
			if (c is MonoBehaviour && Host.loaded) (c as MonoBehaviour).Call("Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		internal T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) found.Add((T)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		// Active objects only, as Unity's default.
		internal T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			if (!active) return found.ToArray();
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= ((MonoBehaviour)c).Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>
		/// Compares plain names only; Unity's Find also takes a path, such as a parent and a child
		/// joined by a slash.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Scene()) if (go.name == name) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		/// <summary>
		/// An undefined tag finds nothing in this stub, giving null or an empty array, unlike
		/// Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.Scene()) if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.Cloned();
			return c;
		}

		internal virtual void Cloned()
		{
		}

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		// Destroying a component removes it from its object.
		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field in this stub, so setting it sends no OnEnable or OnDisable, as
		/// Unity's enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal override void Cloned()
		{
			started = false;
		}

		// Finds a message method (public or private) by name, as Unity does.
		MethodInfo Method(string methodName)
		{
			string key = GetType().FullName + "." + methodName;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) methods[key] = m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		// Calls a message method by name; false when there is none.
		internal bool Call(string methodName, object value = null)
		{
			MethodInfo m = Method(methodName);
			if (m == null) return false;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Host.Fail(e.InnerException);
			}
			return true;
		}

		public void Invoke(string methodName, float time)
		{
			// The delay is counted on Host.time, which ignores Time.timeScale, unlike Unity's
			// Invoke.
			Host.invokes.Add(new Host.Delayed { owner = this, method = methodName, at = Host.time + time });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(new Host.Routine { owner = this, steps = routine });
		}

		public void StartCoroutine(string methodName)
		{
			Host.Resume(new Host.Routine { owner = this, steps = (IEnumerator)Method(methodName).Invoke(this, null), name = methodName });
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Host.Routine r in Host.routines) if (r.owner == this && r.name == methodName) r.stopped = true;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting a parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return (object)parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position
		{
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return (object)parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		// Unity's angles (z, then x, then y) in degrees from 0 to 360.
		public Vector3 localEulerAngles
		{
			get
			{
				Quaternion q = localRotation;
				double x = Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
				double y = Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
				double z = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(double radians)
		{
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		// Turns the forward axis toward the point, keeping the world's up.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0) return;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : zero; } }

		public void Set(float newX, float newY, float newZ)
		{
			x = newX;
			y = newY;
			z = newZ;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
		}
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped in this stub; Unity's Rect keeps position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	// Plain physics: a non-kinematic body moves by its velocity each fixed step, slowed by its drag.
	public class Rigidbody : Component
	{
		/// <summary>
		/// This stub has no gravity, mass or angular motion; Unity's Rigidbody falls under gravity
		/// unless told not to.
		/// </summary>
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity;
		public bool isKinematic;
		public float drag;
		internal List<Collider> touching = new List<Collider>();

		internal override void Cloned()
		{
			touching = new List<Collider>();
		}

		public Quaternion rotation { get { return transform.rotation; } }

		public void AddForce(Vector3 force)
		{
			// Force is added as if mass were 1; Unity divides it by the body's mass.
			velocity = velocity + force * Time.fixedDeltaTime;
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}
	}

	// Colliders are boxes of the given size around their object's position, turned or not.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>
	/// Tested as a box of its size in this stub; Unity's SphereCollider is a sphere with a radius.
	/// </summary>
	public class SphereCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Time
	{
		/// <summary>
		/// Every frame here is 0.02 s; Unity's deltaTime is the measured time of the last frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public enum KeyCode { A, D, Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Host.held.Contains(key) || Host.pressed.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.pressed.Contains(key);
		}
	}

	// Values are kept in a file of the data folder, so they last between runs.
	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			string value;
			return Host.Saved("prefs").TryGetValue(key, out value) ? int.Parse(value) : 0;
		}

		public static void SetInt(string key, int value)
		{
			Host.Save("prefs", key, value.ToString());
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// This is a folder relative to the working directory; Unity gives a platform-specific
		/// absolute path.
		/// </summary>
		public static string persistentDataPath = "save";

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}

		/// <summary>
		/// Unity ends the player; this stub only sets Host.quitting, which stops the input loop.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Application: quit");
			Host.quitting = true;
		}
	}

	public static class QualitySettings
	{
		public static int level;

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
	}

	public class Canvas : Behaviour
	{
	}

	public class Renderer : Behaviour
	{
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Copies nothing in this stub; Unity reads pixels from the screen into the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public float volume = 1;

		/// <summary>
		/// Sets a flag only, so unlike Unity, nothing is heard.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
	}

	public class WaitForEndOfFrame
	{
	}

	// No connection is made here: the request ends at once with an error.
	public class WWW
	{
		public string error = "no network";

		public WWW(string url)
		{
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}
}
