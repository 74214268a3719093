// Stand-in for the Unity engine (UnityEngine): its value types, enums and GUI styles, plain, with
// only the members that the scripts call. No real rotation maths: a rotation is its Euler angles.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return "(" + Engine.Show(x) + ", " + Engine.Show(y) + ", " + Engine.Show(z) + ")";
		}
	}

	/// <summary>Held as Euler angles; multiplying adds them.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion { eulerAngles = a.eulerAngles + b.eulerAngles };
		}

		public override string ToString () {
			return eulerAngles.ToString();
		}
	}

	/// <summary>Only the scale is kept: GUI maps the mouse point with it.</summary>
	public struct Matrix4x4 {
		internal Vector3 scale;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { scale = s };
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return "(" + Engine.Show(x) + ", " + Engine.Show(y) + ", " + Engine.Show(width) + ", " + Engine.Show(height) + ")";
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Only these four keys exist here, so the host's Enum.Parse rejects every other key name,
	/// whereas Unity's KeyCode has many more members.
	/// </summary>
	public enum KeyCode { Space, Escape, RightArrow, LeftArrow }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	[Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}
}
