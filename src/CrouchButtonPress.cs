using UnityEngine;

/// <summary>The battle HUD's crouch button.</summary>
public class CrouchButtonPress : MonoBehaviour
{
	/// <summary>Locks (false) or unlocks (true) the control: a locked control is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
