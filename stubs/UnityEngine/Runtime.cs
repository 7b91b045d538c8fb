// Stand-in for the engine's (UnityEngine's) services: Time, Input, PlayerPrefs, Application, Screen, Camera, Debug,
// and state-only audio, animation, sprites, textures and GUI (no renderer, no sound).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		internal static void Advance(float frame) { deltaTime = frame * timeScale; time += deltaTime; }
		internal static void Reset() { timeScale = 1; deltaTime = 0; time = 0; }
	}

	public enum KeyCode { Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, A, D, P, W }

	/// <summary>Keys, buttons and axes as the host holds them; a press counts as down for one frame.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		/// <summary>Host side: holds or lets go of a key (KeyCode name) or a virtual button ("Jump", "Attack", "Left", "Right").</summary>
		public static void Set(string key, bool hold)
		{
			if (hold && held.Add(key)) down.Add(key);
			if (!hold && held.Remove(key)) up.Add(key);
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); }

		public static bool GetKey(KeyCode k) { return held.Contains(k.ToString()); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k.ToString()); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k.ToString()); }
		public static bool GetButton(string b) { return held.Contains(b); }
		public static bool GetButtonDown(string b) { return down.Contains(b); }
		/// <summary>
		/// The result jumps straight to -1, 0 or 1 with no smoothing, as Unity's GetAxisRaw would.
		/// An unknown axis name gives 0 here, where Unity throws.
		/// </summary>
		public static float GetAxis(string axis)
		{
			if (axis == "Horizontal") return Pair("RightArrow", "D", "Right") - Pair("LeftArrow", "A", "Left");
			if (axis == "Vertical") return Pair("UpArrow", "W", "Up") - Pair("DownArrow", "S", "Down");
			return 0;
		}
		static float Pair(params string[] keys) { return keys.Any(held.Contains) ? 1 : 0; }
	}

	/// <summary>Ints and floats kept in a file, so they outlive a run.</summary>
	public static class PlayerPrefs
	{
		public static string FilePath = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string[] p in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
						values[p[0]] = p[1] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : int.Parse(p[2], CultureInfo.InvariantCulture);
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		/// <summary>
		/// Values reach the file only through this call. Unity also saves PlayerPrefs on its own
		/// when the application quits.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + (kv.Value is float ? "f" : "i") + "\t" + ((IFormattable)kv.Value).ToString(null, CultureInfo.InvariantCulture)));
		}
		/// <summary>Host side: forgets what was read, so the next read comes from the file (another run).</summary>
		public static void Reload() { values = null; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>Every URL the game opened, in order.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { EngineHost.RequestLoad(name); return new AsyncOperation(); }
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
		public static void Quit() { EngineHost.Quit(); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
		/// <summary>
		/// The point is simply scaled by 1/100 from the camera's position, with z added on. Unity's
		/// result depends on the camera's projection and orientation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + new Vector3(p.x / 100, p.y / 100, p.z); }
	}

	public static class Debug
	{
		/// <summary>
		/// Messages are dropped, whereas Unity writes them to the console and log.
		/// </summary>
		public static void Log(object message) { }
	}

	public class AudioSource : Behaviour
	{
		public bool loop, isPlaying;
		/// <summary>
		/// No clip plays, so isPlaying stays true until Stop or Pause. In Unity it turns false when
		/// a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>The animator's parameters only; no clips run.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0; }
	}

	public class Sprite : Object { }
	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public enum TextureFormat { RGB24 }
	/// <summary>A blank image of a size; nothing draws into it.</summary>
	public class Texture : Object
	{
		public int width = 1, height = 1;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		/// <summary>
		/// This returns zeroed bytes sized width times height, not an encoded PNG as Unity would.
		/// </summary>
		public byte[] EncodeToPNG() { return new byte[width * height]; }
	}

	public enum ScaleMode { StretchToFill }
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode mode, bool alphaBlend, float aspect) { }
	}

	public enum TextAnchor { UpperCenter }

	/// <summary>Reads local files only: there is no network.</summary>
	public class WWW : YieldInstruction
	{
		public string text = "";
		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (File.Exists(path)) text = File.ReadAllText(path);
		}
	}

	public class WWWForm
	{
		public readonly Dictionary<string, object> fields = new Dictionary<string, object>();
		public void AddField(string name, string value) { fields[name] = value; }
		public void AddBinaryData(string name, byte[] data, string fileName) { fields[name] = data; }
	}
}
