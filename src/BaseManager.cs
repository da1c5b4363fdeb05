/// <summary>The player's base (async PvP) limits, as the server last reported them.</summary>
public class BaseManager
{
	private static readonly BaseManager m_instance = new BaseManager();

	public static BaseManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>How many plunders the player may make.</summary>
	public int PlunderNumber;
}
