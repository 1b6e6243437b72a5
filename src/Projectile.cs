/*
 * Applies hit damage for one projectile whose behaviour is chosen by TypeOfBullet. Start limits
 * the projectile's life to 1.5 seconds and sets enemy-shot damage from GameManager's map and
 * difficulty. It also precomputes the player-weapon damage for the type's family from upgrade
 * levels and player level. OnTriggerEnter2D then uses the collider's tag and the type to pick
 * which value goes to EnemyController.Hit_Player or PlayerController.Hit_Enemy. It also decides
 * whether the projectile is destroyed on contact.
 */
#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.
using UnityEngine;
using Spine;
using Spine.Unity;

public class Projectile : MonoBehaviour
{
	public int damageBullet;
	private int dameArrow;
	public int TypeOfBullet;
	private float distance;
	private int dameMaxCross, dameCrossFire, dameKatana, dameMaxKatana, dameCloud, dameMaxCloud, damePike, dameMaxPike, dameZed, dameMaxZed, dameBullet1Boss, dameBullet2Boss;
	/// <summary>
	/// Base damage per player level, read at index levelPlayer - 1. So levelPlayer must be at least
	/// 1 and no larger than the table's length.
	/// </summary>
	private int[] damageNormal = { 25, 50, 75, 100, 125, 150, 175, 200, 225, 250, 275, 300, 325, 350, 375, 400, 425, 450, 475, 600, 630, 680, 710, 770, 850, 930, 960,
	990, 1020, 1050, 1100, 1150, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000,2100,2200,2300,2400,2500,2600,2700,2800,2900, 3000, 3400, 3500 ,3600,3700,3800,4000,4200,4400,4700,5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10500,11000,11300,11500,11800,12200,12600,13100,13600,14100,14600,15200,15800,16200,16400,16800,17000,17800,18600,20000 };
	/// <summary>
	/// Each weapon table has six entries and is read at one levelUpgrade slot, so those upgrade
	/// levels must lie from 0 to 5.
	/// </summary>
	private int[] dameCross = { 16000, 20000, 25000, 32000, 40000, 50000 };
	private int[] dameBulletKatana = { 4000, 5000, 6500, 8000, 10000,12000 };
	private int[] dameBulletCloud = { 7500, 9000, 12500, 14000, 17000,20000 };
	private int[] dameBulletPike = { 24000, 32000, 42000, 52000, 62000, 75000 };
	private int[] dameBulletZed = { 45000, 60000, 75000, 95000, 115000, 140000 };
	/// <summary>
	/// Percentage bonus read at levelUpgrade[0] and applied as value + value * percent / 100 in
	/// integer arithmetic, so fractions are dropped.
	/// </summary>
	private int[] tangdamePlayer = { 0, 10, 25, 45, 70, 100 };
	public GameObject EffButllet4Cross;
	private void Start()
	{
		Destroy(gameObject, 1.5f);
		// Map numbers outside 1 to 6 match no case and leave dameArrow at 0.
		if (GameManager.GetInstance().isHard == false)
		{
			switch (GameManager.GetInstance().map)
			{
				case 1:
					dameArrow = 100;
					break;
				case 2:
					dameArrow = 200;
					break;
				case 3:
					dameArrow = 400;
					break;
				case 4:
					dameArrow = 800;
					break;
				case 5:
					dameArrow = 1000;
					break;
				case 6:
					dameArrow = 2000;
					break;
			}
			dameBullet1Boss = 30000;
			dameBullet2Boss = 50000;
		}
		else
		{
			switch (GameManager.GetInstance().map)
			{
				case 1:
					dameArrow = 800;
					break;
				case 2:
					dameArrow = 1200;
					break;
				case 3:
					dameArrow = 1600;
					break;
				case 4:
					dameArrow = 2500;
					break;
				case 5:
					dameArrow = 3500;
					break;
				case 6:
					dameArrow = 5000;
					break;
			}
			dameBullet1Boss = 60000;
			dameBullet2Boss = 100000;
		}
		// Type families map to upgrade slots: 1 is katana (slot 4), 2 and 3 are cloud (slot 5), 4
		// to 6 and 10 to 14 are cross (slot 6), 15 is pike (slot 7), and 16 and 17 are Zed (slot
		// 9). Example: katana at upgrade 0 and player level 1 gives 4000 + 25 = 4025. With
		// levelUpgrade[0] = 2 the bonus is 4025 * 25 / 100 = 1006, so dameMaxKatana is 5031 and a
		// type-1 enemy hit deals 10062.
		if (TypeOfBullet == 1)
		{
			dameKatana = dameBulletKatana[GameManager.GetInstance().levelUpgrade[4]] + damageNormal[GameManager.GetInstance().levelPlayer - 1];
			dameMaxKatana = dameKatana + dameKatana * tangdamePlayer[GameManager.GetInstance().levelUpgrade[0]] / 100;
		}
		if (TypeOfBullet > 1 && TypeOfBullet < 4)
		{
			dameCloud = dameBulletCloud[GameManager.GetInstance().levelUpgrade[5]] + damageNormal[GameManager.GetInstance().levelPlayer - 1];
			dameMaxCloud = dameCloud + dameCloud * tangdamePlayer[GameManager.GetInstance().levelUpgrade[0]] / 100;
		}
		if ((TypeOfBullet >= 4 && TypeOfBullet <= 6) || (TypeOfBullet > 9 && TypeOfBullet < 15))
		{
			dameCrossFire = dameCross[GameManager.GetInstance().levelUpgrade[6]] + damageNormal[GameManager.GetInstance().levelPlayer - 1];
			dameMaxCross = dameCrossFire + dameCrossFire * tangdamePlayer[GameManager.GetInstance().levelUpgrade[0]] / 100;
		}
		if (TypeOfBullet == 15)
		{
			damePike = dameBulletPike[GameManager.GetInstance().levelUpgrade[7]] + damageNormal[GameManager.GetInstance().levelPlayer - 1];
			dameMaxPike = damePike + damePike * tangdamePlayer[GameManager.GetInstance().levelUpgrade[0]] / 100;
		}
		if (TypeOfBullet > 15 && TypeOfBullet < 18)
		{
			dameZed = dameBulletZed[GameManager.GetInstance().levelUpgrade[9]] + damageNormal[GameManager.GetInstance().levelPlayer - 1];
			dameMaxZed = dameZed + dameZed * tangdamePlayer[GameManager.GetInstance().levelUpgrade[0]] / 100;
		}
	}
	/// <summary>
	/// Only types 4, 7, 8, 10 and 11 destroy the projectile on contact. All other types keep flying
	/// and can hit further targets until the 1.5-second timer removes them.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Enemy")
		{
			switch (TypeOfBullet)
			{
				case 0:
					// Type 0 uses the inspector-set damageBullet and works out the same percentage
					// bonus at hit time instead of in Start.
					target.gameObject.GetComponent<EnemyController>().Hit_Player(damageBullet + damageBullet * tangdamePlayer[GameManager.GetInstance().levelUpgrade[0]] / 100, true, 2);
					Debug.Log(damageBullet + damageBullet * tangdamePlayer[GameManager.GetInstance().levelUpgrade[0]] / 100);
					break;
				case 1:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxKatana * 2, true, 2);
					break;
				case 2:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCloud, true, 2);
					break;
				case 3:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCloud * 3 / 2, true, 2);
					break;
				case 4:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCross, false, 1);
					Destroy(gameObject);
					break;
				case 5:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCross*2, true, 2);
					break;
				case 6:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCross, true, 0);
					break;
				case 15:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxPike, true, 2);
					break;
				case 16:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxZed, true, 0);
					break;
				case 17:
					target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxZed*2, true, 2);
					break;
				default:
					break;
			}
		}
		else if (target.gameObject.tag == "Boss")
		{
			// Bosses take damage only from the cross, pike and Zed types; every other type has no
			// effect here.
			if (TypeOfBullet == 4)
			{
				target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCross, false, 0);
				Destroy(gameObject);
			}
			else if (TypeOfBullet == 5)
			{
				target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCross * 2, true, 0);
			}
			else if (TypeOfBullet == 6)
			{
				target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCross, true, 0);
			}
			else if (TypeOfBullet == 15)
			{
				target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxPike, true, 0);
			}
			else if (TypeOfBullet == 16)
			{
				target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxZed, true, 0);
				
			}
			else if (TypeOfBullet == 17)
			{
				target.gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxZed * 2, true, 0);
			}
		}
		else if (target.gameObject.tag == "Platform")
		{
			switch (TypeOfBullet)
			{
				case 1:
					// A katana shot sticks where it lands on a platform: a kinematic body keeps its
					// velocity, so that is zeroed too.
					GetComponent<Rigidbody2D>().isKinematic = true;
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					break;
				// Types 10 and 11 explode on a platform. A short-lived effect is spawned,
				// KillEnemy deals area damage, and the projectile is removed.
				case 10:
					GameObject bombCross = Instantiate(EffButllet4Cross, transform.position, Quaternion.identity) as GameObject;
					Destroy(bombCross, 0.8f);
					KillEnemy();
					Destroy(gameObject);
					break;
				case 11:
					GameObject bombCrossBoss = Instantiate(EffButllet4Cross, transform.position, Quaternion.identity) as GameObject;
					Destroy(bombCrossBoss, 0.8f);
					KillEnemy();
					Destroy(gameObject);
					break;
			}
		}
		else if (target.gameObject.tag == "Player")
		{
			// Types 7 to 9 are enemy shots that damage the player. Type 9 is not destroyed on
			// contact.
			switch (TypeOfBullet)
			{
				case 7:
					target.gameObject.GetComponent<PlayerController>().Hit_Enemy(dameArrow);
					Destroy(gameObject);
					break;
				case 8:
					target.gameObject.GetComponent<PlayerController>().Hit_Enemy(dameBullet1Boss);
					Destroy(gameObject);
					break;
				case 9:
					target.gameObject.GetComponent<PlayerController>().Hit_Enemy(dameBullet2Boss);
					break;
				default:
					break;
			}
		}
	}
	/// <summary>
	/// Deals double cross damage to every enemy within 2 units of the projectile's current
	/// position.
	/// </summary>
	void KillEnemy()
	{
		for (int i = 0; i < GameManager.GetInstance().AllEnemy.Count; i++)
		{
			distance = Vector3.Distance(transform.position, GameManager.GetInstance().AllEnemy[i].transform.position);
			if (distance < 2)
			{
				GameManager.GetInstance().AllEnemy[i].gameObject.GetComponent<EnemyController>().Hit_Player(dameMaxCross*2, true, 2);
			}
		}
	}
}
