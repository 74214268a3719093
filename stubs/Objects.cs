// Stand-in for the Unity engine (UnityEngine): its objects and components, plain, with only the
// members that the scripts call. No renderer, no physics engine: rpm and slip are plain fields.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static implicit operator bool (Object exists) {
			return exists != null;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}

		/// <summary>A new active object named after the original, at that place; no components copied.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void DontDestroyOnLoad (Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>Active when it and all its parents are.</summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public void SetActiveRecursively (bool state) {
			foreach (Component t in GetComponentsInChildren(typeof(Transform)))
				t.gameObject.activeSelf = state;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		public Component AddComponent (Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Components of that type on this object and on every object below it.</summary>
		public Component[] GetComponentsInChildren (Type type) {
			List<Component> found = new List<Component>();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					found.Add(c);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		/// <summary>Calls the method on every script of this object, whatever its access.</summary>
		public void SendMessage (string methodName) {
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= c is MonoBehaviour && Engine.Call(c, methodName);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && go.name == name)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag (string tag) {
			return gameObject.CompareTag(tag);
		}

		public void SendMessage (string methodName) {
			gameObject.SendMessage(methodName);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine(this, routine);
		}
	}

	/// <summary>Place without rotation maths: a child's place is its parent's plus its local place.</summary>
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 up { get { return Vector3.up; } }

		public Vector3 TransformPoint (Vector3 point) {
			return position + point;
		}

		public void Rotate (Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}
	}

	/// <summary>Mass 1: a force changes the velocity by force x deltaTime.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float drag;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		public void AddForce (float x, float y, float z) {
			velocity = velocity + new Vector3(x, y, z) * Time.deltaTime;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	/// <summary>rpm and sidewaysSlip are what physics would produce; here the host sets them.</summary>
	public class WheelCollider : Collider {
		public float rpm;
		public float motorTorque;
		public float steerAngle;
		public Vector3 center;
		public float suspensionDistance;
		public float radius;
		public float sidewaysSlip;

		/// <summary>The ground point is straight below the wheel, at y = 0.</summary>
		public bool GetGroundHit (out WheelHit hit) {
			Vector3 wheel = transform.TransformPoint(center);
			hit = new WheelHit { point = new Vector3(wheel.x, 0, wheel.z), sidewaysSlip = sidewaysSlip };
			return true;
		}
	}

	public struct WheelHit {
		public Vector3 point;
		public float sidewaysSlip;
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public class Collision {
	}

	/// <summary>The stand-in's speaker: playing prints the clip's name and the volume.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		float level = 1;

		/// <summary>Kept within 0..1, as the engine does.</summary>
		public float volume {
			get { return level; }
			set { level = Math.Clamp(value, 0f, 1f); }
		}

		public void Play () {
			isPlaying = true;
			Console.WriteLine("AudioSource plays " + clip?.name + " at volume " + Engine.Show(volume));
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine("AudioSource plays " + clip?.name + " once at volume " + Engine.Show(volume));
		}
	}

	/// <summary>Blank placeholders with a name.</summary>
	public class AudioClip : Object {
	}

	public class Texture : Object {
	}
}
