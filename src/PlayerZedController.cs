/*
 * Drives a Spine-animated fighter from button callbacks. The move, attack and skill methods only
 * set flags, and each frame Update turns those flags into facing, idle, combo-attack and skill
 * animations. Spine events fired by those animations call ActiveSkill, which damages nearby
 * entries of GameManager's AllEnemy list, spawns projectile effects or advances the combo stage.
 * AnimationComplete clears every action flag when any clip ends. Nearby enemy and bomb targets are
 * found by scanning GameManager's lists whenever the cached reference is null.
 */
#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.
using UnityEngine;
using Spine;
using Spine.Unity;
using DG.Tweening;

public class PlayerZedController : PlayerController
{
	private SkeletonAnimation skeletonAnimationHead;
	/// <summary>
	/// Update reads these by position: 0 is the idle clip, 3 to 6 and 9 are the five combo attacks,
	/// and 7 and 8 are the two skills.
	/// </summary>
	private readonly string[] AnimationName = { "dung im", "hit", "walk", "attack 1", "attack 2", "attack 3", "attack 4", "skill 1", "skill 2", "attack 5", "die", "Slide" };
	/// <summary>
	/// Movement direction set by the button callbacks: 1 is right, 0 is left and -1 is idle.
	/// </summary>
	private int go = -1;
	private float distance;
	private float distanceBoom;
	/// <summary>
	/// True when no attack tap is pending. OnclickAttack sets it false, and starting a combo clip
	/// or AnimationComplete sets it true again. Skills also read it so that they start only once.
	/// </summary>
	private bool isComplete = true;
	private GameObject _target;
	private GameObject _targetBoom;
	private bool attack, skill1, skill2;
	/// <summary>
	/// Counts "chuyen" events since the last clip completed; AnimationComplete resets it to 0.
	/// </summary>
	private int comboStage;
	public GameObject Effatk5Zed;
	public GameObject Effskill1Zed;
	public Transform AttackZed;
	public bool isright;
	/// <summary>
	/// Set by a "chuyen" event and cleared only in the idle branch of Update, so it can stay true
	/// after a clip has completed.
	/// </summary>
	private bool chuyen;
	public int damagePlayer;

	/// <summary>
	/// Subscribes to the skeleton's Complete and Event callbacks, then sets the initial facing by
	/// mirroring the x scale according to isright.
	/// </summary>
	void Start()
	{
		skeletonAnimationHead = this.GetComponent<SkeletonAnimation>();
		skeletonAnimationHead.state.Complete += AnimationComplete;
		skeletonAnimationHead.state.Event += ActiveSkill;
		if (isright == false)
		{
			transform.localScale = new Vector3(-1, 1, 1);
		}
		else
		{
			transform.localScale = new Vector3(1, 1, 1);
		}
	}
	void Update()
	{
		// A cached target is kept until Unity reports it destroyed. Until then the scan is skipped
		// and only the distance is refreshed.
		if (_target == null)
		{
			FindEnemy();
		}
		else
		{
			distance = Vector3.Distance(transform.position, _target.transform.position);
		}
		if (_targetBoom == null)
		{
			FindBoom();
		}
		else
		{
			distanceBoom = Vector3.Distance(transform.position, _targetBoom.transform.position);
		}
		// Facing follows the pressed direction by flipping the x scale, but not while a skill is
		// playing. Idle is requested only when no attack is running.
		if (go == 1)
		{
			if (skill1 == false && skill2 == false)
			{
				transform.localScale = new Vector3(1, 1, 1);
				if (attack == false)
				{
					isright = true;
					SetAnim(AnimationName[0], false);
				}
			}
		}
		if (go == 0)
		{
			if (skill1 == false && skill2 == false)
			{
				transform.localScale = new Vector3(-1, 1, 1);
				if (attack == false)
				{
					isright = false;
					SetAnim(AnimationName[0], false);
				}
			}
		}
		else if (go == -1)
		{
			// Idle is restored only when every action flag is clear and no attack tap is pending;
			// chuyen is also reset here.
			if (attack == false && skill1 == false && skill2 == false && isComplete == true)
			{
				SetAnim(AnimationName[0], false);
				chuyen = false;
			}
		}
		if (attack == true && skill1 == false && skill2 == false)
		{
			// comboStage is advanced by "chuyen" events. Stage 0 plays "attack 1", and stages 1
			// to 4 play "attack 2", "attack 3", "attack 4" and "attack 5". A later stage starts
			// only after another tap has set isComplete back to false.
			if (comboStage == 0 && chuyen == false)
			{
				SetAnim(AnimationName[3], false);
				isComplete = true;
			}
			else if (comboStage == 1 && chuyen == true && isComplete == false)
			{
				SetAnim(AnimationName[4], false);
				isComplete = true;
			}
			else if (comboStage == 2 && chuyen == true && isComplete == false)
			{
				SetAnim(AnimationName[5], false);
				isComplete = true;
			}
			else if (comboStage == 3 && chuyen == true && isComplete == false)
			{
				SetAnim(AnimationName[6], false);
				isComplete = true;
			}
			else if (comboStage == 4 && chuyen == true && isComplete == false )
			{
				SetAnim(AnimationName[9], false);
				isComplete = true;
			}
			else if (isComplete == false)
			{
				SetAnim(AnimationName[3], false);
			}
		}
		// Each skill starts only when isComplete is true and then sets it false, so its clip is
		// requested once. If both skill flags are true, neither branch runs.
		if (skill1 == true && skill2 == false && isComplete == true)
		{
			SetAnim(AnimationName[7], false);
			isComplete = false;
		}
		if (skill2 == true && skill1 == false && isComplete == true)
		{
			SetAnim(AnimationName[8], false);
			isComplete = false;
		}
	}
	/// <summary>
	/// Skipping a clip that is already on track 0 keeps the per-frame calls from restarting it.
	/// </summary>
	private void SetAnim(string nameAnim, bool loop)
	{
		if (skeletonAnimationHead.AnimationName != nameAnim)
		{
			skeletonAnimationHead.state.SetAnimation(0, nameAnim, loop);
		}
	}
	public void OnclickSkill1()
	{
		skill1 = true;
	}
	public void OnclickSkill2()
	{
		skill2 = true;
	}
	/// <summary>
	/// Clearing isComplete is what lets Update move on to the next combo clip.
	/// </summary>
	public override void OnclickAttack()
	{
		attack = true;
		isComplete = false;
	}
	public void Playergoleft()
	{
		go = 0;
		isright = false;
	}
	public void Playergoright()
	{
		go = 1;
		isright = true;
	}
	public void PlayerIdle()
	{
		go = -1;
	}

