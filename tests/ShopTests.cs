/*
 * Exercises the shop scene through taps: buying, upgrading and equipping weapons, buying health
 * packs and the dog, in-app billing, the demo animation and the tutorial steps that lock buttons.
 * OpenShop resets World with a coin balance and tutorial step before the scene starts. BoxOn reads
 * whether a button's collider takes taps. Costs are checked as differences in TotalCoin, and saved
 * values are checked through ES2.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Tutorial 5 is the default used by the tests that are not about the tutorial.
    /// </summary>
    static void OpenShop(int coins, int tutorial = 5)
    {
        World.Fresh();
        World.Game.TotalCoin = coins;
        World.Game.Tutorial = tutorial;
        World.Start("shop");
    }

    static bool BoxOn(string name) { return GameObject.Find(name).GetComponent<Collider>().enabled; }

    [Fact]
    public void PickBuyUpgradeAndEquipAWeapon()
    {
        OpenShop(20000);
        Assert.True(World.Shown("lock-1"));
        World.Tap("content-item2");
        Assert.True(World.Shown("weapon-1(Clone)"));
        World.Tap("btn-buy");
        // Buying weapon 1 costs 9000 (20000 to 11000) and saves its level as 0. The upgrade to
        // level 1 then costs 2000, leaving 9000.
        Assert.Equal(11000, World.Game.TotalCoin);
        Assert.Equal(0, ES2.LoadArray<int>("levelUpgrade")[1]);
        World.Tap("Upgradebtn");
        Assert.Equal("2000", GameObject.Find("dialog-cost").GetComponent<tk2dTextMesh>().text);
        World.Tap("btnUpgrade");
        Assert.Equal(9000, World.Game.TotalCoin);
        Assert.Equal(1, ES2.LoadArray<int>("levelUpgrade")[1]);
        World.Tap("btn-equip");
        Assert.Equal(1, World.Game.indexVukhi);
        Engine.Step(0.01f);
        Assert.False(World.Shown("lock-1") || World.Shown("btn-equip"));
        // The level label shows one more than the stored level, so a stored 1 reads "2".
        Assert.Equal("2", GameObject.Find("level-1").GetComponent<tk2dTextMesh>().text);
        // Quit writes the equipped index so ES2 can load it.
        Engine.Quit();
        Assert.Equal(1, ES2.Load<int>("indexVukhi"));
        World.Tap("btn-back");
        Engine.Run(0.5f);
        Assert.Equal("map", Application.loadedLevelName);
    }

    [Fact]
    public void UpgradesOpenForOwnedWeaponsCostByLevelAndStopAtFive()
    {
        OpenShop(200000);
        World.Game.levelUpgrade[0] = 4;
        World.Tap("Upgradebtn");
        // Upgrading weapon 0 from level 4 to 5 costs 120000, leaving 80000. At level 5 the dialog
        // sits at y 10, and further taps change neither level nor coins.
        Assert.Equal("120000", GameObject.Find("dialog-cost").GetComponent<tk2dTextMesh>().text);
        Assert.Equal("INCREASE 100% DAMAGE OF PLAYER", GameObject.Find("dialog-description").GetComponent<tk2dTextMesh>().text);
        World.Tap("btnUpgrade");
        Assert.Equal(5, World.Game.levelUpgrade[0]);
        Assert.Equal(80000, World.Game.TotalCoin);
        Assert.Equal(10, GameObject.Find("dialog-upgrade").transform.position.y);
        World.Tap("btnUpgrade");
        World.Tap("Upgradebtn");
        Assert.Equal(5, World.Game.levelUpgrade[0]);
        Assert.Equal(80000, World.Game.TotalCoin);
        Assert.Equal(10, GameObject.Find("dialog-upgrade").transform.position.y);
        Engine.Step(0.01f);
        Assert.True(World.Shown("max-0") && !World.Shown("cost-coin-0"));
        // Standard error is captured so that opening the upgrade for the unowned weapon 1 must log
        // nothing and leave the dialog at y 10.
        System.IO.TextWriter stderr = System.Console.Error, errors = new System.IO.StringWriter();
        System.Console.SetError(errors);
        World.Tap("content-item2");
        World.Tap("Upgradebtn");
        System.Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        Assert.Equal(10, GameObject.Find("dialog-upgrade").transform.position.y);
    }

    [Fact]
    public void TooFewCoinsOpensTheGoldTab()
    {
        OpenShop(1000);
        World.Tap("content-item3");
        // With 1000 coins, neither item 3 nor the upgrade of weapon 0 can be bought. Each attempt
        // sends the shop to the golds tab with nothing changed.
        World.Tap("btn-buy");
        Assert.Equal(1000, World.Game.TotalCoin);
        Assert.Equal(-1, World.Game.levelUpgrade[2]);
        Assert.True(World.Shown("golds") && !World.Shown("weapons"));
        World.Tap("upweapon");
        World.Tap("content-item1");
        World.Tap("Upgradebtn");
        World.Tap("btnUpgrade");
        Assert.True(World.Shown("golds") && World.Game.levelUpgrade[0] == 0);
    }

    [Fact]
    public void HealthPacksCost1000And5000AndStopAt99()
    {
        OpenShop(7000);
        World.Game.numberHealth = 98;
        World.Tap("downitem");
        World.Tap("btn-item-0");
        World.Tap("btn-buy-item");
        Assert.Equal("1000", GameObject.Find("dialog-item-price").GetComponent<tk2dTextMesh>().text);
        // At 98 packs the first buy costs 1000 and reaches 99, and the second tap buys nothing.
        // The big pack then costs 5000 (6000 to 1000), and with 1000 left a second attempt opens
        // golds and closes the dialog.
        World.Tap("btn-buy-item-dialog");
        World.Tap("btn-buy-item-dialog");
        Assert.Equal(99, World.Game.numberHealth);
        Assert.Equal(6000, World.Game.TotalCoin);
        World.Tap("btn-item-1");
        World.Tap("btn-buy-item");
        World.Tap("btn-buy-item-dialog");
        Assert.Equal(1, World.Game.numberBigHealth);
        Assert.Equal(1000, World.Game.TotalCoin);
        World.Tap("btn-buy-item-dialog");
        Assert.Equal(1, World.Game.numberBigHealth);
        Assert.True(World.Shown("golds") && !World.Shown("dialog-item"));
    }

    [Fact]
    public void TheDogCosts100000AndIsBoughtOnce()
    {
        OpenShop(250000);
        World.Tap("downitem");
        World.Tap("btn-item-2");
        World.Tap("btn-buy-item");
        World.Tap("btn-buy-item-dialog");
        // The dog costs 100000 (250000 to 150000). A second purchase takes nothing, and the shop
        // then marks the dog as owned.
        Assert.Equal(1, World.Game.Dog);
        Assert.Equal(150000, World.Game.TotalCoin);
        World.Tap("btn-buy-item");
        World.Tap("btn-buy-item-dialog");
        Assert.Equal(150000, World.Game.TotalCoin);
        Engine.Step(0.01f);
        Assert.True(World.Shown("owned-dog") && !World.Shown("price-dog"));
    }

    [Fact]
    public void BillingAnswersUnpaidUntilTheTestMakesItPay()
    {
        OpenShop(0);
        World.Tap("downgold");
        World.Tap("btn-gold-0");
        World.Tap("btn-buy-gold");
        World.Tap("downitem");
        World.Tap("btn-item-3");
        World.Tap("btn-buy-item");
        World.Tap("btn-buy-item-dialog");
        // Billing answers unpaid at first, so neither the gold pack nor item 3 changes anything.
        Assert.Equal(0, World.Game.TotalCoin);
        Assert.Equal(0, World.Game.Tinker);

        // Once pays is set, item 3 and gold pack 0 are bought again using the selections kept from
        // before. Tinker becomes 1 and is saved, and the pack adds 7000.
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.pays = true;
        World.Tap("btn-buy-item");
        World.Tap("btn-buy-item-dialog");
        World.Tap("downgold");
        World.Tap("btn-buy-gold");
        Assert.Equal(7000, World.Game.TotalCoin);
        Assert.Equal(1, World.Game.Tinker);
        Assert.Equal(1, ES2.Load<int>("Tinker"));
    }

    [Fact]
    public void TheDemoTablePlaysASkillThenIdle()
    {
        OpenShop(0);
        SkeletonAnimation demo = GameObject.Find("weapon-0(Clone)").GetComponent<SkeletonAnimation>();
        Assert.Equal("none_dung im", demo.AnimationName);
        World.Tap("btn-demo-table");
        // The demo plays one of two skill animations and returns to idle within 1.1 s.
        Assert.Contains(demo.AnimationName, new[] { "none_skill_1", "none_skill_2" });
        Engine.Run(1.1f);
        Assert.Equal("none_dung im", demo.AnimationName);
    }

    [Fact]
    public void TutorialStepOneUpgradesThePlayerAndSendsBackToTheMap()
    {
        OpenShop(5000, 1);
        // Step 1 disables back and close and leads through hands 0 to 3. The upgrade raises weapon
        // 0 to level 1 and leaves only close on; closing sets Tutorial to 2, turns back on and
        // turns Upgradebtn off.
        Assert.True(World.Shown("hand-0"));
        Assert.False(BoxOn("btn-back") || BoxOn("btnClose"));
        World.Tap("Upgradebtn");
        Assert.True(World.Shown("hand-1"));
        World.Tap("btnUpgrade");
        Assert.Equal(1, World.Game.levelUpgrade[0]);
        Assert.True(World.Shown("hand-2") && BoxOn("btnClose") && !BoxOn("btnUpgrade"));
        World.Tap("btnClose");
        Assert.True(World.Shown("hand-3") && !World.Shown("hand-2"));
        Assert.Equal(2, World.Game.Tutorial);
        Assert.True(BoxOn("btn-back") && !BoxOn("Upgradebtn"));
    }

    [Fact]
    public void TutorialStepsThreeToFiveBuyAndEquipTheStickWithExactly9000()
    {
        OpenShop(9000, 3);
        // Exactly 9000 matches weapon 1's price. Buying moves Tutorial to 4 and equipping moves it
        // to 5, after which every blocked button is on again.
        Assert.True(World.Shown("hand-4"));
        Assert.False(BoxOn("btn-back") || BoxOn("content-item1"));
        World.Tap("content-item2");
        Assert.True(World.Shown("hand-5"));
        World.Tap("btn-buy");
        Assert.Equal(0, World.Game.levelUpgrade[1]);
        Assert.Equal(4, World.Game.Tutorial);
        Assert.True(World.Shown("hand-6"));
        World.Tap("btn-equip");
        Assert.Equal(1, World.Game.indexVukhi);
        Assert.Equal(5, World.Game.Tutorial);
        Assert.True(BoxOn("btn-back") && BoxOn("content-item1") && BoxOn("btnClose"));
    }
}
