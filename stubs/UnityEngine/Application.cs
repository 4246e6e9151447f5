// Stand-in for the Unity engine (not rebuilt): application settings, saved preferences and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese,
		English,
		French,
		German,
		Japanese,
		Korean,
		Spanish,
		Unknown
	}

	public static class Application
	{
		/// <summary>
		/// Unlike Unity, where this is read-only and gives the device's language, here it is a
		/// settable field fixed at English.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return s_Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? (int)s_Prefs[key] : 0; }
		public static void SetInt(string key, int value) { s_Prefs[key] = value; }
		public static string GetString(string key) { return HasKey(key) ? (string)s_Prefs[key] : ""; }
		public static void SetString(string key, string value) { s_Prefs[key] = value; }
		public static void DeleteAll() { s_Prefs.Clear(); }
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
