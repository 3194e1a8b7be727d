// Plays Unity's part: loads the scene that Scene builds, runs the frames and turns typed lines
// into the finger, the keys and the phone's events; `look` prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	static readonly Vector3 Away = new Vector3(-100, -100, 0);

	public static void Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--screen")
			{
				string[] size = args[i + 1].Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
			else if (args[i] == "--language")
			{
				Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[i + 1]);
			}
		}
		PlayerPrefs.UseFile(Path.Combine(AppContext.BaseDirectory, "game.prefs"));
		Start();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Execute(line))
			{
				Console.WriteLine("? " + line);
			}
		}
	}

	/// <summary>Builds and loads the scene, then runs the first second.</summary>
	public static void Start()
	{
		Scene.Build();
		Engine.LoadScene();
		Engine.RunSeconds(1);
		Console.WriteLine("device: " + DeviceDetector.instance.deviceType);
	}

	/// <summary>One typed line; false when it is not understood.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "tap":
				return Tap(rest);
			case "swipe":
				return Swipe(words);
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				Engine.Frame();
				return true;
			case "type":
				return Settle(TouchScreenKeyboard.Type(rest));
			case "answer":
				return Settle(EtceteraAndroid.Answer(rest));
			case "cancel":
				return Settle(EtceteraAndroid.Cancel());
			case "rate":
				PluginManagerScript.Instance.RatePromptDue();
				return Settle(true);
			case "banner":
				PluginManagerScript.Instance.BannerChanged(rest == "on");
				return Settle(true);
			case "pause":
			case "resume":
				Engine.SendToAll("OnApplicationPause", words[0] == "pause");
				return Settle(true);
			case "wait":
				Engine.RunSeconds(float.Parse(rest, CultureInfo.InvariantCulture));
				return true;
			case "look":
				Console.Write(Look());
				return true;
		}
		return false;
	}

	static bool Settle(bool done)
	{
		Engine.RunSeconds(0.1f);
		return done;
	}

	/// <summary>The active object with this name, if any.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.objects)
		{
			if (go.name == name && go.active && go.inScene)
			{
				return go;
			}
		}
		return null;
	}

	/// <summary>Presses the object at its place on screen, lifts, and lets the press play out.</summary>
	static bool Tap(string name)
	{
		GameObject target = Find(name);
		if (target == null)
		{
			Console.WriteLine("nothing called " + name + " on screen");
			return true;
		}
		Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
		point.z = 0;
		Input.SetFinger(point, true);
		Engine.Frame();
		Input.SetFinger(point, false);
		Engine.Frame();
		Input.SetFinger(Away, false);
		Engine.RunSeconds(0.5f);
		return true;
	}

	/// <summary>swipe X Y X Y … SECONDS: the finger goes down at the first point, moves along the
	/// points at an even speed and lifts at the last one.</summary>
	static bool Swipe(string[] words)
	{
		if (words.Length < 4 || words.Length % 2 != 0)
		{
			return false;
		}
		List<Vector3> points = new List<Vector3>();
		for (int i = 1; i + 1 < words.Length; i += 2)
		{
			points.Add(new Vector3(float.Parse(words[i], CultureInfo.InvariantCulture), float.Parse(words[i + 1], CultureInfo.InvariantCulture), 0));
		}
		float seconds = float.Parse(words[words.Length - 1], CultureInfo.InvariantCulture);
		int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
		float length = 0;
		for (int i = 1; i < points.Count; i++)
		{
			length += Vector3.Distance(points[i - 1], points[i]);
		}
		for (int f = 0; f <= frames; f++)
		{
			Input.SetFinger(Along(points, length * f / frames), f < frames);
			Engine.Frame();
		}
		Input.SetFinger(Away, false);
		Engine.RunSeconds(0.2f);
		return true;
	}

	static Vector3 Along(List<Vector3> points, float distance)
	{
		for (int i = 1; i < points.Count; i++)
		{
			float part = Vector3.Distance(points[i - 1], points[i]);
			if (distance <= part || i == points.Count - 1)
			{
				return part == 0 ? points[i] : Vector3.Lerp(points[i - 1], points[i], distance / part);
			}
			distance -= part;
		}
		return points[0];
	}

	/// <summary>Where an active camera shows the object, or null when none does.</summary>
	static Vector3? OnScreen(Transform t)
	{
		foreach (Camera c in Camera.allCameras)
		{
			Vector3 p = c.WorldToScreenPoint(t.position);
			if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
			{
				return p;
			}
		}
		return null;
	}

	/// <summary>The open screen, every label that an active camera shows, and the lives left.</summary>
	public static string Look()
	{
		System.Text.StringBuilder s = new System.Text.StringBuilder();
		Panel current = PanelManager.instance.currentPanel;
		s.AppendLine("screen: " + (current != null && current.gameObject.active ? current.name : "none"));
		int lives = 0;
		foreach (GameObject go in Engine.objects)
		{
			Live live = go.active && go.inScene ? go.GetComponent<Live>() : null;
			if (live != null && !live.rigidbody.useGravity && OnScreen(go.transform) != null)
			{
				lives++;
			}
			SpriteText label = go.active && go.inScene ? go.GetComponent<SpriteText>() : null;
			Vector3? at = label != null && label.text.Length > 0 ? OnScreen(go.transform) : null;
			if (at != null)
			{
				Vector3 scale = go.transform.localScale;
				string scaled = scale.x != 1 ? string.Format(CultureInfo.InvariantCulture, " (x{0:0.##})", scale.x) : "";
				s.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0} [{1:0},{2:0}]{3}: {4}", go.name, at.Value.x, at.Value.y, scaled, label.text.Replace("\n", " | ")));
			}
			if (go.name == "LanguageArt" && go.active && OnScreen(go.transform) != null)
			{
				for (int i = 0; i < go.transform.childCount; i++)
				{
					if (go.transform.GetChild(i).gameObject.active)
					{
						s.AppendLine("  LanguageArt: " + go.transform.GetChild(i).name);
					}
				}
			}
		}
		if (lives > 0)
		{
			s.AppendLine("  lives: " + lives);
		}
		return s.ToString();
	}
}
