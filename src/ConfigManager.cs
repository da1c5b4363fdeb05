using System.Collections.Generic;

/// <summary>
/// Hands out the config tables that have no class of their own, by name.
/// </summary>
public static class ConfigManager
{
	private static readonly Dictionary<string, CsvTable> m_tables = new Dictionary<string, CsvTable>();

	public static CsvTable GetCsvData(string name)
	{
		CsvTable table;
		if (!m_tables.TryGetValue(name, out table))
		{
			table = new CsvTable();
			table.Load(name);
			m_tables[name] = table;
		}
		return table;
	}
}
