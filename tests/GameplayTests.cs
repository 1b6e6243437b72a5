/*
 * Drives the gameplay scene frame by frame to check combat, shots, bombs, deaths, the dog, the
 * camera, dropped coins and the tutorial hands. Most tests call Play, which resets World and
 * starts gameplay at tutorial step 5. They then move objects with Place and advance time with
 * Engine.Step for one frame or Engine.Run for a span, asserting health, animations and positions
 * afterwards. As the assertions show, enemies start at 5000 health, the boss at 100000 and Zed at
 * 20000.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Every field is set before Start so the scene finds them when it loads; the returned
    /// controller is the one on the Zed object.
    /// </summary>
    static PlayerZedController Play(int dog = 0)
    {
        World.Fresh();
        World.Game.Tutorial = 5;
        World.Game.levelUpgrade[9] = 0;
        World.Game.Dog = dog;
        World.Start("gameplay");
        return GameObject.Find("Zed").GetComponent<PlayerZedController>();
    }

    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    static int Health(string name) { return Get<EnemyController>(name).health; }
    static void Place(string name, float x, float y = -1) { GameObject.Find(name).transform.position = new Vector3(x, y, 0); }
    static string Animation() { return Get<SkeletonAnimation>("Zed").AnimationName; }

    /// <summary>Touches the attack button until the combo reaches "attack N".</summary>
    static void Combo(int stage)
    {
        EasyTouch.Touch(GameObject.Find("btn-attack"));
        Engine.Step(1f / 60);
        for (int i = 1; i < stage; i++)
        {
            // 0.32 s is the wait after which another tap chains: the first gameplay test waits
            // 0.25 + 0.07 s before chaining, and the next test shows that a tap 0.1 s in is
            // ignored.
            Engine.Run(0.32f);
            EasyTouch.Touch(GameObject.Find("btn-attack"));
            Engine.Step(1f / 60);
        }
    }

    /// <summary>
    /// Builds a trigger circle of radius 0.2 with a rigidbody and a Projectile of the given
    /// TypeOfBullet, so it collides on the next physics step wherever it stands.
    /// </summary>
    static GameObject Shot(int type, float x, float y = -1)
    {
        var go = new GameObject("shot");
        go.transform.position = new Vector3(x, y, 0);
        CircleCollider2D box = go.AddComponent<CircleCollider2D>();
        box.isTrigger = true;
        box.radius = 0.2f;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Projectile>().TypeOfBullet = type;
        return go;
    }

    [Fact]
    public void AttackButtonTouchesChainTheComboAndHitTheEnemyInReach()
    {
        Play();
        EasyTouch.Touch(GameObject.Find("btn-idle"));
        Engine.Step(1f / 60);
        Assert.Equal("dung im", Animation());
        Combo(1);
        Assert.Equal("attack 1", Animation());
        Engine.Run(0.25f);
        // enemy-1 starts at 5000, so attack 1 and attack 2 each take off 1000, and after 0.6 s Zed
        // is back in "dung im".
        Assert.Equal(4000, Health("enemy-1"));
        Engine.Run(0.07f);
        EasyTouch.Touch(GameObject.Find("btn-attack"));
        Engine.Step(1f / 60);
        Assert.Equal("attack 2", Animation());
        Engine.Run(0.6f);
        Assert.Equal(3000, Health("enemy-1"));
        Assert.Equal("dung im", Animation());
    }

    [Fact]
    public void TheNextComboStageNeedsAChuyenAndANewTapAndAFinishedAnimationEndsTheCombo()
    {
        Play();
        Combo(1);
        // A tap 0.1 s into attack 1 is too early to chain. Attack 1 plays on, ends in idle, and a
        // fresh combo then restarts at attack 1.
        Engine.Run(0.1f);
        EasyTouch.Touch(GameObject.Find("btn-attack"));
        Engine.Run(0.3f);
        Assert.Equal("attack 1", Animation());
        Engine.Run(0.2f);
        Assert.Equal("dung im", Animation());
        Combo(1);
        Assert.Equal("attack 1", Animation());
    }

    [Fact]
    public void AttacksReachTheFacingSideAndAttack3AllAround()
    {
        Play();
        // Facing right, enemy-2 at 1.5 loses 1000 to each of attacks 1 and 2 (5000 to 3000), while
        // enemy-1 behind Zed and the boss at 2.3 stay untouched. Attack 3 then takes 1000 from all
        // three.
        Place("enemy-1", -1.5f);
        Place("enemy-2", 1.5f);
        Place("boss", 2.3f);
        Combo(2);
        Engine.Run(0.25f);
        Assert.Equal(new[] { 5000, 3000, 100000 }, new[] { Health("enemy-1"), Health("enemy-2"), Health("boss") });
        Engine.Run(0.07f);
        EasyTouch.Touch(GameObject.Find("btn-attack"));
        Engine.Run(0.25f);
        Assert.Equal("attack 3", Animation());
        Assert.Equal(new[] { 4000, 2000, 99000 }, new[] { Health("enemy-1"), Health("enemy-2"), Health("boss") });
    }

    [Fact]
    public void ANearBombIsSentAwayOnlyWhenFacingRight()
    {
        Play();
        Place("enemy-1", -1.5f);
        // Facing left, the attack hits enemy-1 (5000 to 4000) but leaves the bomb at x 1. Facing
        // right, the same attack throws the bomb to about 18.8.
        Place("boss-bomb", 1, 0);
        World.Tap("btn-left");
        Engine.Step(1f / 60);
        Combo(1);
        Engine.Run(1.2f);
        Assert.Equal(4000, Health("enemy-1"));
        Assert.Equal(1, GameObject.Find("boss-bomb").transform.position.x);
        World.Tap("btn-right");
        Engine.Step(1f / 60);
        Combo(1);
        Engine.Run(1.3f);
        Assert.Equal(18.8f, GameObject.Find("boss-bomb").transform.position.x, 2);
    }

    [Fact]
    public void Skill1AndAttack5LaunchTheirEffectTowardTheFacingSide()
    {
        Play();
        // Facing left, the skill effect moves at -10 with FlipX set and is gone within 0.95 s.
        // After turning right, the attack 5 effect moves at +10 unflipped.
        World.Tap("btn-left");
        Engine.Step(1f / 60);
        World.Tap("btn-skill-1");
        Engine.Run(0.35f);
        GameObject effect = GameObject.Find("eff-skill1-zed(Clone)");
        Assert.Equal(-10, effect.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(effect.GetComponent<SkeletonAnimation>().skeleton.FlipX);
        Engine.Run(0.6f);
        Assert.True(effect == null);
        World.Tap("btn-right");
        Engine.Step(1f / 60);
        Combo(5);
        Assert.Equal("attack 5", Animation());
        Engine.Run(0.25f);
        effect = GameObject.Find("eff-attack5-zed(Clone)");
        Assert.Equal(10, effect.GetComponent<Rigidbody2D>().velocity.x);
        Assert.False(effect.GetComponent<SkeletonAnimation>().skeleton.FlipX);
    }

    [Theory]
    [InlineData(1, 12624)]
    [InlineData(2, 9437)]
    [InlineData(3, 14155)]
    [InlineData(16, 56312)]
    [InlineData(17, 112624)]
    public void ShotsHitEnemiesByTypeWeaponUpgradeAndPlayerLevel(int type, int damage)
    {
        // Level 2 and this upgrade array fix each type's damage. A health of one million keeps the
        // enemy alive, so the exact loss from one physics step can be read.
        Play();
        World.Game.levelPlayer = 2;
        World.Game.levelUpgrade = new[] { 2, -1, -1, -1, 1, 0, 0, 0, -1, 0 };
        Get<EnemyController>("enemy-1").health = 1000000;
        Shot(type, 1.5f);
        Engine.Step(1f / 60);
        Assert.Equal(1000000 - damage, Health("enemy-1"));
    }

    [Fact]
    public void ACrossShotIsSpentOnItsFirstHitAndOnlyZedAndCrossShotsHurtTheBoss()
    {
        Play();
        Get<EnemyController>("enemy-1").health = 100000;
        World.Game.levelUpgrade[6] = 0;
        GameObject cross = Shot(4, 1.5f), katana = Shot(1, 12), zed = Shot(17, 12);
        // This slot is set after the shots exist but before the step, so its value counts only if
        // it is read when the hit happens.
        World.Game.levelUpgrade[4] = 0;
        Engine.Step(1f / 60);
        // The boss loss is credited to the zed shot while the katana shot stays in place. After
        // one more step, the cross shot is gone from its first hit and both others still exist.
        Assert.Equal(100000 - 16025, Health("enemy-1"));
        Assert.Equal(100000 - 90050, Health("boss"));
        Engine.Step(1f / 60);
        Assert.True(cross == null && katana != null && zed != null);
    }

    [Fact]
    public void PlatformsStopAKatanaShotAndBurstCrossShotsOnEnemiesWithin2()
    {
        Play();
        World.Game.levelUpgrade[4] = 0;
        World.Game.levelUpgrade[6] = 0;
        // The platform is a default circle at (8, 1). The katana shot leaves x 7 at speed 5, meets
        // the platform, turns kinematic and stays put between 7.25 and 7.4.
        var platform = new GameObject("platform") { tag = "Platform" };
        platform.transform.position = new Vector3(8, 1, 0);
        platform.AddComponent<CircleCollider2D>();
        Place("enemy-2", 8.5f, -0.5f);
        GameObject katana = Shot(1, 7, 1);
        katana.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        // The cross shot at (8.2, 1) bursts into eff-cross. enemy-2 at (8.5, -0.5), about 1.53
        // from it, leaves AllEnemy, while the more distant enemy-1 keeps its 5000.
        GameObject cross = Shot(10, 8.2f, 1);
        cross.GetComponent<Projectile>().EffButllet4Cross = Engine.Prefab("eff-cross");
        Engine.Run(0.2f);
        Assert.True(katana.GetComponent<Rigidbody2D>().isKinematic);
        float stopped = katana.transform.position.x;
        Engine.Run(0.2f);
        Assert.Equal(stopped, katana.transform.position.x);
        Assert.True(cross == null && World.Shown("eff-cross(Clone)"));
        Assert.InRange(stopped, 7.25f, 7.4f);
        Assert.DoesNotContain(World.Game.AllEnemy, e => e.name == "enemy-2");
        Assert.Equal(5000, Health("enemy-1"));
    }

    [Theory]
    [InlineData(7, 1, false, 100)]
    [InlineData(7, 3, true, 1600)]
    [InlineData(8, 1, false, 30000)]
    [InlineData(9, 1, true, 100000)]
    public void ShotsAtThePlayerDealByMapAndDifficulty(int type, int map, bool hard, int damage)
    {
        World.Fresh();
        World.Game.map = map;
        World.Game.isHard = hard;
        World.Start("gameplay");
        // Removing the arrow leaves the test's shot as the source of the measured loss in the 0.1
        // s run.
        Object.Destroy(GameObject.Find("arrow"));
        PlayerZedController zed = GameObject.Find("Zed").GetComponent<PlayerZedController>();
        zed.health = 1000000;
        GameObject shot = Shot(type, 0);
        Engine.Run(0.1f);
        Assert.Equal(1000000 - damage, zed.health);
        // Only type 9 survives hitting the player; every other type in these rows is destroyed.
        Assert.Equal(type == 9, shot != null);
    }

    [Theory]
    [InlineData(false, 5000, 8000)]
    [InlineData(true, 15000, 15000)]
    public void TheBombHurtsWhatIsWithin1_1OnXByDifficulty(bool hard, int playerDamage, int enemyDamage)
    {
        World.Fresh();
        World.Game.isHard = hard;
        World.Start("gameplay");
        Place("boss-bomb", 0.5f, 1);
        Get<EnemyController>("enemy-1").health = 100000;
        // After 4.2 s the bomb has one entry in AllBoom. Stepping then waits for that list to
        // clear, capped at 5.2 s of level time so the loop ends even if the list never clears.
        Engine.Run(4.2f);
        Assert.Single(World.Game.AllBoom);
        while (World.Game.AllBoom.Count > 0 && Time.timeSinceLevelLoad < 5.2f) Engine.Step(1f / 60);
        // enemy-1 near the bomb is hurt but enemy-2 is not, and the explosion effect lasts under
        // one second.
        Assert.Equal(20000 - playerDamage, Get<PlayerZedController>("Zed").health);
        Assert.Equal(100000 - enemyDamage, Health("enemy-1"));
        Assert.Equal(5000, Health("enemy-2"));
        Assert.Empty(World.Game.AllBoom);
        Assert.False(World.Shown("boss-bomb"));
        Assert.True(World.Shown("eff-boom(Clone)"));
        Engine.Run(1);
        Assert.False(World.Shown("eff-boom(Clone)"));
    }

    [Fact]
    public void TouchingTheBossTheBombDeals8000AtOnce()
    {
        Play();
        // At x 11.5 the bomb touches the boss and takes 8000 at once (100000 to 92000). It never
        // enters AllBoom and disappears within 0.2 s.
        Place("boss-bomb", 11.5f);
        Engine.Step(1f / 60);
        Assert.Equal(92000, Health("boss"));
        Assert.Empty(World.Game.AllBoom);
        Engine.Run(0.2f);
        Assert.False(World.Shown("boss-bomb"));
    }

    [Fact]
    public void TheDeadLeaveWithTheirDeathSounds()
    {
        Play();
        // Each hit equals the target's full health, so both targets die at once and only enemy-2
        // remains. Zed's 20000 is then split into 19999, which only plays the hit sound, and 1,
        // which kills; clearing the objects takes one step.
        Get<EnemyController>("enemy-1").Hit_Player(5000, false, 0);
        Get<EnemyController>("boss").Hit_Player(100000, true, 0);
        Assert.Equal(new[] { "enemy-2" }, World.Game.AllEnemy.Select(e => e.name));
        Assert.True(World.Shown("Audio: EnemyDeath") && World.Shown("Audio: Boss123Die"));
        Get<PlayerZedController>("Zed").Hit_Enemy(19999);
        Assert.True(World.Shown("Audio: PlayerGetHit") && !World.Shown("Audio: PlayerDeath"));
        Get<PlayerZedController>("Zed").Hit_Enemy(1);
        Engine.Step(1f / 60);
        Assert.True(World.Shown("Audio: PlayerDeath") && !World.Shown("Zed") && !World.Shown("enemy-1"));
    }

    [Theory]
    [InlineData(20, 15)]
    [InlineData(21, 25)]
    [InlineData(40, 30)]
    [InlineData(50, 50)]
    [InlineData(51, 80)]
    public void TheDogFetchesACoinWorthItsStageBandThenPacesByThePlayer(int stage, int value)
    {
        World.Fresh();
        // Rows give the dog's coin value per stage band: 20 gives 15 and 21 gives 25, so an edge
        // lies between them, and 50 gives 50 while 51 gives 80.
        World.Game.stage = stage;
        World.Game.Dog = 1;
        World.Start("gameplay");
        // Within 3 s the coin is fetched into TotalCoin and removed; 3 s later the dog walks
        // within 1.1 of x 0.
        Engine.Run(3);
        Assert.Equal(value, World.Game.TotalCoin);
        Assert.False(World.Shown("coin"));
        Engine.Run(3);
        Assert.InRange(GameObject.Find("dog").transform.position.x, -1.1f, 1.1f);
        Assert.Equal("walk", Get<SkeletonAnimation>("dog").AnimationName);
    }

    [Fact]
    public void TheCameraFollowsThePlayersXWithin0To14()
    {
        PlayerZedController zed = Play();
        Transform camera = GameObject.Find("Main Camera").transform;
        // x 10 gives 8 inside the range, while 20 and -5 clamp to 14 and 0; y and z stay at 0 and
        // -10. Positions are compared as formatted strings, so tiny float differences are rounded
        // away.
        foreach (var (x, expected) in new[] { (10f, 8f), (20f, 14f), (-5f, 0f) })
        {
            zed.transform.position = new Vector3(x, -1, 0);
            Engine.Step(1f / 60);
            Assert.Equal(new Vector3(expected, 0, -10).ToString(), camera.position.ToString());
        }
    }

    [Fact]
    public void ADroppedCoinBlinksFrom7SecondsAndIsGoneAt10()
    {
        Play();
        tk2dSprite coin = Get<tk2dSprite>("coin");
        // At 7.1 s the coin is at alpha 0.6 and 0.2 s later back at 1, so it blinks. It still
        // exists at 9.8 s and is gone by 10.1 s.
        Engine.Run(7.1f);
        Assert.Equal(0.6f, coin.color.a);
        Engine.Run(0.2f);
        Assert.Equal(1, coin.color.a);
        Engine.Run(2.5f);
        Assert.True(coin != null);
        Engine.Run(0.3f);
        Assert.True(coin == null);
    }

    [Fact]
    public void TheFallenBodysBonesFlyOffAndTheTutorialHandsMove()
    {
        Play();
        Spine.Bone bone = Get<SkeletonAnimation>("fallen-body").skeleton.bones[1];
        Transform hand = GameObject.Find("hand-tutorial").transform;
        Engine.Run(0.4f);
        Assert.NotEqual((0.2f, 0.5f), (bone.x, bone.y));
        // A hand-built skeleton of 20 bones at the origin gives RandomBoneMovement a body whose
        // starting state is known.
        var thrown = new Spine.SkeletonData();
        for (int i = 0; i < 20; i++) thrown.Bone(0, 0);
        var body = new GameObject("body");
        body.AddComponent<SkeletonAnimation>().skeletonData = thrown;
        body.AddComponent<RandomBoneMovement>();
        Engine.Step(0.001f);
        // Each bone is thrown upward, so after 1 ms it stands above the 3.5e-6 that gravity alone takes.
        Assert.All(body.GetComponent<SkeletonAnimation>().skeleton.bones, b => Assert.True(b.y > -0.0000036f));
        // At 0.4 s the gameplay hand is partway along its path. In the next 0.45 s it moves at
        // least 0.5 further left, but never past -2.
        float halfway = hand.position.x;
        Assert.InRange(halfway, -1.9f, -0.1f);
        Engine.Run(0.45f);
        Assert.InRange(hand.position.x, -2f, halfway - 0.5f);

        World.Fresh();
        World.Start("map");
        Transform mapHand = GameObject.Find("hand-tutorial(Clone)").transform;
        // With timeScale at 0, the map's hand still drops below 3.4, so it moves on unscaled time.
        Time.timeScale = 0;
        Engine.Run(0.3f);
        Assert.True(mapHand.position.y < 3.4f);
    }
}
