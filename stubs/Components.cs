// Stand-in for Unity's camera, sound, light, rendering and material components: they keep their state, nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float depth;

		public static Camera main
		{
			get
			{
				return Engine.scene.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f), aspect = (float)Screen.width / Screen.height;
			var d = new Vector3((position.x / Screen.width * 2f - 1f) * t * aspect, (position.y / Screen.height * 2f - 1f) * t, 1f);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class AudioListener : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Light : Behaviour
	{
		float value = 1f;
		public float intensity { get { return value; } set { this.value = Mathf.Clamp(value, 0f, 8f); } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class LineRenderer : Renderer
	{
		public void SetWidth(float start, float end) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class MeshFilter : Component
	{
		Mesh meshValue;
		public Mesh mesh { get { return meshValue ? meshValue : meshValue = new Mesh(); } set { meshValue = value; } }
	}

	public class Shader : Object
	{
		public bool isSupported = true;
	}

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(Shader shader) { }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0f; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
