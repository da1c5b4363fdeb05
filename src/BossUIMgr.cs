using UnityEngine;

/// <summary>The boss bar on the HUD's "BossUI" panel.</summary>
public class BossUIMgr : MonoBehaviour
{
}
