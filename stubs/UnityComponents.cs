// Stand-in for the Unity engine's physics, audio and render components (UnityEngine). Physics is
// data that the host program sets (velocities, wheel rpm, contacts); there is no solver, and
// Physics.Raycast meets flat ground at y = 0. Sounds and pictures are placeholders.
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
	}

	public class Collider : Component { }

	public class Collision {
		public Vector3 relativeVelocity;
	}

	public struct WheelFrictionCurve {
		public float stiffness;
	}

	public class WheelCollider : Collider {
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float steerAngle;
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
		public bool isGrounded;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1f };
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		/// <summary>Casts against the flat ground at y = 0.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float length = direction.magnitude;
			if(direction.y >= 0 || length == 0) return false;
			float along = origin.y / -direction.y * length;
			if(along < 0 || along > distance) return false;
			hitInfo.point = origin + direction * (along / length);
			return true;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public float minDistance = 1f;
		/// <summary>Every clip that PlayOneShot was asked for, in order.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			oneShots.Add(clip);
		}
	}

	public class AudioListener : Behaviour { }

	public class Material : Object {
		public Material () { }

		public Material (Material source) {
			name = source.name;
		}
	}

	public class Renderer : Behaviour {
		public Material material;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Texture2D : Object { }

	public class ParticleEmitter : Component {
		public Vector3 localVelocity;
	}
}
