/// <summary>The tutorial: it learns whether the story level just left was passed.</summary>
public class GuideSystem
{
	private static GuideSystem m_instance;

	public static GuideSystem Instance()
	{
		if (m_instance == null)
		{
			m_instance = new GuideSystem();
		}
		return m_instance;
	}

	/// <summary>Whether the last story level left was passed.</summary>
	public bool m_isLevelPass;

	public void GuideLevelPass(bool pass)
	{
		m_isLevelPass = pass;
	}
}
