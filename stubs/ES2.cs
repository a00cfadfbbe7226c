// Replacement for Easy Save 2 (ES2): values are kept in a file of the data folder, so they last
// between runs.
using System;
using System.Globalization;
using UnityEngine;

public static class ES2
{
	public static void Save<T>(T value, string key)
	{
		Host.Save("es2", key, Convert.ToString(value, CultureInfo.InvariantCulture));
	}

	public static bool Exists(string key)
	{
		return Host.Saved("es2").ContainsKey(key);
	}

	public static T Load<T>(string key)
	{
		return (T)Convert.ChangeType(Host.Saved("es2")[key], typeof(T), CultureInfo.InvariantCulture);
	}
}
