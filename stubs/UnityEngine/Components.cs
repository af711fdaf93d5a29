// Stand-in for the Unity engine, not the engine itself: the components and assets that the game's
// scripts touch. Nothing is drawn or heard; each keeps the state the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>Position and rotation, kept relative to the parent as the engine keeps them.</summary>
	public class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		/// <summary>A new parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	/// <summary>A plain orthographic view: a screen point is taken in world units across the
	/// camera, and its ray runs along the camera's forward.</summary>
	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * new Vector3(position.x, position.y, 0), r * new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	/// <summary>An axis-aligned box of the given size about the object's position.</summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>How far along the ray the box starts, or -1 when the ray misses it.</summary>
		internal float Distance(Ray ray) {
			Vector3 c = transform.position;
			float[] from = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
			float[] dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] half = { size.x / 2, size.y / 2, size.z / 2 };
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(dir[i]) < 1e-6f) {
					if (Math.Abs(from[i]) > half[i]) return -1;
					continue;
				}
				float t1 = (-half[i] - from[i]) / dir[i], t2 = (half[i] - from[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	/// <summary>Remembers the clips played once and how often Play was called. There are no clip
	/// lengths here, so a source once played stays playing.</summary>
	public class AudioSource : Behaviour {
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public int plays;

		public bool isPlaying { get { return plays > 0; } }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		public void Play() { plays++; }
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
