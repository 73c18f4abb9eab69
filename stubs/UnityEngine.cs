// Stand-in for the Unity 4 engine: only the members the scripts and example/ call, doing their plain work.
// No renderer, physics engine or editor: example/ runs the frames and the touches.
using System;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// A destroyed object still tests true here, because only null gives false; in Unity a
		/// destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null;

		// Copies the object into the scene with its components and their public fields.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only public fields of each component are copied and no children; Unity also copies
			// serialized private fields and the child objects.
			var o = (GameObject)original;
			var g = new GameObject(o.name + "(Clone)") { tag = o.tag };
			foreach (var c in o.components)
				if (!(c is Transform))
				{
					var copy = g.AddComponent(c.GetType());
					foreach (var f in c.GetType().GetFields())
						f.SetValue(copy, f.GetValue(c));
				}
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		/// <summary>
		/// Removal happens at once here; Unity destroys the object only after the current frame's
		/// updates.
		/// </summary>
		public static void Destroy(Object obj) => GameObject.scene.Remove((GameObject)obj);
	}

	public class GameObject : Object
	{
		// The scene's objects, in the order they joined it.
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			scene.Add(this);
		}

		public static GameObject Find(string name) => scene.Find(g => g.name == name);

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		// Calls the method, public or private, on each component that has it; false where none has.
		public bool Run(string methodName, object value = null)
		{
			bool found = false;
			foreach (var c in components.ToArray())
			{
				var m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m == null) continue;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
				found = true;
			}
			return found;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Run(methodName, value))
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Collider collider => gameObject.GetComponent<Collider>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Camera camera => gameObject.GetComponent<Camera>();
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// Here there is no parent, so the local rotation is the world rotation; in Unity it is
		/// relative to the parent.
		/// </summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 forward => rotation * Vector3.forward;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 up = new Vector3(0, 1, 0), left = new Vector3(-1, 0, 0), forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		public static readonly Quaternion identity = new Quaternion(N.Quaternion.Identity);

		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * MathF.PI / 180));
		// The rotation that turns Vector3.forward to forward, with Vector3.up kept up.
		public static Quaternion LookRotation(Vector3 forward) => new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -(N.Vector3)forward, N.Vector3.UnitY)));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion a, Vector3 v) => N.Vector3.Transform(v, a.q);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main => GameObject.scene.Find(g => g.tag == "MainCamera")?.GetComponent<Camera>();

		// Orthographic: the point in the camera's frame, then scaled to the screen's pixels.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = N.Vector3.Transform(position - transform.position, N.Quaternion.Inverse(transform.rotation.q));
			return new Vector3((p.x / (orthographicSize * Screen.width / Screen.height) + 1) * Screen.width / 2, (p.y / orthographicSize + 1) * Screen.height / 2, p.z);
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation, useGravity = true;
		public float drag;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class AudioClip : Object { }

	// No sound device: a played clip is written by name.
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine(clip.name);
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>
		/// An axis that is not set gives 0 here; Unity throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The argument is ignored here; Unity adds the required component when the script is
		/// added.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}
}
