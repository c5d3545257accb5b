// Stand-in for the Unity engine, which can't be had here: its values, input, clock, screen and application,
// as far as src/ calls them. Input and the clock are set by Host.Frame; quitting and loading a level are
// only recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		/// <summary>
		/// A zero vector gives NaN components here, where Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));

		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString () {
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// The comparison here is exact, where Unity compares colours within a small tolerance.
		/// </summary>
		public static bool operator == (Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator != (Color x, Color y) => !(x == y);
		public override bool Equals (object other) => other is Color c && this == c;
		public override int GetHashCode () => HashCode.Combine(r, g, b, a);

		public override string ToString () {
			return $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
		}
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public enum KeyCode {
		Escape = 27, Space = 32, A = 97, D = 100, S = 115, T = 116, W = 119, Y = 121,
		RightShift = 303, LeftShift = 304, Mouse0 = 323
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

		internal static void Set (params KeyCode[] keys) {
			heldBefore = held;
			held = new HashSet<KeyCode>(keys);
		}

		public static bool GetKey (KeyCode key) => held.Contains(key);
		public static bool GetKeyDown (KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
		public static bool GetKeyUp (KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
		public static bool GetMouseButtonUp (int button) => GetKeyUp(KeyCode.Mouse0 + button);
	}

	public static class Time {
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen {
		public static int width { get; } = 1920;
		public static int height { get; } = 1080;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The max is never returned here, where Unity's float Range includes it.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Application {
		public static bool quitAsked { get; internal set; }
		public static int levelAsked { get; internal set; } = -1;

		public static void Quit () {
			quitAsked = true;
		}

		public static void LoadLevelAsync (int index) {
			levelAsked = index;
		}
	}
}
