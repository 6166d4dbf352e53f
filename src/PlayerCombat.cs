using UnityEngine;

/// <summary>
/// The player's combat script. isDead is static, so it outlives a scene load unless it is cleared.
/// </summary>
public class PlayerCombat : MonoBehaviour
{
	public static bool isDead;
}
