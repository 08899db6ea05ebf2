using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One table of the game's data: Resources/Data/Name.txt, tab-separated, the first line names the
/// columns and the first column is the row key (an id, or a name). Lists inside a cell are
/// comma-separated.
/// </summary>
public class DataTable
{
	private Dictionary<string, int> columns = new Dictionary<string, int>();
	private Dictionary<string, string[]> rows = new Dictionary<string, string[]>();
	private List<string> keys = new List<string>();

	public DataTable(string name)
	{
		string[] lines = Resources.Load<TextAsset>("Data/" + name).text.Replace("\r", string.Empty).Split('\n');
		string[] header = lines[0].Split('\t');
		for (int i = 0; i < header.Length; i++)
		{
			columns[header[i]] = i;
		}
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Length == 0)
				continue;
			string[] cells = lines[i].Split('\t');
			rows[cells[0]] = cells;
			keys.Add(cells[0]);
		}
	}

	/// <summary>
	/// Row keys in file order.
	/// </summary>
	public List<string> Keys
	{
		get { return keys; }
	}

	public string Get(string key, string column)
	{
		return rows[key][columns[column]];
	}

	public string Get(int id, string column)
	{
		return Get(id.ToString(), column);
	}

	public int GetInt(int id, string column)
	{
		return int.Parse(Get(id, column));
	}

	public float GetFloat(int id, string column)
	{
		return float.Parse(Get(id, column), CultureInfo.InvariantCulture);
	}

	public string[] GetList(string key, string column)
	{
		string cell = Get(key, column);
		return cell.Length == 0 ? new string[0] : cell.Split(',');
	}

	public string[] GetList(int id, string column)
	{
		return GetList(id.ToString(), column);
	}

	public int[] GetIntList(int id, string column)
	{
		return Array.ConvertAll(GetList(id, column), int.Parse);
	}

	public float[] GetFloatList(string key, string column)
	{
		return Array.ConvertAll(GetList(key, column), s => float.Parse(s, CultureInfo.InvariantCulture));
	}
}
