/*
 * Builds each scene's objects in code and wires them into controller fields and tap handlers.
 * Build makes the shared service objects through Persistent, then dispatches on the scene name to
 * one builder. The small helpers create named objects at local positions, and Button pairs a
 * Collider with a tk2dUIItem whose target and method name a handler, plus an optional SelectItem
 * index. Each builder creates its controller before the buttons that target it, and parents before
 * their children, because later calls take those objects as arguments.
 */
using System.Linq;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Builds the game's scenes as the Unity scenes held them: only what the scripts look up or are
/// wired to, with blank placeholder art. Buttons are named after their handler or role.
/// </summary>
public static class Scenes
{
    /// <summary>Builds the named scene; the persistent objects come first, once.</summary>
    public static void Build(string scene)
    {
        // Persistent runs whenever AudioController.Instance is null, so it runs once only while
        // that property returns the AudioController that Persistent adds.
        if (AudioController.Instance == null) Persistent();
        // Scene names are matched exactly and in mixed case ("Menu" but "map"); any other name,
        // null included, builds nothing beyond the persistent objects.
        switch (scene)
        {
            case "Menu": Menu(); break;
            case "map": Map(); break;
            case "shop": Shop(); break;
            case "Loading": new GameObject("Loading").AddComponent<LoadingController>(); break;
            case "gameplay": Gameplay(); break;
        }
    }

    /// <summary>
    /// With a parent, x and y are relative to it; without one the object sits at the root. z is
    /// always 0.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
    {
        // Children are named with a zero-based suffix: Objs("region", 5) gives region-0 to
        // region-4. A count of 0 gives an empty array.
        return Enumerable.Range(0, count).Select(i => Obj(name + "-" + i, parent, active)).ToArray();
    }

    /// <summary>A button: its box, and the tap that sends method to target.</summary>
    static GameObject Button(string name, MonoBehaviour target, string method, GameObject parent = null, int index = -1, bool active = true)
    {
        // target is dereferenced, so a null target throws. The default index of -1 adds no
        // SelectItem.
        GameObject go = Obj(name, parent, active);
        go.AddComponent<Collider>();
        tk2dUIItem item = go.AddComponent<tk2dUIItem>();
        item.target = target.gameObject;
        // The handler is named only by a string, so renaming a controller method does not update
        // these names.
        item.method = method;
        if (index >= 0) go.AddComponent<SelectItem>().index = index;
        return go;
    }

    static tk2dTextMesh Text(string name, GameObject parent = null)
    {
        return Obj(name, parent).AddComponent<tk2dTextMesh>();
    }

    static tk2dTextMesh[] Texts(string name, int count)
    {
        // Unlike Objs, these text meshes are always unparented and active.
        return Enumerable.Range(0, count).Select(i => Text(name + "-" + i)).ToArray();
    }

    /// <summary>
    /// Each clip is one second long: 44100 samples at 44100 Hz, one channel, not streamed.
    /// </summary>
    static AudioClip Clip(string name) { return AudioClip.Create(name, 44100, 1, 44100, false); }

    static SkeletonAnimation Skeleton(GameObject go, SkeletonData data)
    {
        SkeletonAnimation skeleton = go.AddComponent<SkeletonAnimation>();
        skeleton.skeletonData = data;
        return skeleton;
    }