	/// <summary>
	/// Fires when any clip on the skeleton completes, idle included, so finishing one clip ends the
	/// whole combo and both skills.
	/// </summary>
	private void AnimationComplete(Spine.AnimationState state, int trackIndex, int count)
	{
		attack = false;
		skill1 = false;
		skill2 = false;
		isComplete = true;
		comboStage = 0;
	}

	/// <summary>
	/// Dispatches on the string forms of the event and the animation state. An "attack" event runs
	/// the hit routine for the clip being played, and a "chuyen" event advances the combo.
	/// </summary>
	private void ActiveSkill(Spine.AnimationState state, int trackIndex, Spine.Event e)
	{
		if (e.ToString() == "attack")
		{
			if (state.ToString() == "attack 1" || state.ToString() == "attack 2" || state.ToString() == "attack 4")
			{
				attack123none();
			}
			else if (state.ToString() == "attack 3")
			{
				attack3Zed();
			}
			else if (state.ToString() == "attack 5")
			{
				attack5Zed();
			}
			else if (state.ToString() == "skill 1")
			{
				skill1Zed();
			}
		}
		else if (e.ToString() == "chuyen")
		{
			comboStage++;
			chuyen = true;
		}
	}
	
	/// <summary>
	/// Scans every live enemy, and the last one within 10 units in list order becomes the target.
	/// The shared distance field is overwritten on each check.
	/// </summary>
	private void FindEnemy()
	{
		for (int i = 0; i < GameManager.GetInstance().AllEnemy.Count; i++)
		{
			if (GameManager.GetInstance().AllEnemy[i])
			{
				distance = Vector3.Distance(transform.position, GameManager.GetInstance().AllEnemy[i].transform.position);
				if (distance < 10)
				{
					_target = GameManager.GetInstance().AllEnemy[i];
				}
			}
		}
	}
	/// <summary>
	/// Same scan for bombs, using a 2-unit radius.
	/// </summary>
	private void FindBoom()
	{
		for (int i = 0; i < GameManager.GetInstance().AllBoom.Count; i++)
		{
			if (GameManager.GetInstance().AllBoom[i])
			{
				distanceBoom = Vector3.Distance(transform.position, GameManager.GetInstance().AllBoom[i].transform.position);
				if (distanceBoom < 2)
				{
					_targetBoom = GameManager.GetInstance().AllBoom[i];
				}
			}
		}
	}
	/// <summary>
	/// Damages each live enemy closer than 2.2 units on the facing side: strictly left of the
	/// player when facing left, or at or right of the player when facing right. The continue skips
	/// the second check after a left hit. Bombs in range are pushed only if a bomb target is
	/// already cached.
	/// </summary>
	void attack123none()
	{
		for (int i = 0; i < GameManager.GetInstance().AllEnemy.Count; i++)
		{
			if (GameManager.GetInstance().AllEnemy[i])
			{
				distance = Vector3.Distance(transform.position, GameManager.GetInstance().AllEnemy[i].transform.position);
				if (distance < 2.2f)
				{
					if (GameManager.GetInstance().AllEnemy[i].transform.position.x < transform.position.x && isright == false)
					{
						GameManager.GetInstance().AllEnemy[i].gameObject.GetComponent<EnemyController>().Hit_Player(damagePlayer,false,1);
						continue;
					}
				}
				if (distance < 2.2f)
				{
					if (GameManager.GetInstance().AllEnemy[i].transform.position.x >= transform.position.x && isright == true)
					{
						GameManager.GetInstance().AllEnemy[i].gameObject.GetComponent<EnemyController>().Hit_Player(damagePlayer, false, 1);
					}
				}
			}
		}
		for (int j = 0; j < GameManager.GetInstance().AllBoom.Count; j++)
		{
			if (GameManager.GetInstance().AllBoom[j])
			{
				distanceBoom = Vector3.Distance(transform.position, GameManager.GetInstance().AllBoom[j].transform.position);
				if (_targetBoom != null && distanceBoom < 2.2f)
				{
					if (GameManager.GetInstance().AllBoom[j].transform.position.x >= transform.position.x && isright == true)
					{
						// Tweens the chosen bomb _targetBoom to a fixed world point over one second.
						// This happens only while facing right.
						_targetBoom.transform.DOMove(new Vector3(18.8f, 0.8f, 0), 1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Hits every live enemy within 2.4 units, whichever way the player faces.
	/// </summary>
	void attack3Zed()
	{
		for (int i = 0; i < GameManager.GetInstance().AllEnemy.Count; i++)
		{
			if (GameManager.GetInstance().AllEnemy[i])
			{
				distance = Vector3.Distance(transform.position, GameManager.GetInstance().AllEnemy[i].transform.position);
				if (distance < 2.4f)
				{
					GameManager.GetInstance().AllEnemy[i].gameObject.GetComponent<EnemyController>().Hit_Player(damagePlayer, true, 0);
				}
			}
		}
		
	}
	/// <summary>
	/// Spawns the effect at AttackZed and pushes it with a force of 500 along the facing direction.
	/// Its skeleton is flipped to match, and it is destroyed after 0.35 seconds.
	/// </summary>
	void attack5Zed()
	{
		if (isright == true)
		{
			GameObject effAttack5 = Instantiate(Effatk5Zed, AttackZed.transform.position, Quaternion.identity) as GameObject;
			effAttack5.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 500);
			effAttack5.GetComponent<SkeletonAnimation>().skeleton.FlipX = false;
			Destroy(effAttack5, 0.35f);
		}
		else
		{
			GameObject effAttack5 = Instantiate(Effatk5Zed, AttackZed.transform.position, Quaternion.identity) as GameObject;
			effAttack5.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 500);
			effAttack5.GetComponent<SkeletonAnimation>().skeleton.FlipX = true;
			Destroy(effAttack5, 0.35f);
		}
	}
	/// <summary>
	/// Works like attack5Zed, but uses the skill effect prefab and a 0.5-second lifetime.
	/// </summary>
	void skill1Zed()
	{
		if (isright == true)
		{
			GameObject skill1Zed = Instantiate(Effskill1Zed, AttackZed.transform.position, Quaternion.identity) as GameObject;
			skill1Zed.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 500);
			skill1Zed.GetComponent<SkeletonAnimation>().skeleton.FlipX = false;
			Destroy(skill1Zed, 0.5f);
		}
		else
		{
			GameObject skill1Zed = Instantiate(Effskill1Zed, AttackZed.transform.position, Quaternion.identity) as GameObject;
			skill1Zed.GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 500);
			skill1Zed.GetComponent<SkeletonAnimation>().skeleton.FlipX = true;
			Destroy(skill1Zed, 0.5f);
		}
	}
}
