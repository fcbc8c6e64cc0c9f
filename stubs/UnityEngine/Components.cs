// Stand-in for UnityEngine's built-in components and assets: Rigidbody, Collider, Collision, Camera, renderers,
// Material, Texture, audio and particles. They hold their state; nothing is simulated or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public float mass = 1f;
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force) { velocity += rotation * force / mass * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public Collision(Collider collider) { this.collider = collider; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Camera : Behaviour
	{
		public float aspect = 16f / 9f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;
		// The renderer's own material, made on first use.
		public Material material
		{
			get { if (own == null) own = new Material(); return own; }
			set { own = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		HashSet<string> keywords = new HashSet<string>();

		public Material() { name = "Material"; }

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
			keywords = new HashSet<string>(source.keywords);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string property, Color value) { colors[property] = value; }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { return floats.TryGetValue(property, out float f) ? f : 0f; }
		public void SetTexture(string property, Texture value) { textures[property] = value; }
		public Texture GetTexture(string property) { return textures.TryGetValue(property, out Texture t) ? t : null; }
		public void EnableKeyword(string keyword) { keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		// What was played, in order: the record the stand-in keeps instead of sound.
		public List<AudioClip> played = new List<AudioClip>();
		public void Play() { played.Add(clip); }
		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { played.Add(oneShot); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class ParticleSystem : Component { }
}
