// A plain stand-in for the Unity engine's player loop, input and physics, and for the phone:
// it runs the scripts frame by frame on game time, and prints and records what the phone is asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The game time that each frame moves on, whatever the clock does.</summary>
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>What the phone was asked, in order: its activity's calls and the addresses opened.</summary>
		public static readonly List<string> phone = new List<string>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static int frame;
		static GameObject pressed;

		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			phone.Clear();
			frame = 0;
			Time.time = 0;
			pressed = null;
		}

		public static void Print(string name, string what) => Console.WriteLine($"[{Time.time,6:0.00}] {name}: {what}");

		/// <summary>A finger goes down at a point; the collider under it takes the press.</summary>
		public static void Press(Vector3 position)
		{
			Input.mousePosition = position;
			Input.down = true;
			pressed = Physics.Raycast(Camera.main.ScreenPointToRay(position), out RaycastHit hit) ? hit.collider.gameObject : null;
		}

		public static void Release(Vector3 position)
		{
			Input.mousePosition = position;
			Input.up = true;
		}

		public static void Frame()
		{
			frame++;
			Time.time = frame * step;
			Enable();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour b in scripts)
				if (b.enabledSeen && b.isActiveAndEnabled && !b.started) { b.started = true; b.Send("Start"); }
			if (Input.up && pressed != null && pressed.activeInHierarchy)
				foreach (MonoBehaviour b in pressed.components.OfType<MonoBehaviour>().ToList()) b.Send("OnMouseUp");
			foreach (MonoBehaviour b in scripts)
				if (b.started && b.isActiveAndEnabled) b.Send("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (coroutines.Contains(c) && frame >= c.frame && Time.time >= c.time - 0.001f) Advance(c);
			}
			Input.down = Input.up = false;
		}

		static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		/// <summary>
		/// Scripts that have become active since they were last seen get OnEnable; not before the first
		/// frame, so that a scene is laid out with its fields set first, as a loaded one is.
		/// </summary>
		internal static void Enable()
		{
			if (frame == 0) return;
			foreach (MonoBehaviour b in Scripts())
			{
				if (!b.isActiveAndEnabled) b.enabledSeen = false;
				else if (!b.enabledSeen) { b.enabledSeen = true; b.Send("OnEnable"); }
			}
		}

		internal static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			c.frame = frame + 1;
			c.time = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}

	internal class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal int frame;
		internal float time;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime => Engine.step;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool down, up;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Finds the collider of an active object under the ray, the nearest along it where several are.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject g in Engine.objects)
			{
				Collider c = g.activeInHierarchy ? g.GetComponent<Collider>() : null;
				if (c != null && c.Contains(ray.origin) && (hit.collider == null || g.transform.position.z < hit.collider.transform.position.z))
					hit.collider = c;
			}
			return hit.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("log", message?.ToString());
	}

	/// <summary>The phone: it is no editor, so the scripts call it as on the device.</summary>
	public static class Application
	{
		public static bool isEditor => false;

		public static void OpenURL(string url)
		{
			Engine.phone.Add("OpenURL " + url);
			Engine.Print("phone", "open " + url);
		}
	}

	/// <summary>
	/// The phone's Java side: UnityPlayer's currentActivity, whose calls (Vibrate, Flash, Share, Rate,
	/// More, reklama_Home_NoAdmob) are printed and recorded. It shows no advert and vibrates nothing.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string name;

		public AndroidJavaObject(string name) { this.name = name; }

		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);

		public void Call(string methodName, params object[] args)
		{
			Engine.phone.Add(methodName);
			Engine.Print(name, methodName);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
