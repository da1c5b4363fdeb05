using UnityEngine;

/// <summary>The battle scene's mode manager: whether the level has people to protect, and its end.</summary>
public class GameModeManager : MonoBehaviour
{
	private static GameModeManager m_instance;

	public static GameModeManager Instance
	{
		get { return m_instance; }
	}

	/// <summary>Set by the level when it has people to protect.</summary>
	public bool m_havePeople;
	public bool m_isGameEnd;

	private void Awake()
	{
		m_instance = this;
	}

	public bool HavePeople()
	{
		return m_havePeople;
	}

	public void GameEnd()
	{
		m_isGameEnd = true;
	}
}
