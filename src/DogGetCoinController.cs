/*
 * Drives a companion that trails the Player along x and collects Coin-tagged objects. When it is
 * more than one unit away it walks toward the Player. When it is close it runs a looping DOTween
 * patrol that overshoots the Player by one unit on alternating sides, with FlipMove chaining each
 * leg. Once a coin target exists, the patrol is killed and the companion moves straight to the
 * coin. Touching a coin flags the coin's GoldController as magnetised and sets its value from the
 * current stage.
 */
using DG.Tweening;
using UnityEngine;

public class DogGetCoinController : MonoBehaviour
{
    public GameObject Player;
    float distance;
    float distanceCoin;
    bool isGetCoin;
    private GameObject _target;
    GameObject[] Coin;
    int increaseCoin;
    Tweener _tweenMove;
    bool isMove;
    void Start()
    {
        Coin = GameObject.FindGameObjectsWithTag("Coin");
        // Coin value by stage: up to 20 gives 15, 21–30 gives 25, 31–40 gives 30, 41–50 gives 50,
        // and anything above gives 80; for example, stage 35 yields 30.
        if(GameManager.GetInstance().stage <= 20)
        {
            increaseCoin = 15;
        }else if(GameManager.GetInstance().stage >20 && GameManager.GetInstance().stage <= 30)
        {
            increaseCoin = 25;
        }else if(GameManager.GetInstance().stage > 30 && GameManager.GetInstance().stage <= 40)
        {
            increaseCoin = 30;
        }
        else if (GameManager.GetInstance().stage > 40 && GameManager.GetInstance().stage <= 50)
        {
            increaseCoin = 50;
        }
        else
        {
            increaseCoin = 80;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Reads isGetCoin from the previous frame, because the target check below runs after this
        // block.
        if (!isGetCoin)
        {
            distance = Mathf.Abs(transform.position.x - Player.transform.position.x);
            // Beyond one unit the companion walks at 2 units/s toward the Player and drops any
            // patrol, so a fresh one starts once it is close again.
            if (distance > 1f)
            {
                _tweenMove.Kill();
                isMove = false;
                if (transform.position.x < Player.transform.position.x)
                {
                    transform.Translate(Vector2.right * 2 * Time.deltaTime);
                    GetComponent<SkeletonAnimation>().skeleton.FlipX = true;
                    GetComponent<SkeletonAnimation>().AnimationName = "walk2";
                }
                else
                {
                    transform.Translate(-Vector2.right * 2 * Time.deltaTime);
                    GetComponent<SkeletonAnimation>().skeleton.FlipX = false;
                    GetComponent<SkeletonAnimation>().AnimationName = "walk2";
                }
            }
            else
            {
                GetComponent<SkeletonAnimation>().AnimationName = "walk";
                // isMove stops a new tween from being created every frame while a patrol is
                // already running.
                if (!isMove)
                {
                    if (transform.position.x < Player.transform.position.x)
                    {
                        // The goal is one unit past the Player on the far side; FlipMove runs on
                        // completion and starts the reverse leg, so the loop continues until it is
                        // killed.
                        _tweenMove = transform.DOMoveX(Player.transform.position.x + 1f, 1.5f).SetEase(Ease.Linear).OnComplete(FlipMove);
                        GetComponent<SkeletonAnimation>().skeleton.FlipX = true;
                    }
                    else
                    {
                        _tweenMove = transform.DOMoveX(Player.transform.position.x - 1f, 1.5f).SetEase(Ease.Linear).OnComplete(FlipMove);
                        GetComponent<SkeletonAnimation>().skeleton.FlipX = false;
                    }
                    isMove = true;
                }
               
            }
        }
        // A destroyed target compares equal to null in Unity, which triggers a new search.
        if (_target == null)
        {
            FindTarget();
            isGetCoin = false;
        }
        else
        {
            distanceCoin = Mathf.Abs(transform.position.x - _target.transform.position.x);
            isGetCoin = true;
            // Having a target overrides following: the patrol is stopped each frame so it cannot
            // fight MoveTowards.
            _tweenMove.Kill();
            isMove = false;
        }
            
        if (isGetCoin)
        {
            if (transform.position.x < _target.transform.position.x)
            {
                GetComponent<SkeletonAnimation>().skeleton.FlipX = true;
            }else
            {
                GetComponent<SkeletonAnimation>().skeleton.FlipX = false;
            }
               
            // Moves in both x and y toward the coin at 2 units/s.
            transform.position = Vector3.MoveTowards(transform.position, _target.transform.position, 2f * Time.deltaTime);
            GetComponent<SkeletonAnimation>().AnimationName = "run";
        }
       
    }
    /// <summary>
    /// Tween completion callback: it picks the side opposite the companion's current position,
    /// measured against the Player's position at that moment.
    /// </summary>
    void FlipMove()
    {
        if (transform.position.x < Player.transform.position.x)
        {
            _tweenMove = transform.DOMoveX(Player.transform.position.x + 1f, 1.5f).SetEase(Ease.Linear).OnComplete(FlipMove);
            GetComponent<SkeletonAnimation>().skeleton.FlipX = true;
        }
        else
        {
            _tweenMove = transform.DOMoveX(Player.transform.position.x - 1f, 1.5f).SetEase(Ease.Linear).OnComplete(FlipMove);
            GetComponent<SkeletonAnimation>().skeleton.FlipX = false;
        }
        isMove = true;
    }

    /// <summary>
    /// Keeps the last coin, in tag-search order, that lies within 10 units on x, not the nearest
    /// one; when none are in range, _target stays null.
    /// </summary>
    void FindTarget()
    {
        Coin = GameObject.FindGameObjectsWithTag("Coin");
        for (int i = 0; i < Coin.Length; i++)
        {        
            distanceCoin = Mathf.Abs(transform.position.x - Coin[i].transform.position.x);
            if (distanceCoin < 10f)
            {
                _target = Coin[i];
                
            }
        }
    }
    /// <summary>
    /// On coin contact it plays a sound, marks the coin as magnetised and gives it the stage-based
    /// value; the coin object is not destroyed here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if(target.gameObject.tag == "Coin")
        {
            AudioController.Instance.SoundPlayerEatItem();
            target.gameObject.GetComponent<GoldController>().isMagnet = true;
            target.gameObject.GetComponent<GoldController>()._value = increaseCoin;
        }
    }
}
