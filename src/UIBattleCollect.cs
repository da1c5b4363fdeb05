using UnityEngine;

/// <summary>The collect activity's panel in a story battle.</summary>
public class UIBattleCollect : MonoBehaviour
{
	/// <summary>Where the panel's item sits on the HUD, the target of the collected items.</summary>
	public Vector3 GetItemposition()
	{
		return transform.localPosition;
	}
}
