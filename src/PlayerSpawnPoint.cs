using UnityEngine;

/// <summary>
/// Where the player comes back to life. _instance is set in Awake.
/// </summary>
public class PlayerSpawnPoint : MonoBehaviour
{
	public static PlayerSpawnPoint _instance;
	public GameObject Player;

	void Awake()
	{
		_instance = this;
	}
	public void Givelife()
	{
		PlayerCombat.isDead = false;
		Player.transform.position = transform.position;
		Player.SetActive(true);
	}
}
