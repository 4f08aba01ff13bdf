// Stand-in for the Unity engine: the saved preferences, kept in memory.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
	/// <summary>
	/// Never written to disk, unlike Unity.
	/// </summary>
	static readonly Dictionary<string, object> prefs = new();

	public static int GetInt(string key, int defaultValue = 0) => prefs.GetValueOrDefault(key) is int i ? i : defaultValue;

	public static string GetString(string key, string defaultValue = "") => prefs.GetValueOrDefault(key) as string ?? defaultValue;

	public static void SetInt(string key, int value) => prefs[key] = value;

	public static void SetString(string key, string value) => prefs[key] = value;

	public static void DeleteAll() => prefs.Clear();
}
