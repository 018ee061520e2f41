// A plain stand-in for the Unity engine: only what the scripts call, and the host's part of playing frames and delivering messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var component = original as Component;
			var copy = (component?.gameObject ?? (GameObject)original).Copy(position);
			return component != null ? copy.GetComponent(component.GetType()) : copy;
		}

		/// <summary>
		/// Removes a game object from the list at once, while Unity defers destruction to the end
		/// of the frame; a component passed here stays in place, where Unity would remove it.
		/// </summary>
		public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeInHierarchy { get; private set; } = true;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public void SetActive(bool value) => activeInHierarchy = value;

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public void SendMessage(string methodName, object value)
		{
			foreach (var component in components.ToArray())
				(component as MonoBehaviour)?.Call(methodName, value);
		}

		internal GameObject Copy(Vector3 position)
		{
			var copy = new GameObject(name) { tag = tag, activeInHierarchy = activeInHierarchy };
			copy.components = components.ConvertAll(c => c.Clone(copy));
			copy.transform.position = position;
			return copy;
		}

		public static void PlayFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var g in all.ToArray())
				if (g.activeInHierarchy)
					foreach (var component in g.components.ToArray())
						(component as MonoBehaviour)?.Tick();
			Input.released.Clear();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public ParticleEmitter particleEmitter => gameObject.GetComponent<ParticleEmitter>();

		internal Component Clone(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		bool started;
		List<(IEnumerator routine, float resumeAt)> waiting;

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				(waiting ??= new List<(IEnumerator, float)>()).Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public void StopAllCoroutines() => waiting?.Clear();

		internal void Call(string methodName, params object[] args) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

		internal void Tick()
		{
			if (!started)
			{
				started = true;
				Call("Start");
			}
			Call("Update");
			foreach (var w in waiting?.ToArray() ?? new (IEnumerator, float)[0])
				if (Time.time >= w.resumeAt)
				{
					waiting.Remove(w);
					StartCoroutine(w.routine);
				}
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// forward is a fixed field that Rotate never changes, unlike Unity, where it follows the
		/// rotation.
		/// </summary>
		public Vector3 position, eulerAngles, forward = new Vector3(0, 0, 1);

		public void Translate(Vector3 translation) => position += translation;

		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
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

		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public class Rigidbody : Component
	{
		public Vector3 force;

		/// <summary>
		/// Forces only add up in force here and never move the body, unlike Unity, where physics
		/// applies them.
		/// </summary>
		public void AddForce(Vector3 f) => force += f;
	}

	public class AudioSource : Component
	{
		public int plays;

		public void Play() => plays++;
	}

	public class ParticleEmitter : Component
	{
		public int emitted;

		public void Emit() => emitted++;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode { Space }

	public static class Input
	{
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key) => released.Contains(key);

		public static void Release(KeyCode key) => released.Add(key);
	}

	public static class Time
	{
		public static float time, deltaTime;
	}
}
