// Stand-in for the Unity engine's static services (Time, Input, Application, GUI, Debug,
// PlayerPrefs, Resources and the settings that src/ sets), written from what src/ calls. Input,
// streaming and the browser are data that Host sets or reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public enum KeyCode { Escape, R, Space }

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKey(string name) => Host.held.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(Name(key));
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(Name(key));
		// The key's name as the string form of GetKey takes it ("escape", "r", "space").
		static string Name(KeyCode key) => key.ToString().ToLowerInvariant();
		public static float GetAxis(string axisName) => Host.axes.GetValueOrDefault(axisName);
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int streamedBytes;
		public static int targetFrameRate;
		public static void LoadLevel(string name) => Host.Request(Host.levels.FindIndex(l => l.name == name), name);
		public static void LoadLevel(int index) => Host.Request(index, index.ToString());
		// A level is fully streamed unless the host says otherwise.
		public static float GetStreamProgressForLevel(int levelIndex) => Host.Stream.GetValueOrDefault(levelIndex, 1);
		public static bool CanStreamedLevelBeLoaded(int levelIndex) => GetStreamProgressForLevel(levelIndex) >= 1;
		public static void OpenURL(string url) => Host.Urls.Add(url);
		public static void ExternalCall(string functionName, params object[] args) => Host.PageCalls.Add(functionName);
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Host.Log.Add(message?.ToString());
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add((position, image, matrix));

		// Returns the text with what was typed since the last call (a backspace erasing the
		// character before it), cut to maxLength.
		public static string TextField(Rect position, string text, int maxLength)
		{
			foreach (char c in Host.typed)
				text = c == '\b' ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + c;
			Host.typed = "";
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}

	public static class GUIUtility
	{
		// Turns the GUI matrix by angle degrees about pivot.
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			float c = MathF.Cos(angle * MathF.PI / 180), s = MathF.Sin(angle * MathF.PI / 180);
			GUI.matrix = new Matrix4x4 { m00 = c, m01 = -s, m03 = pivot.x - c * pivot.x + s * pivot.y, m10 = s, m11 = c, m13 = pivot.y - s * pivot.x - c * pivot.y } * GUI.matrix;
		}
	}

	public class Event
	{
		public static Event current = new Event();
		public Vector2 mousePosition;
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
		public static int GetQualityLevel() => level;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	// Kept in a text file of key<TAB>value lines, read and written on each call; Host.PrefsFile
	// points it at another file.
	public static class PlayerPrefs
	{
		internal static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> Values => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		static void Set(string key, string value)
		{
			var values = Values;
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? int.Parse(v) : 0;
		public static string GetString(string key) => Values.GetValueOrDefault(key, "");
		public static bool HasKey(string key) => Values.ContainsKey(key);
	}

	public static class Resources
	{
		// Reads the GIF image at assetPath, below the program's folder, into a texture of its size.
		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			var file = Path.Combine(AppContext.BaseDirectory, assetPath);
			if (!File.Exists(file))
				return null;
			var b = File.ReadAllBytes(file);
			return new Texture2D(b[6] | b[7] << 8, b[8] | b[9] << 8) { name = Path.GetFileNameWithoutExtension(file) };
		}
	}
}
