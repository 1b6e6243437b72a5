/*
 * Walks the menu, map and loading scenes through taps and elapsed time. It covers the menu intro,
 * settings and sound toggles, the map's labels, region unlocks, the hard-mode switch, tutorial
 * gating and the scene changes between them. World.Tap returns whether a tap was taken, and scene
 * names are read from Application.loadedLevelName after the steps that load them.
 */
using UnityEngine;
using Xunit;

public class MenuMapLoadingTests
{
    [Fact]
    public void MenuIntroThenStartLoadsTheMap()
    {
        World.Fresh();
        GPConnectionState before = GooglePlayConnection.State;
        World.Start("Menu");
        Engine.Run(1);
        // One second into the intro, the start button refuses taps. By 2.6 s the logo has settled
        // at (2.6, 1.9) and the Google Play connection state has changed.
        Assert.False(World.Tap("btn-start"));
        Engine.Run(1.6f);
        Assert.Equal(new Vector3(2.6f, 1.9f, 0).ToString(), GameObject.Find("logo").transform.position.ToString());
        Assert.NotEqual(before, GooglePlayConnection.State);
        World.Tap("btn-rate");
        Assert.Equal(1, World.Game.rate);
        // Each settings tap slides btn-music over 0.3 s, first down to -0.9 and then back to 0.
        World.Tap("btn-setting");
        Engine.Run(0.3f);
        Assert.Equal(-0.9f, GameObject.Find("btn-music").transform.localPosition.y, 3);
        World.Tap("btn-setting");
        Engine.Run(0.3f);
        Assert.Equal(0, GameObject.Find("btn-music").transform.localPosition.y, 3);
        // Start is accepted now and loads map 0.3 s later.
        Assert.True(World.Tap("btn-start"));
        Engine.Run(0.3f);
        Assert.Equal("map", Application.loadedLevelName);
    }

    [Fact]
    public void MenuShowsTheSavedSoundAndMusicAndItsTogglesSetThem()
    {
        World.Fresh();
        // With 0 saved for both keys before Start, the menu shows the off buttons and mutes the
        // background music.
        ES2.Save(0, "key_sound");
        ES2.Save(0, "key_music");
        World.Start("Menu");
        AudioSource music = AudioController.Instance.MusicBackground;
        Assert.True(World.Shown("btn-sound-off") && !World.Shown("btn-sound-on"));
        Assert.True(World.Shown("btn-music-off") && !World.Shown("btn-music-on"));
        Assert.True(music.mute);
        // Tapping an off button sets its key to 1 and unmutes the music; the on button sets the
        // key back to 0 and mutes again.
        World.Tap("btn-music-off");
        World.Tap("btn-sound-off");
        Assert.Equal(1, World.Game.key_music);
        Assert.Equal(1, World.Game.key_sound);
        Assert.False(music.mute);
        World.Tap("btn-music-on");
        Assert.True(music.mute);
        Assert.Equal(0, World.Game.key_music);
    }

