/*
 * A timed bomb that registers itself in the GameManager's AllBoom list when it starts and explodes
 * after a random delay. When it explodes it plays the bomb sound, shows an effect, and damages
 * every object tagged Player or Enemy that lies within 1.1 units of it horizontally. If it touches
 * a Boss before then, it deals a fixed 8000 damage and is removed. The damage it deals in an
 * explosion depends on the GameManager's isHard flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoomController : MonoBehaviour
{
    /// <summary>
    /// Holds only the horizontal gap to the object being checked; FindTarget and FindEnemy both
    /// overwrite it.
    /// </summary>
    private float distance;
    public GameObject EffOfBoom;

    private GameObject _target;
    private GameObject[] player;
    private GameObject[] enemy;
    
    private int damageboomInBoss;
    private int damageboomInPlayer;

    // Use this for initialization
    void Start()
    {
        // The fuse time is between 4.2 and 5.1 seconds.
        Invoke("BoomExploder", Random.Range(4.2f, 5.1f));
        GameManager.GetInstance().AllBoom.Add(gameObject);
        
            // Normal mode deals 5000 to players and 8000 to enemies; hard mode deals 15000 to
            // both.
            if (!GameManager.GetInstance().isHard)
            {
            damageboomInPlayer = 5000;
            damageboomInBoss = 8000;

            }
            else
            {
            damageboomInPlayer = 15000;
            damageboomInBoss = 15000;

        }
    }

    void BoomExploder()
    {
        AudioController.Instance.SoundBoomBoss3();

        GameObject boomEffect = Instantiate(EffOfBoom, transform.position, Quaternion.identity) as GameObject;

        FindTarget();
        FindEnemy();

        // Destroy takes effect at the end of the frame, so gameObject is still valid for the
        // Remove call after it.
        Destroy(gameObject);
        GameManager.GetInstance().AllBoom.Remove(gameObject);
        Destroy(boomEffect, 0.8F);
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Boss")
        {
                AudioController.Instance.SoundBoomBoss3();

            // This damage is a fixed 8000 whatever the difficulty, and the Boss must carry an
            // EnemyController.
            other.gameObject.GetComponent<EnemyController>().Hit_Player(8000,false,0);
            GameObject boomEffect = Instantiate(EffOfBoom, transform.position, Quaternion.identity) as GameObject;

            Destroy(boomEffect, 0.8F);
            Destroy(gameObject,0.1f);
            GameManager.GetInstance().AllBoom.Remove(gameObject);

        }
    }

    void FindTarget()
    {
        player = GameObject.FindGameObjectsWithTag("Player");

        for (var i = 0; i < player.Length; i++)
        {

            // Height is ignored: with the bomb at x=2.0 and a player at x=3.0, the gap is 1.0,
            // which is under 1.1, so the player is hit at any y.
            distance = Mathf.Abs(transform.position.x - player[i].transform.position.x);

            if (distance < 1.1f)
            {
                    // Once the game is won, explosions no longer hurt the player.
                    if (!GameManager.GetInstance().isWin)
                    {
                    player[i].GetComponent<PlayerController>().Hit_Enemy(damageboomInPlayer);
                    }

            }
        }

    }
    void FindEnemy()
    {


        enemy = GameObject.FindGameObjectsWithTag("Enemy");

        for (var i = 0; i < enemy.Length; i++)
        {

            distance = Mathf.Abs(transform.position.x - enemy[i].transform.position.x);

            if (distance < 1.1f)
            {
                if (!GameManager.GetInstance().isWin)
                {
                    enemy[i].GetComponent<EnemyController>().Hit_Player(damageboomInBoss, true, 2);
                }

            }
        }

    }

}
