/// <summary>
/// A ladder rank record. ToString gives the comma-separated form that StringToData reads back.
/// </summary>
public class RankData
{
	public string m_nikeName = string.Empty;

	public void StringToData(string[] data)
	{
		m_nikeName = data[0];
	}

	public override string ToString()
	{
		return m_nikeName;
	}
}
