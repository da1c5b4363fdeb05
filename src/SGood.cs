/// <summary>A goods kind and how many times it has been bought.</summary>
public class SGood
{
	public int m_id;
	public int m_count;
}
