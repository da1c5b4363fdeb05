using UnityEngine;

/// <summary>The battle HUD's healing item button.</summary>
public class AddHpButton : MonoBehaviour
{
	/// <summary>Locks (false) or unlocks (true) the control: a locked control is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
