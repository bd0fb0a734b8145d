// A stand-in for the Unity engine: the frame loop that runs Start, Invoke and coroutines, and the
// game time. Unity has no public API for its loop, so Engine is this stand-in's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal static int frame;
		internal static double now;
		internal static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> coroutines = new List<Pending>();

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		/// <summary>Runs that many seconds in frames of FrameTime.</summary>
		public static void Step(float seconds)
		{
			for (int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001); frames > 0; frames--)
				Frame();
		}

		/// <summary>Destroys every object and clears time and pending calls, for a new scene.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in GameObject.all)
			{
				gameObject.destroyed = true;
				gameObject.components.ForEach(c => c.destroyed = true);
			}
			GameObject.all.Clear();
			starts.Clear();
			invokes.Clear();
			coroutines.Clear();
			frame = 0;
			now = 0;
			Time.timeScale = 1f;
		}

		static void Frame()
		{
			frame++;
			now += Time.deltaTime;
			foreach (MonoBehaviour behaviour in starts.ToList())
			{
				starts.Remove(behaviour);
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			Pending invoke;
			while ((invoke = invokes.Where(IsDue).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				invokes.Remove(invoke);
				invoke.owner.Call(invoke.method);
			}
			foreach (Pending coroutine in coroutines.Where(IsDue).ToList())
			{
				if (coroutines.Remove(coroutine))
					Resume(coroutine);
			}
		}

		// Not before the next frame; the small margin keeps a sum of frame times from missing its due time.
		static bool IsDue(Pending pending)
		{
			return pending.frame < frame && pending.due <= now + 1e-6;
		}

		internal static void Resume(Pending coroutine)
		{
			if (!coroutine.routine.MoveNext())
				return;
			coroutine.frame = frame;
			coroutine.due = now + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			coroutines.Add(coroutine);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
