// Stand-in for UnityEngine's static services (the engine is not here): Mathf, Random, Time, Debug, Input, KeyCode, Screen, Application, SystemInfo, RenderSettings, GUI, Resources, TextAsset, and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Epsilon = float.Epsilon;
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Sign(float f) { return f >= 0 ? 1f : -1f; }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float MoveTowards(float current, float target, float maxDelta) { return Math.Abs(target - current) <= maxDelta ? target : current + Sign(target - current) * maxDelta; }
		public static bool Approximately(float a, float b) { return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1.1e-44f); }
		public static float Repeat(float t, float length) { return Clamp(t - Floor(t / length) * length, 0, length); }
		public static float PingPong(float t, float length) { t = Repeat(t, length * 2f); return length - Math.Abs(t - length); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		// Max is exclusive for ints (max <= min gives min), inclusive for floats.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// NextDouble is always below 1, so this never returns max. Random.value below never
		/// returns 1 either. Unity can return the upper bound for floats.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Time
	{
		static float scale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// This is not smoothed: it always equals deltaTime, unlike in Unity.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		/// <summary>
		/// This is frame time summed by Advance, not wall-clock time as in Unity, so it only
		/// changes when the host advances a frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		internal static float levelLoadTime;
		public static float timeScale
		{
			get { return scale; }
			set { scale = Math.Max(0f, value); }
		}
		internal static void Reset()
		{
			scale = 1f; deltaTime = unscaledDeltaTime = time = unscaledTime = levelLoadTime = 0f; frameCount = 0; fixedDeltaTime = 0.02f;
		}
		internal static void Advance(float frame)
		{
			frameCount++;
			unscaledDeltaTime = frame;
			deltaTime = frame * scale;
			unscaledTime += frame;
			time += deltaTime;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Write(Console.Out, message); }
		public static void LogWarning(object message) { Write(Console.Out, message); }
		public static void LogError(object message) { Write(Console.Error, message); }
		public static void LogException(Exception e) { Write(Console.Error, e); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		static void Write(TextWriter w, object message)
		{
			if (!EngineHost.Quiet)
				w.WriteLine(message == null ? "Null" : message.ToString());
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Mouse0 = 323, Mouse1, Mouse2
	}

	// Keys and the mouse (button 0 doubles as the single touch) as the host sets them through EngineHost.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static Vector3 mouse;
		internal static bool mouseHeld, mouseHeldLast, mouseSet, mouseSetHeld;
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read false, unlike in Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseHeldLast; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseHeldLast; }
		public static bool anyKeyDown { get { return down.Count > 0 || GetMouseButtonDown(0); } }
		public static int touchCount { get { return mouseHeld || mouseHeldLast ? 1 : 0; } }
		// Called at the start of each frame: keys pressed since the last frame are down for this frame only.
		internal static void BeginFrame()
		{
			up.Clear();
			up.UnionWith(held);
			held.Clear();
			down.Clear();
			down.UnionWith(pressed);
			held.UnionWith(pressed);
			pressed.Clear();
			mouseHeldLast = mouseHeld;
			if (mouseSet)
			{
				mouseHeld = mouseSetHeld;
				mouseSet = false;
			}
		}
		internal static void Reset()
		{
			pressed.Clear(); down.Clear(); held.Clear(); up.Clear();
			mouse = Vector3.zero;
			mouseHeld = mouseHeldLast = mouseSet = mouseSetHeld = false;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain writable fields with fixed defaults. In Unity, width and height are
		/// read-only and report the real screen size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11, IPhonePlayer = 8 }

	public static class Application
	{
		public static readonly string[] SceneNames = { "UIScene", "GameScene" };
		public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
		/// <summary>
		/// This always reports Android and isEditor always reports false. Unity reports the
		/// platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate = 60;
		public static string loadedLevelName { get { return EngineHost.CurrentScene; } }
		public static int loadedLevel { get { return Array.IndexOf(SceneNames, EngineHost.CurrentScene); } }
		public static void LoadLevel(string name) { EngineHost.LoadSceneFromScript(name); }
		public static void LoadLevel(int index) { EngineHost.LoadSceneFromScript(SceneNames[index]); }
		/// <summary>
		/// OpenURL and Quit only record the request for the host. Unity opens the URL and quits the
		/// player.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.LastOpenedUrl = url; }
		public static void Quit() { EngineHost.QuitRequested = true; }
	}

	// A fixed mid-range Android phone.
	public static class SystemInfo
	{
		public static string deviceModel { get { return "Generic Android Phone"; } }
		public static string deviceUniqueIdentifier { get { return "0123456789abcdef"; } }
		public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0"; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static string operatingSystem { get { return "Android OS 6.0 / API-23"; } }
		public static int processorCount { get { return 4; } }
		public static string processorType { get { return "ARMv7 VFPv3 NEON"; } }
		public static bool supports3DTextures { get { return true; } }
		public static bool supportsImageEffects { get { return true; } }
		public static int supportsStencil { get { return 1; } }
		public static int systemMemorySize { get { return 2048; } }
	}

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode = FogMode.Linear;
		public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogStartDistance = 0f;
		public static float fogEndDistance = 300f;
		public static float fogDensity = 0.01f;
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static Material skybox;
	}

	// Immediate-mode GUI: OnGUI is not called here and nothing is drawn.
	public class GUI
	{
		public static void Label(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public byte[] bytes { get; private set; }
		public TextAsset() { text = ""; bytes = new byte[0]; }
		public TextAsset(string text) { this.text = text; bytes = System.Text.Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] data)
		{
			bytes = data;
			text = System.Text.Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
		}
		public override string ToString() { return text; }
	}

	// Prefabs come from the host's table (EngineHost.GetPrefab); text files from Resources/ next to the build output.
	public static class Resources
	{
		static readonly string[] TextExtensions = { ".txt", ".json", ".csv", ".bytes", ".xml" };
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
				return LoadText(path);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = EngineHost.GetPrefab(path);
				return go == null ? null : go.GetComponent(type);
			}
			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject go = EngineHost.GetPrefab(path);
				if (go != null || type == typeof(GameObject))
					return go;
				return LoadText(path);
			}
			// Any other asset type, such as a material or a texture, always gives null here. Unity
			// can load those types.
			return null;
		}
		static TextAsset LoadText(string path)
		{
			foreach (string ext in TextExtensions)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file))
				{
					TextAsset t = new TextAsset(File.ReadAllBytes(file));
					t.name = Path.GetFileName(path);
					return t;
				}
			}
			return null;
		}
		/// <summary>
		/// This does nothing and returns void. Unity's UnloadUnusedAssets starts an unload and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute() { }
		public TextAreaAttribute(int minLines, int maxLines) { }
	}
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute() { }
		public SpaceAttribute(float height) { }
	}
}
