using UnityEngine;

/// <summary>The battle HUD's turn-right button.</summary>
public class RightDirectionButtonPress : MonoBehaviour
{
	/// <summary>Locks (false) or unlocks (true) the control: a locked control is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
