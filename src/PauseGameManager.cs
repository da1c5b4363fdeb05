/*
 * Lazily created singleton that resumes the game by restoring Unity's time scale.
 */
using UnityEngine;

/// <summary>Pauses and resumes the game's clock.</summary>
public class PauseGameManager
{
	private static PauseGameManager m_instance;

	public static PauseGameManager Instance()
	{
		if (m_instance == null)
		{
			m_instance = new PauseGameManager();
		}
		return m_instance;
	}

	public void ResumeGame()
	{
		// Scale 1 runs scaled time normally.
		Time.timeScale = 1f;
	}
}
