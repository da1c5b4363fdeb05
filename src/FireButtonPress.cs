using UnityEngine;

/// <summary>The battle HUD's fire button.</summary>
public class FireButtonPress : MonoBehaviour
{
	/// <summary>Locks (false) or unlocks (true) the control: a locked control is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
