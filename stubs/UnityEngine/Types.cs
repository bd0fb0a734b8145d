// A stand-in for the Unity engine: the plain types, components and services that the game uses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>The device the build runs on; the desktop player unless set.</summary>
	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// In Unity, Application.platform is read-only; here it is a field that the example and
		/// tests set, left as the desktop player otherwise.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only raises the flag and plays nothing, and isPlaying never turns false again,
		/// unlike Unity's.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class Animator
	{
		/// <summary>A stable hash of the name.</summary>
		public static int StringToHash(string name)
		{
			int hash = 0;
			foreach (char c in name)
				hash = unchecked(hash * 31 + c);
			return hash;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>max is exclusive.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static void InitState(int seed) { random = new System.Random(seed); }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class SpaceAttribute : Attribute { }
	public class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
