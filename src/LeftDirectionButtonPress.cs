using UnityEngine;

/// <summary>The battle HUD's turn-left button.</summary>
public class LeftDirectionButtonPress : MonoBehaviour
{
	/// <summary>Locks (false) or unlocks (true) the control: a locked control is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
