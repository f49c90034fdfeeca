// Stand-in for the Unity engine: behaviours, invokes, coroutines, time, and the frame loop that
// Unity runs. Engine is this stand-in's own: the host calls Tick to run a frame and Reset between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		// Runs on scaled time, as Unity's invokes do; a name the class has no method for is logged.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			MethodInfo m = Method(methodName);
			if (m == null) {
				print("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Action call = null;
			call = () => {
				m.Invoke(this, null);
				if (repeatRate >= 0)
					Engine.Schedule(this, repeatRate, 0, call);
			};
			Engine.Schedule(this, time, 0, call);
		}

		// Runs the routine at once to its first yield; WaitForSeconds resumes it on scaled time,
		// anything else on the next frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Engine.Schedule(this, wait == null ? 0 : wait.seconds, wait == null ? 1 : 0, () => StartCoroutine(routine));
		}

		internal MethodInfo Method(string methodName)
		{
			return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime, time, fixedTime, timeScale = 1;
	}

	public static class Engine
	{
		class Timer { public MonoBehaviour owner; public float due; public int frame; public Action call; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static int frame;

		internal static void Schedule(MonoBehaviour owner, float delay, int frames, Action call)
		{
			timers.Add(new Timer { owner = owner, due = Time.time + delay, frame = frame + frames, call = call });
		}

		/// <summary>One frame of the given length: Awake and Start where due, the updates, then due invokes and coroutines.</summary>
		public static void Tick(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.fixedTime += Time.deltaTime;
			Run("Awake", b => !b.awoken, b => b.awoken = true);
			Run("Start", b => b.enabled && !b.started, b => b.started = true);
			Run("FixedUpdate", b => b.enabled && b.started, b => { });
			Run("Update", b => b.enabled && b.started, b => { });
			Run("LateUpdate", b => b.enabled && b.started, b => { });
			Timer due;
			while ((due = timers.Where(t => t.due <= Time.time && t.frame <= frame).OrderBy(t => t.due).FirstOrDefault()) != null) {
				timers.Remove(due);
				if (due.owner)
					due.call();
			}
		}

		static void Run(string method, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> mark)
		{
			foreach (MonoBehaviour b in objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())) {
				if (b && b.gameObject.activeInHierarchy && when(b)) {
					mark(b);
					b.Method(method)?.Invoke(b, null);
				}
			}
		}

		/// <summary>Unloads the scene: every object but those kept by DontDestroyOnLoad goes.</summary>
		public static void LoadScene()
		{
			objects.Where(g => !g.survivesLoad && g.transform.parent == null).ToList().ForEach(Object.Destroy);
		}

		public static void Reset()
		{
			objects.ToList().ForEach(g => g.survivesLoad = false);
			LoadScene();
			timers.Clear();
			Time.deltaTime = Time.time = Time.fixedTime = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			Application.loadedLevel = 0;
		}
	}
}
