using UnityEngine;

/// <summary>The battle HUD's move joystick.</summary>
public class Joystick : MonoBehaviour
{
	/// <summary>Whether touches move the joystick.</summary>
	public bool m_touchEnable = true;

	public void SetTouchEnable(bool enable)
	{
		m_touchEnable = enable;
	}

	/// <summary>Locks (false) or unlocks (true) the joystick: a locked joystick is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