    [Fact]
    public void MapShowsLabelsAndAStageLeadsThroughLoadingToGameplay()
    {
        World.Fresh();
        World.Game.Tutorial = 5;
        World.Game.TotalCoin = 1234;
        World.Start("map");
        // One step lets the coin label show TotalCoin.
        Engine.Step(0.01f);
        Assert.Equal("1234", GameObject.Find("coin").GetComponent<tk2dTextMesh>().text);
        World.Tap("btn-select-map-1");
        Assert.Equal(1, World.Game.map);
        World.Tap("btn-stage-3");
        Assert.Equal(3, World.Game.stage);
        // The stage tap records map and stage, but the scene changes only on the next step.
        // Loading then holds past 5.41 s and gives way to gameplay by 5.61 s.
        Assert.Equal("map", Application.loadedLevelName);
        Engine.Step(0.01f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Run(5.4f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("gameplay", Application.loadedLevelName);
    }

    [Fact]
    public void MapShopAndMenuButtonsLoadTheirScenes()
    {
        World.Fresh();
        World.Game.Tutorial = 5;
        World.Start("map");
        World.Tap("btn-go-shop");
        Engine.Run(0.3f);
        Assert.Equal("shop", Application.loadedLevelName);
        World.Start("map");
        World.Tap("btn-return-menu");
        Engine.Run(0.3f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void RegionsOpenByProgressAndTheSwitchTurnsToTheHardMap()
    {
        World.Fresh();
        World.Game.Tutorial = 5;
        // key_stage 31 opens easy regions 0 to 2 but not 3, and key_stageHard 11 opens hard region
        // 0 but not 1. The switch toggles isHard and which map is shown, and selecting hard map 2
        // sets map to 2.
        World.Game.key_stage = 31;
        World.Game.key_stageHard = 11;
        World.Start("map");
        Assert.True(World.Shown("region-0") && World.Shown("region-1") && World.Shown("region-2"));
        Assert.False(World.Shown("region-3"));
        Assert.True(World.Shown("endless-region") && World.Shown("text-hard") && !World.Shown("map-hard"));
        World.Tap("btn-switch");
        Assert.True(World.Game.isHard);
        Assert.True(World.Shown("region-hard-0") && !World.Shown("region-hard-1") && !World.Shown("map-easy"));
        World.Tap("btn-select-maphard-2");
        Assert.True(World.Shown("window-stage-hard"));
        Assert.Equal(2, World.Game.map);
        World.Tap("btn-switch");
        Assert.False(World.Game.isHard);
        Assert.True(World.Shown("map-easy") && World.Shown("text-hard"));
    }

    [Fact]
    public void HardProgressOpensHardRegionsWhenTheMapStartsInHardMode()
    {
        World.Fresh();
        World.Game.Tutorial = 5;
        World.Game.isHard = true;
        World.Game.key_stageHard = 51;
        World.Start("map");
        // Starting in hard mode with key_stageHard 51 shows region-hard-4 and the text-easy label,
        // and hides the switch.
        Assert.True(World.Shown("region-hard-4") && World.Shown("text-easy") && !World.Shown("map-easy"));
        Assert.False(World.Shown("btn-switch"));
    }

    [Theory]
    [InlineData(0, "btn-select-map-1")]
    [InlineData(1, "btn-go-shop")]
    [InlineData(2, "btn-select-map-1")]
    [InlineData(3, "btn-go-shop")]
    public void EachTutorialStepLetsOneButtonTakeTaps(int step, string open)
    {
        World.Fresh();
        World.Game.Tutorial = step;
        // 9000 coins keeps step 3 in its tutorial mode; with 8999, the next test finds every
        // button on and no hand.
        World.Game.TotalCoin = 9000;
        World.Game.levelUpgrade[4] = 5;
        World.Start("map");
        // Steps 0 and 2 enable only the map 1 select button, and steps 1 and 3 only the shop
        // button. Step 0 also sets indexVukhi to 4 and step 1 sets levelUpgrade[4] to -1; other
        // steps leave 0 and 5.
        foreach (string button in new[] { "btn-select-map-1", "btn-go-shop", "btn-return-menu" })
            Assert.Equal(button == open, GameObject.Find(button).GetComponent<Collider>().enabled);
        Assert.True(World.Shown("hand-tutorial(Clone)"));
        Assert.Equal(step == 0 ? 4 : 0, World.Game.indexVukhi);
        Assert.Equal(step == 1 ? -1 : 5, World.Game.levelUpgrade[4]);
    }

    [Fact]
    public void StepThreeWithFewerThan9000CoinsLeavesEveryButtonOn()
    {
        World.Fresh();
        World.Game.Tutorial = 3;
        World.Game.TotalCoin = 8999;
        World.Start("map");
        Assert.True(World.Tap("btn-return-menu"));
        Assert.False(World.Shown("hand-tutorial(Clone)"));
    }

    [Fact]
    public void AStageTapAtStepTwoAdvancesTheStepBeforeTheSceneChanges()
    {
        World.Fresh();
        World.Game.Tutorial = 2;
        World.Start("map");
        World.Tap("btn-select-map-1");
        Engine.Run(1.4f);
        Assert.True(World.Shown("hand-tutorial(Clone)"));
        // At step 2 the stage tap raises Tutorial to 3 at once, while the scene stays map until
        // the next step loads Loading.
        World.Tap("btn-stage-1");
        Assert.Equal(3, World.Game.Tutorial);
        Assert.Equal("map", Application.loadedLevelName);
        Engine.Step(0.01f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }
}
