// Stand-in for UnityEngine's PlayerPrefs (the engine is not here): a real store in the file PlayerPrefs.txt under EngineHost.PersistentDataPath,
// loaded on first use (again when that folder changes or on EngineHost.Reset) and written on every change. Without a folder it lives in memory only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> store;
		static string loadedFrom;

		static string FilePath { get { return EngineHost.PersistentDataPath == null ? null : Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Store
		{
			get
			{
				if (store == null || loadedFrom != FilePath)
					Reload();
				return store;
			}
		}

		// One entry a line: type letter (i, f, s), tab, escaped key, tab, escaped value.
		internal static void Reload()
		{
			store = new Dictionary<string, object>();
			loadedFrom = FilePath;
			if (loadedFrom == null || !File.Exists(loadedFrom))
				return;
			foreach (string line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3)
					continue;
				string key = Uri.UnescapeDataString(p[1]), value = Uri.UnescapeDataString(p[2]);
				if (p[0] == "i")
					store[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (p[0] == "f")
					store[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					store[key] = value;
			}
		}

		public static void Save()
		{
			string path = FilePath;
			if (path == null || store == null)
				return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> e in store)
			{
				string type = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string value = e.Value is float ? ((float)e.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Uri.EscapeDataString(e.Key)).Append('\t').Append(Uri.EscapeDataString(value)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// Every Set writes the whole file at once, unlike Unity, which keeps changes in memory
		/// until Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value)
		{
			Store[key] = value;
			Save();
		}
		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Store.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Store.ContainsKey(key); }
		public static void DeleteKey(string key)
		{
			if (Store.Remove(key))
				Save();
		}
		public static void DeleteAll()
		{
			Store.Clear();
			Save();
		}
	}
}
