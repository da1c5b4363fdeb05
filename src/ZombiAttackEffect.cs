using UnityEngine;

/// <summary>The screen effect of a zombie's hit, on the HUD's "ZombieAttack" panel.</summary>
public class ZombiAttackEffect : MonoBehaviour
{
}