    static void Persistent()
    {
        var audio = new GameObject("Audio") { tag = "Audio" };
        AudioController sounds = audio.AddComponent<AudioController>();
        // GetFields() with no flags returns the public fields, static ones included, so every
        // public AudioClip field gets a clip named after itself. A newly added clip field is
        // filled with no change here.
        foreach (var field in typeof(AudioController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(sounds, Clip(field.Name));
        sounds.MusicBackground = audio.AddComponent<AudioSource>();
        sounds.MusicBackground.clip = Clip("music");
        new GameObject("SaveGame").AddComponent<SaveGameController>();
        new GameObject("Admob").AddComponent<MyAdmobController>();
        new GameObject("AdsVideo").AddComponent<AdsVideoController>();
        var ga = new GameObject("GA") { tag = "GA" };
        ga.AddComponent<GoogleAnalyticsV4>();
        // Of the objects made here, only GA is marked DontDestroyOnLoad.
        Object.DontDestroyOnLoad(ga);
    }

    static void Menu()
    {
        MenuController menu = Obj("Menu").AddComponent<MenuController>();
        menu.Logo = Obj("logo", null, true, 2.6f, 5);
        menu.Cloud = Obj("cloud", null, true, -6, 0);
        menu.TaptoPlay = Obj("tap-to-play");
        menu.StartGame = Button("btn-start", menu, "OnclickStart");
        // The start button is built with its collider disabled.
        menu.StartGame.GetComponent<Collider>().enabled = false;
        Button("btn-setting", menu, "OnclickSetting");
        // btnSound and btnMusic are plain containers; the on and off buttons are their children.
        menu.btnSound = Obj("btn-sound");
        menu.btnMusic = Obj("btn-music");
        menu.btnRank = Button("btn-rank", menu, "OnclickRank");
        // Indices 0 to 3 are sound on, sound off, music on and music off.
        menu.sound_music = new[] {
            Button("btn-sound-on", menu, "OnclickSoundOn", menu.btnSound),
            Button("btn-sound-off", menu, "OnclickSoundOff", menu.btnSound),
            Button("btn-music-on", menu, "OnclickMusicOn", menu.btnMusic),
            Button("btn-music-off", menu, "OnclickMusicOff", menu.btnMusic),
        };
        Button("btn-rate", menu, "OnclickRate");
        Button("btn-facebook", menu, "OnclickFacebook");
    }

    static void Map()
    {
        MapController map = Obj("Map").AddComponent<MapController>();
        map.MapEasy = Obj("map-easy");
        map.MapHard = Obj("map-hard", null, false);
        // The regions are inactive children of their map roots, so they appear only when something
        // activates them.
        map.MapLevel = Objs("region", 5, map.MapEasy, false);
        map.MapLevelHard = Objs("region-hard", 5, map.MapHard, false);
        for (int i = 1; i <= 6; i++)
        {
            // Map 1's button sits under the map root, and map i's under region i-2: i = 3 goes
            // under region-1. Here the SelectItem index is one-based.
            Button("btn-select-map-" + i, map, "onClickMap", i == 1 ? map.MapEasy : map.MapLevel[i - 2], i);
            Button("btn-select-maphard-" + i, map, "onClickMapHard", i == 1 ? map.MapHard : map.MapLevelHard[i - 2], i);
        }
        map.WindowsStage = Obj("window-stage", null, false);
        map.WindowsStageHard = Obj("window-stage-hard", null, false);
        for (int i = 1; i <= 10; i++)
        {
            // Easy and hard stage buttons share onClickInGame and indices 1 to 10, and differ only
            // in their parent window.
            Button("btn-stage-" + i, map, "onClickInGame", map.WindowsStage, i);
            Button("btn-stagehard-" + i, map, "onClickInGame", map.WindowsStageHard, i);
        }
        // The tutorial hand comes from Engine.Prefab rather than Obj, then gets its
        // HandController.
        map.HandTutorial = Engine.Prefab("hand-tutorial");
        map.HandTutorial.AddComponent<HandController>();
        map.EndlessTong = Obj("endless-region", null, false);
        // Endless is active but lies under an inactive parent.
        map.Endless = Obj("endless", map.EndlessTong);
        map.texhMeshTotalCoin = Text("coin");
        map.texhMeshHealth = Text("health");
        map.texhMeshHealthMax = Text("big-health");
        map.Hardtext = Obj("text-hard");
        map.Easytext = Obj("text-easy");
        // The switch button starts inactive and carries no index.
        map.switchMap = Button("btn-switch", map, "OnclickSwitchMap", null, -1, false);
        Button("btn-go-shop", map, "onClickShop");
        Button("btn-return-menu", map, "onClickMenu");
    }

    /// <summary>The idle and skill animations of each weapon's demo, as ShopController names them.</summary>
    static readonly string[][] weaponAnimations = {
        new[] { "none_dung im", "none_skill_2", "none_skill_1" },
        new[] { "Stick_dung im", "Stick_skill_1", "Stick_skill_2" },
        new[] { "claw_dung im", "Claw_skill_1", "claw_skill_2" },
        new[] { "Dao_dung im", "Dao_Skill_1", "Dao_Skill_2" },
        new[] { "katana_dung im", "katana_skill_1", "katana_attack_5" },
        new[] { "Cloud_dung im", "Cloud_skill_1", "Cloud_skill_2" },
        new[] { "dung im", "skill 1", "skill 2" },
        new[] { "dung im", "skill1", "skill2" },
        new[] { "dung im", "skill1", "skill2" },
        new[] { "dung im", "skill 1", "skill 2" },
    };

    static void Shop()
    {
        GameObject root = Obj("Shop");
        ShopController shop = root.AddComponent<ShopController>();
        root.AddComponent<PathologicalGames.SpawnPool>();
        // Row i of weaponAnimations drives weapon-i. Every animation gets a duration of 1, and the
        // first name in each row, the idle one, is set to play. Names must match the table
        // exactly, including their mixed case.
        shop.Sticks = weaponAnimations.Select((names, i) =>
        {
            GameObject stick = Engine.Prefab("weapon-" + i);
            SkeletonData data = new SkeletonData();
            foreach (string name in names) data.Animation(name, 1);
            Skeleton(stick, data).AnimationName = names[0];
            return stick;
        }).ToArray();
        shop.DemoTable = Button("btn-demo-table", shop, "onClickDemoTable");
        shop.SpriteMax = Objs("max", 10, null, false);
        shop.CoinMax = Objs("cost-coin", 10);
        shop.texhMeshTotalCoin = Text("coin");
        shop.texhMeshHealth = Text("health");
        shop.texhMeshHealthMax = Text("big-health");
        shop.HandTutorial = Objs("hand", 7, null, false);
        foreach (GameObject hand in shop.HandTutorial) hand.AddComponent<HandController>();
        // The panel order is weapons, items, golds; the weapon, item and gold buttons below are
        // parented by these indices.
        shop.systemAllShop = new[] { Obj("weapons"), Obj("items", null, false), Obj("golds", null, false) };
        shop.btnAllShopON = Objs("tab-on", 3);
        shop.btnAllShopOFF = Objs("tab-off", 3);
        shop.systemtheoShop = Objs("tab-panel", 3);
        Button("btn-back", shop, "onClickBack");
        Button("upweapon", shop, "OnclickbtnShopWeapon");
        Button("downitem", shop, "OnclickbtnItem");
        Button("downgold", shop, "OnclickbtnCoin");
        // The scroll area gets a collider but no tk2dUIItem, so no handler is bound to it.
        Obj("scroll", shop.systemAllShop[0]).AddComponent<Collider>();
        Button("addcoin", shop, "OnclickbtnCoin");
        // The names run content-item1 to 10, but the SelectItem indices run 0 to 9.
        for (int i = 0; i < 10; i++) Button("content-item" + (i + 1), shop, "onClickWeaponList", shop.systemAllShop[0], i);
        shop.WeaponUp = Objs("weapon-selected", 10);
        shop.WeaponDown = Objs("weapon-unselected", 10);
        for (int i = 0; i < 4; i++) Button("btn-item-" + i, shop, "onClickItemList", shop.systemAllShop[1], i);
        shop.ItemUp = Objs("item-selected", 4);
        shop.ItemDown = Objs("item-unselected", 4);
        for (int i = 0; i < 5; i++) Button("btn-gold-" + i, shop, "onClickGoldList", shop.systemAllShop[2], i);
        shop.GoldUp = Objs("gold-selected", 5);
        shop.GoldDown = Objs("gold-unselected", 5);
        Button("btn-buy-gold", shop, "OnClickBuyCoin", shop.systemAllShop[2]);
        Button("btn-buy-item", shop, "OnclickBuyItem", shop.systemAllShop[1]);
        shop.UpgradeAnimation = Objs("can-upgrade", 10, null, false);
        shop.texhMeshCoinUpgrade = Texts("upgrade-cost", 10);
        shop.damageweapon = Texts("damage", 10);
        shop.lvVukhi = Texts("level", 10);
        shop.Lockkhoa = Objs("lock", 10);
        // Range(1, 9) yields 1 through 9, so there are nine sprites here, against ten in the other
        // per-weapon arrays.
        shop.imgWeapon = Enumerable.Range(1, 9).Select(i => Obj("weapon-image-" + i).AddComponent<tk2dSprite>()).ToArray();
        shop.EquipOneWeapon = Obj("equipped-mark");
        shop.btnQuipWeapon = Button("btn-equip", shop, "EquipMentWeapon", null, -1, false);
        shop.btnBuyWeapon = Button("btn-buy", shop, "OnClickBuy", null, -1, false);
        Button("Upgradebtn", shop, "OnClickUpgrade");
        // The upgrade dialog is built active at local y 10, while the item dialog below is built
        // inactive.
        shop.SystemUpgrade = Obj("dialog-upgrade", null, true, 0, 10);
        Button("btnUpgrade", shop, "OnclickUpgradeInDialog", shop.SystemUpgrade);
        // Both dialogs' close buttons use the same handler, OnclickbtnClose.
        Button("btnClose", shop, "OnclickbtnClose", shop.SystemUpgrade);
        shop.texhMeshCoinUpgradeInDialog = Text("dialog-cost", shop.SystemUpgrade);
        shop.ImageUpgradeNow = Obj("dialog-image-now", shop.SystemUpgrade).AddComponent<tk2dSprite>();
        shop.ImageUpgradeNext = Obj("dialog-image-next", shop.SystemUpgrade).AddComponent<tk2dSprite>();
        shop.texhMeshNow = Text("dialog-level-now", shop.SystemUpgrade);
        shop.texhMeshNext = Text("dialog-level-next", shop.SystemUpgrade);
        shop.texhMeshDesUpgrade = Text("dialog-description", shop.SystemUpgrade);
        shop.SystemItem = Obj("dialog-item", null, false);
        Button("btn-buy-item-dialog", shop, "ObclickBuyItemInDialog", shop.SystemItem);
        Button("btn-close-item", shop, "OnclickbtnClose", shop.SystemItem);
        shop.priceItemInDialog = Text("dialog-item-price", shop.SystemItem);
        shop.DesItemInDialog = Text("dialog-item-description", shop.SystemItem);
        shop.ImageBuyItem = Obj("dialog-item-image", shop.SystemItem).AddComponent<tk2dSprite>();
        shop.CoinAnHien = Obj("dialog-item-coin", shop.SystemItem);
        shop.Tinker = Obj("owned-fairy", null, false);
        shop.Dog = Obj("owned-dog", null, false);
        // Index 0 is the dog's price and index 1 the fairy's, the reverse of the Tinker and Dog
        // fields above.
        shop.CoinTinkerAndCoinDog = new[] { Obj("price-dog"), Obj("price-fairy") };
    }

    static SkeletonData ZedData()
    {
        // Animation returns the data, so calls chain. Each named pair, such as ("attack", 0.3f),
        // falls within its animation's length: 0.3 of 0.6.
        var data = new SkeletonData().Animation("dung im", 1).Animation("skill 1", 0.6f, ("attack", 0.3f))
            .Animation("skill 2", 0.6f).Animation("die", 1);
        // This adds attack 1 to attack 5, each 0.5 long with "attack" at 0.2 and "chuyen" at 0.3.
        for (int i = 1; i <= 5; i++) data.Animation("attack " + i, 0.5f, ("attack", 0.2f), ("chuyen", 0.3f));
        return data;
    }

    /// <summary>
    /// Returns the same object, so calls can nest as Body(Obj(...), ...).
    /// </summary>
    static GameObject Body(GameObject go, float radius, bool trigger)
    {
        CircleCollider2D box = go.AddComponent<CircleCollider2D>();
        box.radius = radius;
        box.isTrigger = trigger;
        return go;
    }

    static GameObject Effect(string name, int type)
    {
        // Effects are triggers with a Rigidbody2D, a single "effect" animation and a Projectile
        // whose type the caller passes.
        GameObject effect = Body(Engine.Prefab(name), 0.5f, true);
        effect.AddComponent<Rigidbody2D>();
        Skeleton(effect, new SkeletonData().Animation("effect", 0.5f));
        effect.AddComponent<Projectile>().TypeOfBullet = type;
        return effect;
    }

    static EnemyController Enemy(string name, string tag, float x, int health)
    {
        // Every enemy stands at y = -1, the player's height, on a solid collider.
        GameObject go = Body(Obj(name, null, true, x, -1), 0.5f, false);
        // The tag is set before EnemyController is added; EnemyController picks the boss death
        // sound when the tag is "Boss".
        go.tag = tag;
        EnemyController enemy = go.AddComponent<EnemyController>();
        enemy.health = health;
        return enemy;
    }

    static void Gameplay()
    {
        GameObject zed = Body(Obj("Zed", null, true, 0, -1), 0.5f, false);
        // GoldController finds the player by the "Player" tag.
        zed.tag = "Player";
        Skeleton(zed, ZedData());
        PlayerZedController player = zed.AddComponent<PlayerZedController>();
        player.isright = true;
        player.health = 20000;
        player.damagePlayer = 1000;
        // The attack point is a child 0.8 units ahead of Zed, so it moves with him.
        player.AttackZed = Obj("attack-point", zed, true, 0.8f, 0).transform;
        player.Effatk5Zed = Effect("eff-attack5-zed", 17);
        player.Effskill1Zed = Effect("eff-skill1-zed", 16);
        Button("btn-left", player, "Playergoleft");
        Button("btn-right", player, "Playergoright");
        Button("btn-idle", player, "PlayerIdle");
        Button("btn-skill-1", player, "OnclickSkill1");
        Button("btn-skill-2", player, "OnclickSkill2");
        // The attack button has a collider but no tk2dUIItem; BtnAttackController holds the player
        // instead.
        GameObject attack = Obj("btn-attack");
        attack.AddComponent<Collider>();
        attack.AddComponent<BtnAttackController>().Player = zed;
        Obj("Main Camera").AddComponent<CameraFollow>().Player = zed;

        Enemy("enemy-1", "Enemy", 1.5f, 5000);
        Enemy("enemy-2", "Enemy", 6, 5000);
        // The boss is tagged "Boss", so its death plays SoundBoss123Die. It has 100000 health
        // against 5000 for each enemy.
        Enemy("boss", "Boss", 12, 100000);
        GameObject bomb = Body(Obj("boss-bomb", null, true, 5.5f, -1), 0.3f, false);
        bomb.AddComponent<BoomController>().EffOfBoom = Engine.Prefab("eff-boom");
        // The arrow is a trigger flying left at 3 units a second, with Projectile type 7.
        GameObject arrow = Body(Obj("arrow", null, true, 2.5f, -1), 0.2f, true);
        arrow.AddComponent<Rigidbody2D>().velocity = new Vector2(-3, 0);
        arrow.AddComponent<Projectile>().TypeOfBullet = 7;

        GameObject coin = Body(Obj("coin", null, true, 3, -1.5f), 0.3f, true);
        // _value is never set here, so it stays 0 and collecting this coin adds nothing to
        // TotalCoin. isMagnet also starts false, so the coin stays put until something sets it.
        coin.tag = "Coin";
        coin.AddComponent<GoldController>();
        coin.AddComponent<DestroyItemController>();
        coin.AddComponent<tk2dSprite>();
        // GameManager's Dog starts at 0, so the dog appears only once the session state has set it
        // above 0.
        if (GameManager.GetInstance().Dog > 0)
        {
            GameObject dog = Body(Obj("dog", null, true, -1, -1), 0.5f, false);
            Skeleton(dog, new SkeletonData().Animation("walk", 1).Animation("walk2", 1).Animation("run", 1));
            dog.AddComponent<DogGetCoinController>().Player = zed;
        }

        GameObject body = Obj("fallen-body", null, true, 8, -1);
        // The body has three bones: a root at (0, 0) and two at (±0.2, 0.5).
        Skeleton(body, new SkeletonData().Bone(0, 0).Bone(0.2f, 0.5f).Bone(-0.2f, 0.5f));
        body.AddComponent<RandomBoneMovement>();
        HandMoveTut hand = Obj("hand-tutorial", null, true, -2, 1).AddComponent<HandMoveTut>();
        // The hand and its mark are both root objects; posMove is the mark's transform at (0, 1).
        hand.posMove = Obj("hand-mark", null, true, 0, 1).transform;

        GameObject gift = Obj("gift-panel");
        GiftController giftPanel = gift.AddComponent<GiftController>();
        // The order is coins, health, health ×3, big health, big health ×3; all start inactive
        // under the gift panel.
        giftPanel.bonus = new[] { Obj("gift-coins", gift, false), Obj("gift-health", gift, false), Obj("gift-health-3", gift, false),
            Obj("gift-big-health", gift, false), Obj("gift-big-health-3", gift, false) };
        giftPanel.texhMeshcoin = Text("gift-coin-amount", gift);
    }
}
