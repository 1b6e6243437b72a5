using UnityEngine;

/// <summary>
/// An enemy or boss: joins GameManager's AllEnemy, takes the player's hits and leaves when dead.
/// </summary>
public class EnemyController : MonoBehaviour {
	public int health;

	void Start(){
		GameManager.GetInstance().AllEnemy.Add(gameObject);
	}

	/// <summary>
	/// isBlood and typeHit only say how the hit looks.
	/// </summary>
	public void Hit_Player(int damage, bool isBlood, int typeHit){
		health -= damage;
		if(health <= 0){
			GameManager.GetInstance().AllEnemy.Remove(gameObject);
			if(gameObject.tag == "Boss"){
				AudioController.Instance.SoundBoss123Die();
			}else{
				AudioController.Instance.SoundEnemyDeath();
			}
			Destroy(gameObject);
		}
	}
}
