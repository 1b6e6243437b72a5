/*
 * Plays the game's sound effects through one persistent AudioController that other scripts reach
 * through the static Instance property. Each public Sound method does the same two steps: it
 * checks the sound switch on the GameManager singleton, then starts the PlaySound coroutine with
 * one of the clips assigned in the Inspector. PlaySound gives every call its own short-lived
 * GameObject and AudioSource, so effects that overlap play side by side instead of cutting each
 * other off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    private AudioSource fxSound;
    public AudioSource MusicBackground;

    public AudioClip ButtonUpgradeShop;
    public AudioClip ButtonAllGame;
    public AudioClip KatanaStartGame;
    public AudioClip PlayerDam;
    public AudioClip Win;
    public AudioClip PlayerKatana;
    public AudioClip PlayerGay;
    public AudioClip PlayerSkillGay2;
    public AudioClip PlayerSkillDao1;
    public AudioClip PlayerSkillDao2;
    public AudioClip PlayerSkillCloud2;
    public AudioClip PlayerClaw;
    public AudioClip PlayerEatItem;

    public AudioClip PlayerDeath;
    public AudioClip EnemyDeath;
    public AudioClip PlayerGetHit;
    public AudioClip Blood;
    public AudioClip Boss123Die;
    public AudioClip Boss4Die;
    public AudioClip lazeBoss3;
    public AudioClip PlayLazeBoss3;
    public AudioClip BoomBoss3;
    public AudioClip PlayerCross;
    public AudioClip PlayerAxe;
    public AudioClip PlayerKich;


    /// <summary>
    /// Assigned only in Awake, so callers such as BoomController need a controller in the scene
    /// that has already awoken, or this is null when they read it.
    /// </summary>
    public static AudioController Instance { get; private set; }

    /// <summary>
    /// The first controller to wake keeps the role; any later one, such as a copy in a scene that
    /// is loaded again, removes itself.
    /// </summary>
    private void Awake()
    {
        // If there is an instance, and it's not me, delete myself.

        if (Instance != null && Instance != this)
        {
            // The whole GameObject is destroyed, not just this component, so anything else
            // attached to a duplicate goes with it.
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
            // Keeps the controller and its Inspector-assigned clips alive across scene loads.
            DontDestroyOnLoad(this.gameObject);
        }
    }

    public  void PlayButtonUpgradeShop()
    {
        // Sound plays only when key_sound is exactly 1; any other value, such as 0, makes the call
        // do nothing. Every Sound method below repeats this same check before starting its clip.
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(ButtonUpgradeShop));
        }
    }
    public void SoundButtonAllGame()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(ButtonAllGame));
        }
    }
    public void SoundKatanaStartGame()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(KatanaStartGame));
        }
    }
    public void SoundPlayerDam()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerDam));
        }
    }
    public void SoundPlayerPlayerKatana()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerKatana));
        }
    }
    public void SoundPlayerGetHit()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerGetHit));
        }
    }
    public void SoundPlayerDeath()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerDeath));
        }

    }
    public void SoundPlayerPlayerGay()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerGay));
        }
    }
    public void SoundPlayerSkillGay2()
    {

        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerSkillGay2));
        }
    }
    public void SoundPlayerPlayerClaw()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerClaw));
        }
    }
    public void SoundPlayerSkillDao1()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerSkillDao1));
        }
    }
    public void SoundPlayerSkillDao2()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerSkillDao2));
        }
    }
    public void SoundPlayerSkillCloud2()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {

            StartCoroutine(PlaySound(PlayerSkillCloud2));
        }
    }
    public void SoundPlayerPlayerCross()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerCross));
        }
    }
    public void SoundPlayerEatItem()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerEatItem));
        }
    }

    public void SoundBlood()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(Blood));
        }
    }
    public void SoundEnemyDeath()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(EnemyDeath));
        }
    }
    public void SoundBoss123Die()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(Boss123Die));
        }

    }
    public void SoundBoss4Die()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(Boss4Die));
        }

    }
    public void SoundWinner()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(Win));
        }
    }
    public void SoundPlayeLazeBoss3()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayLazeBoss3));
        }
    }
    public void SoundLazeBoss3()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(lazeBoss3));
        }
    }
    public void SoundBoomBoss3()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(BoomBoss3));
        }

    }
    public void SoundPlayerAxe()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerAxe));
        }
    }
    public void SoundPlayerKich()
    {
        if (GameManager.GetInstance().key_sound == 1)
        {
            StartCoroutine(PlaySound(PlayerKich));
        }
    }




    /// <summary>
    /// Each call builds a GameObject named after the clip, plays the clip once on a new
    /// AudioSource, then removes the object when the clip has finished. The clip must not be null,
    /// because its name and length are read.
    /// </summary>
    IEnumerator PlaySound(AudioClip clip)
    {
        GameObject go = new GameObject("Audio: " + clip.name);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        // PlayOneShot plays the clip it is given, so the sound starts from the source added two
        // lines above.
        go.GetComponent<AudioSource>().PlayOneShot(clip);

        // WaitForSeconds counts scaled game time, so a 1.5-second clip is cleaned up after 1.5
        // seconds of game time, and later than that if Time.timeScale is lowered or set to 0.
        yield return new WaitForSeconds(clip.length);
        Destroy(go);
    }




}
