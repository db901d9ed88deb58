// A plain stand-in for the Unity engine, which can't run here: only the members that src/ calls,
// plus the host calls of shared/PROJECT.md. No physics simulation, rendering or sound output.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T Instantiate<T>(T original) where T : Object
		{
			Transform transform = (original as GameObject).transform;
			return Instantiate(original, transform.position, transform.rotation);
		}

		// A clone has the original's name and tag, and is always active.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// The clone gets no copy of the original's components or children, unlike Unity, which
			// copies the whole object.
			GameObject clone = new GameObject(original.name + "(Clone)") { tag = (original as GameObject).tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone as T;
		}

		// The object leaves the level at the end of the frame, or t seconds later.
		public static void Destroy(Object obj, float t = 0f)
		{
			// Only a GameObject is removed; a Component passed here stays in place, unlike Unity,
			// which destroys that component.
			PlayerLoop.Later(t, () => GameObject.all.Remove(obj as GameObject));
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.activeSelf && g.tag == tag);

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= PlayerLoop.Call(component, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.Later(time, () => PlayerLoop.Call(this, methodName));
		}
	}

	// The host's frames.
	public static class PlayerLoop
	{
		internal static readonly List<(float time, Action action)> timed = new List<(float, Action)>();

		internal static void Later(float delay, Action action) => timed.Add((Time.timeSinceLevelLoad + delay, action));

		// Calls the named method, whatever its access, on a MonoBehaviour that has it.
		internal static bool Call(Component component, string methodName, object value = null)
		{
			MethodInfo method = component is MonoBehaviour
				? component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				: null;
			method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			return method != null;
		}

		// One frame: Start once, then FixedUpdate and Update, on each enabled MonoBehaviour of each
		// active object; then the Invoke calls and Destroys that are due.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			// FixedUpdate runs exactly once per Step whatever deltaTime is, unlike Unity, which
			// runs it on its own fixed timestep, zero or more times a frame.
			foreach (GameObject gameObject in GameObject.all.ToArray())
				foreach (Component component in gameObject.components.ToArray())
					if (gameObject.activeSelf && component is MonoBehaviour behaviour && behaviour.enabled)
					{
						if (!behaviour.started)
						{
							behaviour.started = true;
							Call(behaviour, "Start");
						}
						Call(behaviour, "FixedUpdate");
						Call(behaviour, "Update");
					}
			Predicate<(float time, Action action)> due = t => t.time <= Time.timeSinceLevelLoad;
			List<(float time, Action action)> run = timed.FindAll(due);
			timed.RemoveAll(due);
			run.ForEach(t => t.action());
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Transform GetChild(int index) => children[index];
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(Vector3 eulers) { rotation.eulerAngles += eulers; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => Distance(a, b) < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	// Holds a rotation as Euler angles; z is the only axis that the project turns.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			float cos = MathF.Cos(rotation.eulerAngles.z * MathF.PI / 180), sin = MathF.Sin(rotation.eulerAngles.z * MathF.PI / 180);
			return new Vector3(point.x * cos - point.y * sin, point.x * sin + point.y * cos, point.z);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Time
	{
		public static float deltaTime, timeSinceLevelLoad;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	// The device's saved preferences, kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Input
	{
		// Set by the host: the player's controls.
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>
		/// An axis never set reads 0 here, unlike Unity, which throws for an axis that is not set
		/// up.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// velocity is only stored: nothing moves position by it, unlike Unity's physics.
		/// </summary>
		public Vector3 velocity;
		public float drag, mass = 1;

		public Vector3 position { get => transform.position; set => transform.position = value; }
	}

	public class Collider : Component { }

	public class Renderer : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public enum ConfigurableJointMotion { Locked, Limited, Free }

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
		public ConfigurableJointMotion xMotion, yMotion, zMotion;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Starts an empty level: every GameObject dropped, level time back to 0.
		public static void LoadScene(string sceneName)
		{
			// The level is emptied at once, and old objects stay usable through existing
			// references, unlike Unity, which destroys them and completes the load in the next
			// frame.
			GameObject.all.Clear();
			PlayerLoop.timed.Clear();
			Time.timeSinceLevelLoad = 0;
		}
	}
}
