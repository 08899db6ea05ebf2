// Stand-in for UnityEngine's rendering and sound components (the engine is not here): Renderer, Material, Shader, Texture, Mesh, MeshFilter, Camera, ParticleSystem,
// AudioSource, AudioClip, AudioListener. They hold their state (colour, playing, volume...) and draw or sound nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Renderer.material and MeshFilter.mesh split shared from per-object copies as Unity does, and
	/// the other types only hold the values set on them, with a few members doing less than Unity,
	/// as noted at each.
	/// </summary>
	public class Texture : Object
	{
		public int width = 256, height = 256;
	}

	public sealed class Shader : Object
	{
		/// <summary>
		/// Always returns a new Shader with the given name, never null; Unity returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	// Named properties are kept per material; color is "_Color", mainTexture "_MainTex".
	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = 2000;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			renderQueue = source.renderQueue;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			foreach (KeyValuePair<string, object> p in source.props)
				props[p.Key] = p.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public bool HasProperty(string name) { return props.ContainsKey(name); }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { object v; return props.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { object v; return props.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetInt(string name, int value) { props[name] = (float)value; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public Vector4 GetVector(string name) { object v; return props.TryGetValue(name, out v) && v is Vector4 ? (Vector4)v : Vector4.zero; }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public Texture GetTexture(string name) { object v; return props.TryGetValue(name, out v) ? v as Texture : null; }
	}

	// A new renderer has a default material with a blank texture, so placeholder objects read like the assets they stand for.
	// Reading material gives the renderer its own copy of the shared material, as in Unity.
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public bool receiveShadows = true;
		Material shared = new Material { name = "Default-Material", mainTexture = new Texture { name = "" } };
		bool instanced;

		public Material sharedMaterial
		{
			get { return shared; }
			set { shared = value; instanced = false; }
		}
		public Material material
		{
			get
			{
				if (!instanced && shared != null)
				{
					shared = new Material(shared) { name = shared.name + " (Instance)" };
					instanced = true;
				}
				return shared;
			}
			set { shared = value; instanced = true; }
		}
		public Material[] sharedMaterials
		{
			get { return shared == null ? new Material[0] : new[] { shared }; }
			// Only the first material is kept, and reading gives at most one; Unity keeps the
			// whole array.
			set { sharedMaterial = value.Length > 0 ? value[0] : null; }
		}
		public Material[] materials
		{
			get { return material == null ? new Material[0] : new[] { material }; }
			set { material = value.Length > 0 ? value[0] : null; }
		}
		/// <summary>
		/// Unity counts a renderer visible when some camera sees it; here it only needs to be
		/// enabled and active in the hierarchy.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		/// <summary>
		/// Unity takes these bounds from the rendered mesh; here they are a box of lossyScale size
		/// centred on the position.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class MeshRenderer : Renderer { }

	public sealed class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		// Like Unity, reading gives a copy and assigning copies in.
		public Vector3[] vertices
		{
			get { return (Vector3[])verts.Clone(); }
			set { verts = (Vector3[])value.Clone(); }
		}
		public int vertexCount { get { return verts.Length; } }
		/// <summary>
		/// Both do nothing here; Unity computes normals and bounds from the vertices.
		/// </summary>
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
		public void Clear() { verts = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; }
		internal Mesh Copy()
		{
			return new Mesh { name = name + " Instance", verts = verts, triangles = (int[])triangles.Clone(), uv = (Vector2[])uv.Clone(), colors = (Color[])colors.Clone() };
		}
	}

	// Reading mesh gives the filter its own copy of the shared mesh (an empty mesh when there is none), as in Unity.
	public class MeshFilter : Component
	{
		Mesh shared;
		bool instanced;
		public Mesh sharedMesh { get { return shared; } set { shared = value; instanced = false; } }
		public Mesh mesh
		{
			get
			{
				if (!instanced)
				{
					shared = shared == null ? new Mesh() : shared.Copy();
					instanced = true;
				}
				return shared;
			}
			set { shared = value; instanced = true; }
		}
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	// Screen mapping is a plain linear one around the camera's position (rotation and perspective ignored):
	// orthographicSize world units from the centre to the top edge of Screen.height pixels; z is the distance along world z.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, aspect = 16f / 9f;
		public bool orthographic;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public int cullingMask = -1;
		public LayerMask eventMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled)
						list.Add((Camera)o);
				return list.ToArray();
			}
		}
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3((s.x - Screen.width / 2f) / PixelsPerUnit + c.x, (s.y - Screen.height / 2f) / PixelsPerUnit + c.y, s.z + c.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z)); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
	}

	// Playing state only; Play on an object's system plays its child systems too, as in Unity.
	public class ParticleSystem : Component
	{
		bool playing, paused;
		public float playbackSpeed = 1f, startSize = 1f, startLifetime = 5f, startSpeed = 5f, duration = 5f;
		public Color startColor = Color.white;
		public bool loop = true, playOnAwake = true;
		public bool isPlaying { get { return playing && !paused; } }
		public bool isPaused { get { return paused; } }
		public bool isStopped { get { return !playing; } }
		public bool IsAlive() { return playing; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { ForAll(withChildren, p => { p.playing = true; p.paused = false; }); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { ForAll(withChildren, p => { p.playing = false; p.paused = false; }); }
		public void Pause() { ForAll(true, p => p.paused = p.playing); }
		/// <summary>
		/// Clear, Emit and Simulate do nothing here; in Unity they remove, emit or advance
		/// particles.
		/// </summary>
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public void Simulate(float t) { }
		void ForAll(bool withChildren, Action<ParticleSystem> a)
		{
			if (!withChildren)
				a(this);
			else
				foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
					a(p);
		}
	}

	public class AudioClip : Object
	{
		public int samples = 44100, channels = 1, frequency = 44100;
		public float length { get { return (float)samples / frequency; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	// Keeps what plays and at which volume. A clip that does not loop stops after its length (unscaled frames), as far as isPlaying tells.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public AudioClip lastOneShot;
		public float lastOneShotScale;
		bool playing, paused;
		float startedAt;

		public bool isPlaying
		{
			get
			{
				if (playing && !paused && !loop && clip != null && Time.unscaledTime - startedAt >= clip.length)
					playing = false;
				return playing && !paused;
			}
		}
		public void Play()
		{
			playing = true;
			paused = false;
			startedAt = Time.unscaledTime;
		}
		public void PlayDelayed(float delay)
		{
			Play();
			startedAt += delay;
		}
		public void Stop() { playing = paused = false; }
		public void Pause() { paused = playing; }
		public void UnPause() { paused = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShot = clip;
			lastOneShotScale = volumeScale;
		}
		/// <summary>
		/// Does nothing here; Unity plays the clip from a temporary object placed at position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
