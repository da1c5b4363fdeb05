using UnityEngine;

/// <summary>The main camera's first-person control; the battle HUD turns it off while the HUD is hidden.</summary>
public class FPSCameraController : MonoBehaviour
{
}
