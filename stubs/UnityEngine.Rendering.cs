/*
 * Stand-in for the Unity engine's camera, animation, audio and rendering types: nothing is drawn or
 * heard. A camera keeps its field of view and converts viewport points; an Animator keeps the state
 * played; an AudioSource prints the clip it plays; a Material keeps its floats; Sprite and
 * Texture2D keep their sizes.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main => Engine.roots.ToArray ().SelectMany (r => r.Hierarchy ())
			.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		public Vector3 ScreenToViewportPoint (Vector3 p) => new Vector3 (p.x / Screen.width, p.y / Screen.height, p.z);

		public Vector3 ViewportToWorldPoint (Vector3 p)
		{
			float h = p.z * Mathf.Sin (fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos (fieldOfView * Mathf.Deg2Rad / 2);
			float w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3 ((p.x - 0.5f) * 2 * w, (p.y - 0.5f) * 2 * h, p.z);
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>The state played last.</summary>
		public string state;
		public void Play (string stateName) => state = stateName;
		public void Play (string stateName, int layer, float normalizedTime) => state = stateName;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play () => Engine.Print ("sound: " + clip.name);
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float> ();
		public Material (string name) { this.name = name; }
		public void SetFloat (string property, float value) => floats [property] = value;
		public float GetFloat (string property) => floats.TryGetValue (property, out var v) ? v : 0;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class LightmapData { }

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public enum FilterMode { Point, Bilinear, Trilinear }

	public class Texture2D : Object
	{
		public int width, height;
		public FilterMode filterMode;
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
	}
}
