using UnityEngine;

/// <summary>The battle HUD's reload button: which bullet is loaded (0 common, 1 special) and whether a reload runs.</summary>
public class AddBulletButtonPress : MonoBehaviour
{
	/// <summary>True while the button is held to reload.</summary>
	public bool m_isAddBullet;

	private int m_currentBullet;

	public void SelectBullet(bool common)
	{
		m_currentBullet = common ? 0 : 1;
	}

	public int getCurrentBullet()
	{
		return m_currentBullet;
	}

	/// <summary>Locks (false) or unlocks (true) the button: a locked button is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
