// Stand-in for the Unity engine's built-in components and assets. Physics, rendering and audio are
// data only: what the engine would compute (velocity, wheel rpm, grounding) is a field that the
// host sets, and what would draw or play is recorded in Host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float drag;
		// A sleeping body is at rest.
		public void Sleep() => velocity = new Vector3();
	}

	public class Collider : Component { }

	public class PhysicMaterial : Object { }

	public class BoxCollider : Collider
	{
		public Vector3 center, size;
		public PhysicMaterial material;
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, brakeTorque, steerAngle, mass = 1;
		public bool isGrounded;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { sidewaysSlip = StandIn.Host.Slips.GetValueOrDefault(this) };
			return isGrounded;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		// Like the engine, reading gives a copy.
		public Vector3[] vertices { get => (Vector3[])points.Clone(); set => points = (Vector3[])value.Clone(); }
		public Vector2[] uv;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class ParticleRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float[] layerCullDistances;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color;
		public Texture texture;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1;
		public void PlayOneShot(AudioClip clip) => StandIn.Host.Played.Add((this, clip));
		public void Play() => StandIn.Host.Played.Add((this, clip));
		public void Pause() { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
