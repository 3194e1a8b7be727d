// Stand-in for the Unity engine's view of the phone: Time, Input (mouse as in the editor, no
// touches), the on-screen keyboard, Screen, Application (the editor's play mode), PlayerPrefs,
// Resources, QualitySettings, Debug and the immediate-mode GUI. The host sets the screen, the
// language, the finger and the keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Host calls (SetFinger, PressKey, Type, UseFile) set the state that the game reads back
	/// through Unity's usual static members, and the internal Advance, EndFrame and Reset methods
	/// move or clear that state between frames and scenes. KeyCode holds only None and Escape,
	/// where Unity's has every key.
	/// </summary>
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian,
		SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time
	{
		internal static double timeAsDouble;
		internal static bool inFixedStep;
		static float frameDelta;
		static double realTime;

		public static float timeScale = 1;
		public static float time { get { return (float)timeAsDouble; } }
		/// <summary>Inside FixedUpdate it is the fixed step, as in Unity.</summary>
		public static float deltaTime { get { return inFixedStep ? Engine.FixedTime * timeScale : frameDelta; } }
		public static float realtimeSinceStartup { get { return (float)realTime; } }

		internal static void Advance(float realSeconds)
		{
			realTime += realSeconds;
			frameDelta = realSeconds * timeScale;
			timeAsDouble += frameDelta;
		}
		internal static void Reset()
		{
			timeAsDouble = realTime = 0;
			frameDelta = 0;
			timeScale = 1;
			inFixedStep = false;
		}
	}

	public static class Input
	{
		static bool held, wasHeld;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		/// <summary>Empty, as in the editor: the finger is the mouse.</summary>
		public static Touch[] touches { get { return new Touch[0]; } }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		/// <summary>The host: where the finger is and whether it touches the screen this frame.</summary>
		public static void SetFinger(Vector3 position, bool down)
		{
			mousePosition = position;
			held = down;
		}
		/// <summary>The host: a key goes down in the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		internal static void EndFrame()
		{
			wasHeld = held;
			keysDown.Clear();
		}
		internal static void Reset()
		{
			held = wasHeld = false;
			keysDown.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard open;
		int doneFrame = int.MaxValue;

		public string text;
		/// <summary>The typed text is there a frame before the keyboard reports done.</summary>
		public bool done { get { return Engine.frameCount >= doneFrame; } }

		public static TouchScreenKeyboard Open(string text)
		{
			open = new TouchScreenKeyboard { text = text };
			Console.WriteLine("[Keyboard] open: \"" + text + "\"");
			return open;
		}

		/// <summary>The host: types into the open keyboard and closes it. False when none is open.</summary>
		public static bool Type(string text)
		{
			if (open == null)
			{
				return false;
			}
			open.text = text;
			open.doneFrame = Engine.frameCount + 1;
			open = null;
			return true;
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static bool autorotateToLandscapeLeft;
		public static bool autorotateToLandscapeRight;
		public static bool autorotateToPortrait;
		public static bool autorotateToPortraitUpsideDown;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		/// <summary>The stand-in plays the editor's play mode.</summary>
		public static bool isEditor { get { return true; } }
		public static string loadedLevelName = "Game";
		public static bool quitRequested;

		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
		/// <summary>
		/// Sets quitRequested, which ends the host's read loop, whereas Unity ignores Quit in the
		/// editor.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[Application] Quit");
			quitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>The host: keeps the values in this file between runs.</summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length == 3)
				{
					values[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
						: p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(p[2]);
				}
			}
		}

		/// <summary>
		/// Every Set and DeleteKey rewrites the whole file at once, whereas Unity writes its prefs
		/// on Save or on quit.
		/// </summary>
		static void Set(string key, object value)
		{
			values[key] = value;
			Save();
		}

		static void Save()
		{
			if (file == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string text = kv.Value is string s ? Uri.EscapeDataString(s) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				lines.Add(kv.Key + "\t" + type + "\t" + text);
			}
			File.WriteAllLines(file, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T t ? t : defaultValue;
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteKey(string key)
		{
			values.Remove(key);
			Save();
		}
		public static void DeleteAll()
		{
			values.Clear();
			// Also forgets the file without rewriting it, so later sets stay in memory only until
			// UseFile is called again; Unity's DeleteAll clears the stored prefs.
			file = null;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		/// <summary>Finds Resources/PATH.mat, .png or .txt beside the program; the same asset each time.</summary>
		public static Object Load(string path)
		{
			Object asset;
			if (cache.TryGetValue(path, out asset))
			{
				return asset;
			}
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".mat"))
			{
				asset = new Material { name = name };
			}
			else if (File.Exists(file + ".png"))
			{
				// A blank 1x1 texture rather than the image's pixels, which Unity would load.
				asset = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = name };
			}
			else if (File.Exists(file + ".txt"))
			{
				asset = new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			}
			if (asset != null)
			{
				cache[path] = asset;
			}
			return asset;
		}
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>Immediate-mode GUI: nothing is drawn, so no button is ever clicked.</summary>
	public static class GUI
	{
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
	}
}
