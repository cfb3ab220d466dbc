// Stand-in for the Unity 4 engine's audio, animation and rendering components: audio prints one
// line for each sound it would play; nothing is drawn, components and materials keep the values
// set on them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float pitch = 1, volume = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;

		public void Play() { Debug.Log("AudioSource on " + name + " plays " + ClipName(clip)); }
		public void PlayOneShot(AudioClip oneShot) { Debug.Log("AudioSource on " + name + " plays once " + ClipName(oneShot)); }
		public void Stop() { Debug.Log("AudioSource on " + name + " stops " + ClipName(clip)); }

		static string ClipName(AudioClip c) { return c ? c.name : "(no clip)"; }
	}

	public class Animation : Behaviour
	{
		string current;
		public bool isPlaying { get { return current != null; } }
		public bool IsPlaying(string name) { return current == name; }
		public bool Play() { current = ""; return true; }
		public bool Play(string animation) { current = animation; return true; }
		public void CrossFade(string animation) { current = animation; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Shader : Object
	{
		public bool isSupported = true;
	}

	public class Texture : Object { }

	public class RenderTexture : Texture { }

	public class Material : Object
	{
		Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public Texture GetTexture(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? v as Texture : null; }
		public float GetFloat(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) && v is float ? (float)v : 0; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
