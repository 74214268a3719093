// Stand-in for the Unity engine (UnityEngine): its static services (GUI, Physics, PlayerPrefs,
// Application, Screen, Input, Time, Debug, Gizmos, Mathf), plain, with only the members that the
// scripts call. GUI draws nothing: each call adds a line to the frame's screen list.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class GUI {
		static GUISkin current;
		static readonly GUISkin defaultSkin = new GUISkin();

		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		/// <summary>Set to null, it gives the default skin.</summary>
		public static GUISkin skin {
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw("Label", position, text);
		}

		public static void Box (Rect position, string text, GUIStyle style) {
			Draw("Box", position, text);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw("DrawTexture", position, image?.name);
		}

		/// <summary>True in the frame of a click inside it.</summary>
		public static bool Button (Rect position, string text) {
			return Button(position, text, null);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			Draw("Button", position, text);
			return Engine.mouseClicked && Inside(position);
		}

		/// <summary>True in every frame that the mouse is held inside it.</summary>
		public static bool RepeatButton (Rect position, string text, GUIStyle style) {
			Draw("RepeatButton", position, text);
			return Engine.mouseHeld && Inside(position);
		}

		static bool Inside (Rect r) {
			float x = Engine.mousePosition.x / matrix.scale.x;
			float y = Engine.mousePosition.y / matrix.scale.y;
			return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}

		static void Draw (string what, Rect position, string text) {
			Engine.screen.Add(what + " " + position + " " + text);
		}
	}

	/// <summary>The only thing a ray can hit is a flat ground at y = 0.</summary>
	public static class Physics {
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 unit = direction * (1 / direction.magnitude);
			if (origin.y < 0 || unit.y >= 0 || origin.y / -unit.y > maxDistance)
				return false;
			hitInfo.point = origin + unit * (origin.y / -unit.y);
			return true;
		}
	}

	/// <summary>Kept in memory; a missing key reads 0.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static int GetInt (string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static float GetFloat (string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void DeleteAll () { values.Clear(); }
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;

		/// <summary>The scene loads after the current frame.</summary>
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}

		public static void Quit () {
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine("Application.OpenURL " + url + " (nothing is opened here)");
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	/// <summary>Reads the input state that the host sets on Engine.</summary>
	public static class Input {
		public static Vector3 acceleration;

		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains(key); }
		public static bool GetKey (KeyCode key) { return Engine.keysHeld.Contains(key); }
		public static float GetAxis (string axisName) { return Engine.axes.TryGetValue(axisName, out float v) ? v : 0; }
	}

	/// <summary>time and deltaTime are scaled: they stand while timeScale is 0.</summary>
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print(message?.ToString());
		}
	}

	public static class Gizmos {
		public static void DrawSphere (Vector3 center, float radius) {
			Console.WriteLine("Gizmos.DrawSphere at " + center + " radius " + Engine.Show(radius));
		}
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
	}
}
