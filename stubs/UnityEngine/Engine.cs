// Stand-in for the Unity engine's values, time, input, immediate-mode GUI, saved values and application calls: only what src/ and the host use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
}

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 operator * (Vector3 v, float f)
		{
			return new Vector3 (v.x * f, v.y * f, v.z * f);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			Quaternion q = new Quaternion (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		static Quaternion Axis (float degrees, float x, float y, float z)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (x * s, y * s, z * s, (float)Math.Cos (half));
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Axis (euler.y, 0, 1, 0) * Axis (euler.x, 1, 0, 0) * Axis (euler.z, 0, 0, 1);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// Always 0.02 times timeScale here, where Unity gives the real time of the last frame.
		/// </summary>
		public static float deltaTime {
			get { return 0.02f * timeScale; }
		}
	}

	public enum KeyCode
	{
		None,
		A,
		D
	}

	public static class Input
	{
		public static KeyCode held;

		/// <summary>
		/// Only one key can be held here, where Unity reports every held key.
		/// </summary>
		public static bool GetKey (KeyCode key)
		{
			return key == held;
		}
	}

	public class GUIStyle
	{
		public string name;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here, where Unity reports the actual screen size.
		/// </summary>
		public const int width = 1920;
		public const int height = 1080;
	}

	public static class GUI
	{
		public static Vector3? touch;
		public static bool touchBegan;
		public static readonly List<(string kind, Rect rect, string text, GUIStyle style)> drawn = new List<(string, Rect, string, GUIStyle)> ();

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			drawn.Add (("Button", position, text, style));
			if (touchBegan && position.Contains (touch.Value)) {
				touchBegan = false;
				return true;
			}
			return false;
		}

		public static bool RepeatButton (Rect position, string text, GUIStyle style)
		{
			drawn.Add (("RepeatButton", position, text, style));
			return touch.HasValue && position.Contains (touch.Value);
		}

		public static void Box (Rect position, string text, GUIStyle style)
		{
			drawn.Add (("Box", position, text, style));
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values last for one run, where Unity keeps them between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Level.next = index;
		}

		public static void OpenURL (string url)
		{
			// Only prints the address, where Unity opens it.
			Console.WriteLine ("open URL " + url);
		}
	}

	public static class Mathf
	{
		public static float Round (float f)
		{
			return (float)Math.Round (f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
