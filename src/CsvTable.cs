using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One config table read from Resources/config/&lt;name&gt;.csv: a header row of column names, then
/// one row a line, the first column being the row id. A missing row or column reads as -1 for
/// numbers and as an empty string for text.
/// </summary>
public class CsvTable
{
	private string[] m_columns = new string[0];
	private readonly List<string[]> m_rows = new List<string[]>();

	public void Load(string name)
	{
		TextAsset asset = Resources.Load<TextAsset>("config/" + name);
		if (asset == null)
		{
			Debug.LogError("Config table not found: " + name);
			return;
		}
		foreach (string raw in asset.text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			if (line.Length == 0)
			{
				continue;
			}
			if (m_columns.Length == 0)
			{
				m_columns = line.Split(',');
			}
			else
			{
				m_rows.Add(line.Split(','));
			}
		}
	}

	public int num()
	{
		return m_rows.Count;
	}

	public string get(int row, string column)
	{
		int col = Array.IndexOf(m_columns, column);
		if (row < 0 || row >= m_rows.Count || col < 0 || col >= m_rows[row].Length)
		{
			return string.Empty;
		}
		return m_rows[row][col];
	}

	public int getInt(int row, string column)
	{
		return ToInt(get(row, column));
	}

	public string getById(string id, string column)
	{
		return get(m_rows.FindIndex(r => r[0] == id), column);
	}

	public int getIntById(string id, string column)
	{
		return ToInt(getById(id, column));
	}

	public float getFloatById(string id, string column)
	{
		float value;
		return float.TryParse(getById(id, column), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : -1f;
	}

	private static int ToInt(string text)
	{
		int value;
		return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : -1;
	}
}

/// <summary>
/// A config table with its own class: the table of the same name, read once on first use.
/// </summary>
public class CsvTable<T> : CsvTable where T : CsvTable<T>, new()
{
	private static T m_instance;

	public static T Instance()
	{
		if (m_instance == null)
		{
			m_instance = new T();
			m_instance.Load(typeof(T).Name);
		}
		return m_instance;
	}
}
