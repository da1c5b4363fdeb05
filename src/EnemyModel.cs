/// <summary>An enemy of the battle.</summary>
public class EnemyModel
{
	public bool m_isBoss;

	public bool IsBoss()
	{
		return m_isBoss;
	}
}
