// Stand-in for PlayerPrefsX (the community helper): colours and string arrays kept through PlayerPrefs as text.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	const char separator = '\u001f';

	public static void SetColor(string key, Color color)
	{
		PlayerPrefs.SetString(key, string.Join(";", new[] { color.r, color.g, color.b, color.a }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));
	}

	public static Color GetColor(string key)
	{
		string[] parts = PlayerPrefs.GetString(key).Split(';');
		if (parts.Length != 4) return Color.clear;
		float[] c = parts.Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
		return new Color(c[0], c[1], c[2], c[3]);
	}

	public static void SetStringArray(string key, string[] values)
	{
		PlayerPrefs.SetString(key, values.Length + (values.Length > 0 ? separator + string.Join(separator.ToString(), values) : ""));
	}

	public static string[] GetStringArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		int start = stored.IndexOf(separator);
		return start < 0 ? new string[0] : stored.Substring(start + 1).Split(separator);
	}
}
