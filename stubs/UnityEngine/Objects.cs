// A plain stand-in for the Unity engine's scene: objects, their components and the scripts on them.
// What a player would see or hear is printed a line per change, and kept for tests to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>Removes the object with its children; their coroutines end with them.</summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroyed = true;
			// Unlike Unity, this stub removes the object and its children from the scene at once
			// rather than at the end of the frame. It also accepts only GameObjects, so passing a
			// component fails the cast to GameObject.
			Engine.objects.RemoveAll(g => g.gone);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			// Unlike Unity, which runs OnEnable on an active clone during Instantiate, this stub
			// leaves the clone's scripts to wait for the next Engine.Enable, from a frame or a
			// SetActive.
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Print(copy.name, "instantiated at " + position);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public sealed class GameObject : Object
	{
		public string name;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal bool gone => destroyed || (transform.parent != null && transform.parent.gameObject.gone);

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Engine.Print(name, value ? "active" : "inactive");
			Engine.Enable();
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { activeSelf = activeSelf };
			copy.transform.SetParent(parent);
			foreach (Component c in components.Skip(1)) copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component CopyTo(GameObject copy)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = copy;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		/// <summary>
		/// This position is a plain field. Unlike Unity, moving or rotating a parent here does not
		/// carry its children along.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started, enabledSeen;

		internal void Send(string message) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

		/// <summary>Runs the script's IEnumerator method of that name at once, up to its first yield.</summary>
		public void StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Coroutine c = new Coroutine { owner = this, name = methodName };
			Engine.coroutines.Add(c);
			c.routine = (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			Engine.Advance(c);
		}

		public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);

		internal override Component CopyTo(GameObject copy)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(copy);
			b.started = b.enabledSeen = false;
			return b;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>Screen points are world points here: the ray runs from the camera along z.</summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
	}

	/// <summary>A box around its object's position, size wide and high, that a ray along z can hit.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Contains(Vector3 p) => Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;
	}

	public class Rigidbody : Component { }

	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName)
		{
			state = stateName;
			Engine.Print(gameObject.name, "animation " + stateName);
		}
	}

	public class AudioSource : Behaviour
	{
		public int plays;

		public void Play()
		{
			plays++;
			Engine.Print(gameObject.name, "sound");
		}
	}

	public class Renderer : Component
	{
		bool shown = true;

		public bool enabled
		{
			get => shown;
			set { if (shown != value) Engine.Print(gameObject.name, value ? "shown" : "hidden"); shown = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		Color tint = new Color(1, 1, 1, 1);

		public Color color
		{
			get => tint;
			set { tint = value; Engine.Print(gameObject.name, "color " + value); }
		}
	}

	public class ParticleSystem : Component
	{
		public int emitted;
		public bool isPlaying;
		bool emission = true;
		float speed = 1;

		public bool enableEmission
		{
			get => emission;
			set { emission = value; Engine.Print(gameObject.name, "particles emission " + (value ? "on" : "off")); }
		}

		public float playbackSpeed
		{
			get => speed;
			set { speed = value; Engine.Print(gameObject.name, "particles speed " + value); }
		}

		public void Emit(int count)
		{
			emitted += count;
			Engine.Print(gameObject.name, "particles emit " + count);
		}

		public void Play()
		{
			isPlaying = true;
			Engine.Print(gameObject.name, "particles play");
		}

		public void Stop()
		{
			isPlaying = false;
			Engine.Print(gameObject.name, "particles stop");
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown;

		public string text
		{
			get => shown;
			set { if (shown != value) Engine.Print(gameObject.name, "text " + value); shown = value; }
		}
	}
}
