using UnityEngine;

/// <summary>The battle's gold panel at the top of the HUD (child "GoldGroup").</summary>
public class GoldUITopManager : MonoBehaviour
{
	/// <summary>Where the gold group sits on the panel, the target of the gold that is picked up.</summary>
	public Vector3 GetGoldposition()
	{
		return ((RectTransform)transform.Find("GoldGroup")).anchoredPosition3D;
	}
}
