/*
 * Checks that SaveGameController writes defaults, restores them on a new run, and saves on quit
 * and on pause but not on resume. It also checks that AudioController plays effects on temporary
 * objects, stays silent while sound is off, and keeps a single instance. StartSave and MakeAudio
 * add the components to new objects, so each test picks when they start.
 */
using UnityEngine;
using Xunit;

public class SaveAndSoundTests
{
    static void StartSave() { new GameObject("SaveGame").AddComponent<SaveGameController>(); }

    [Fact]
    public void FirstRunWritesDefaultsAndTheNextRunRestoresWhatQuitSaved()
    {
        World.Fresh();
        StartSave();
        // A first run with nothing saved writes key_stage 1 and a ten-slot levelUpgrade holding 0
        // in slot 0 and -1 elsewhere.
        Assert.Equal(1, ES2.Load<int>("key_stage"));
        Assert.Equal(new[] { 0, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, ES2.LoadArray<int>("levelUpgrade"));
        World.Game.TotalCoin = 1234;
        World.Game.key_sound = 0;
        World.Game.levelUpgrade[4] = 3;
        World.Game.BonusStage[59] = 2;
        // Quit saves, and NewRun then starts over from the stored values.
        Engine.Quit();

        World.NewRun();
        StartSave();
        Assert.Equal(1234, World.Game.TotalCoin);
        Assert.Equal(0, World.Game.key_sound);
        Assert.Equal(3, World.Game.levelUpgrade[4]);
        Assert.Equal(2, World.Game.BonusStage[59]);
    }

    [Fact]
    public void PauseSavesAndResumeDoesNot()
    {
        World.Fresh();
        StartSave();
        World.Game.TotalCoin = 50;
        // Pause(false) must not write, so TotalCoin still loads as 0; Pause(true) writes the 50.
        Engine.Pause(false);
        Assert.Equal(0, ES2.Load<int>("TotalCoin"));
        Engine.Pause(true);
        Assert.Equal(50, ES2.Load<int>("TotalCoin"));
    }

    [Fact]
    public void ASavedLevelUpgradeOfSevenComesBackAsTenEndingInMinusOne()
    {
        World.Fresh();
        // A seven-slot array is padded to ten slots with -1 on load.
        ES2.Save(new[] { 0, 1, 2, 3, 4, 5, 0 }, "levelUpgrade");
        StartSave();
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 0, -1, -1, -1 }, World.Game.levelUpgrade);
    }

    static AudioController MakeAudio()
    {
        AudioController audio = new GameObject("Audio").AddComponent<AudioController>();
        // 44100 samples at 44100 Hz make a one-second clip, so the temporary object lives past 0.9
        // s and is gone by 1.1 s.
        audio.EnemyDeath = AudioClip.Create("EnemyDeath", 44100, 1, 44100, false);
        return audio;
    }

    [Fact]
    public void AnEffectPlaysOnATemporaryObjectGoneAfterTheClipsLength()
    {
        World.Fresh();
        MakeAudio().SoundEnemyDeath();
        GameObject played = GameObject.Find("Audio: EnemyDeath");
        Assert.Equal("EnemyDeath", played.GetComponent<AudioSource>().lastPlayed.name);
        Engine.Run(0.9f);
        Assert.True(played != null);
        Engine.Run(0.2f);
        Assert.True(played == null);
    }

    [Fact]
    public void NoEffectPlaysWhileSoundIsOff()
    {
        World.Fresh();
        World.Game.key_sound = 0;
        MakeAudio().SoundEnemyDeath();
        Assert.Null(GameObject.Find("Audio: EnemyDeath"));
    }

    [Fact]
    public void ASecondAudioControllerDestroysItself()
    {
        World.Fresh();
        AudioController first = MakeAudio();
        AudioController second = MakeAudio();
        // One step lets the duplicate destroy itself, while Instance stays the first controller.
        Engine.Step(0.01f);
        Assert.Same(first, AudioController.Instance);
        Assert.True(second == null);
        Assert.True(first != null);
    }
}
