using UnityEngine;

[System.Serializable]
// An enemy soldier that fires a rocket at the helicopter every fireInterval seconds while the game runs.
public class RocketSoldierAI : MonoBehaviour {
	// Read and cleared by GameManager.Update, which shows the explosion and shakes the player.
	public static bool isRocketFire;
	
	public float fireInterval = 5;
	public float damage = 250;
	public GameManager gameManager;
	
	void Start () {
		InvokeRepeating("FireRocket", fireInterval, fireInterval);
	}
	
	void FireRocket () {
		if (GameManager.isPause || GameManager.MAX_HEALTH <= 0)
			return;
		isRocketFire = true;
		GameManager.MAX_HEALTH -= damage;
		gameManager.PlayerGotHit();
	}
}
