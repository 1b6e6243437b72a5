using UnityEngine;

/// <summary>
/// What bombs, projectiles and the attack button know of a player: its health, the hits it
/// takes, and the attack.
/// </summary>
public abstract class PlayerController : MonoBehaviour {
	public int health;

	public void Hit_Enemy(int damage){
		health -= damage;
		AudioController.Instance.SoundPlayerGetHit();
		// A dead player is removed, so followers such as the camera must allow it to be gone.
		if(health <= 0){
			AudioController.Instance.SoundPlayerDeath();
			Destroy(gameObject);
		}
	}

	public abstract void OnclickAttack();
}
