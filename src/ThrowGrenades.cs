using UnityEngine;

/// <summary>An item button of the battle HUD that throws its item (grenade or RPG).</summary>
public class ThrowGrenades : MonoBehaviour
{
	/// <summary>Locks (false) or unlocks (true) the control: a locked control is disabled.</summary>
	public void SetButtonStatus(bool enable)
	{
		enabled = enable;
	}
}
