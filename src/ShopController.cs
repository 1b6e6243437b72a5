using UnityEngine;
using PathologicalGames;
using Spine.Unity;
using Spine;

public class ShopController : MonoBehaviour {
    public const string _7000gold = "com.welritec.stickman.ghost.warrior.7000golds";
    public const string _40000gold = "com.welritec.stickman.ghost.warrior.40000golds";
    public const string _90000gold = "com.welritec.stickman.ghost.warrior.90000golds";
    public const string _200000gold = "com.welritec.stickman.ghost.warrior.200000golds";
    public const string _450000gold = "com.welritec.stickman.ghost.warrior.450000golds";
    public const string _fairy = "com.welritec.stickman.ghost.warrior.fairy";

    #region --- Inspector Variable ---

    [Header("---Prefab GameObject---")]
    public GameObject[] Sticks;

    [Header("---Inspector GameObject---")]
    public GameObject DemoTable;

    [Header("---Privte Variable---")]
    PathologicalGames.SpawnPool pool;
    int id;
    int indexGold;
    int indexItem;
    private string currentAnimationName;
    private bool isClickDemo;
    private GameObject currentDemoStick;
    private SkeletonAnimation skeletonAnimation;


    private readonly string[][] AnimationName = new string[][]{
         new string[]{"none_dung im","none_skill_2","none_skill_1"},//none
         new string[]{"Stick_dung im","Stick_skill_1","Stick_skill_2"},//stick
         new string[]{"claw_dung im","Claw_skill_1","claw_skill_2"},//claw
         new string[]{"Dao_dung im","Dao_Skill_1","Dao_Skill_2"},//dao
         new string[]{"katana_dung im","katana_skill_1","katana_attack_5"},//katana
         new string[]{"Cloud_dung im","Cloud_skill_1","Cloud_skill_2"},//cloud
         new string[]{"dung im","skill 1","skill 2"},//bill attack
         new string[]{"dung im","skill1","skill2"},//guitar
         new string[]{"dung im","skill1","skill2"},//axe
         new string[]{"dung im","skill 1","skill 2"},//zed  
    };    

    #endregion

    public GameObject[] SpriteMax;
    public GameObject[] CoinMax;
    public tk2dTextMesh texhMeshTotalCoin;
    public GameObject[] HandTutorial;

    public GameObject[] systemAllShop;
    public GameObject[] btnAllShopON;
    public GameObject[] btnAllShopOFF;
    public GameObject[] systemtheoShop;
    public GameObject[] WeaponUp;
    public GameObject[] WeaponDown;
    public GameObject[] ItemUp;
    public GameObject[] ItemDown;
    public GameObject[] GoldUp;
    public GameObject[] GoldDown;

    public GameObject[] UpgradeAnimation;
    public tk2dTextMesh[] texhMeshCoinUpgrade;
    public tk2dTextMesh[] damageweapon;
    public tk2dTextMesh[] lvVukhi;
    public GameObject[] Lockkhoa;
    public tk2dSprite[] imgWeapon;

    public GameObject EquipOneWeapon;
    public GameObject btnQuipWeapon;
    int indexbtnSHop;

    public GameObject SystemUpgrade;
    public GameObject SystemItem;
    public tk2dTextMesh texhMeshCoinUpgradeInDialog;
    public tk2dSprite ImageUpgradeNow;
    public tk2dSprite ImageUpgradeNext;
    public tk2dTextMesh texhMeshNow;
    public tk2dTextMesh texhMeshHealth;
    public tk2dTextMesh texhMeshHealthMax;
    public tk2dTextMesh texhMeshNext;
    public GameObject btnBuyWeapon;
    public tk2dTextMesh texhMeshDesUpgrade;


    public tk2dTextMesh priceItemInDialog;
    public tk2dTextMesh DesItemInDialog;
    public tk2dSprite ImageBuyItem;

    public GameObject Tinker;
    public GameObject Dog;
    public GameObject[] CoinTinkerAndCoinDog;

    int tutorialShop;
    public GameObject CoinAnHien;

    public GoogleAnalyticsV4 _googleAnalyticsV4;

    private readonly string[][] SpriteWeapon = new string[][]{
        new string[]{"icon_nam dam a","icon_nam dam a","icon_nam dam b","icon_nam dam c","icon_nam dam d","icon_nam dam e"},//hide
        new string[]{"items_stick1","items_stick1","items_stick2","items_stick3","items_stick4","items_stick5"},//Stick
        new string[]{"items_claw1","items_claw1","items_claw2","items_claw3","items_claw4","items_claw5"},//claw
        new string[]{"items_dai dao1","items_dai dao1","items_dai dao2","items_dai dao3","items_dai dao4","items_dai dao5"},//daidao
        new string[]{"icon_kiem a","icon_kiem a","icon_kiem b","icon_kiem c","icon_kiem d","icon_kiem e"},//katana
        new string[]{"icon_dao a","icon_dao a","icon_dao b","icon_dao c","icon_dao d","icon_dao e"},//cloud
        new string[]{"icon_cung a","icon_cung a","icon_cung b","icon_cung c","icon_cung d","icon_cung e"},//cung
        new string[]{"items_kich1","items_kich1","items_kich2","items_kich3","items_kich4","items_kich5"},//guitar
        new string[]{"items_axe1","items_axe1","items_axe2","items_axe3","items_axe4","items_axe5"},//axe
        new string[]{"items_zed1","items_zed1","items_zed2","items_zed3","items_zed4","items_zed5"},//Zed
    };

    private int[][] numberUpgradeWeapon = new int[][]{
        new int[] {0,5000,12000,30000,50000,120000,0},            //hide
        new int[] {9000,2000,3000,4000,6000,8000,0},              //stick
        new int[] {20000,5000,7000,10000,12000,15000,0},          //claw
        new int[] {40000,10000,14000,19000,24000,25000,0},        //Dai dao
        new int[] {85000,15000,28000,32000,38000,45000,0},        //katana
        new int[] {170000,30000,40000,55000,75000,90000,0},       //cloud
        new int[] {300000,50000,70000,95000,110000,140000,0},     //cung
        new int[] {350000,70000,90000,110000,140000,180000,0},    //guitar
        new int[] {420000,100000,120000,140000,180000,250000,0},  //axe
        new int[] {550000,120000,160000,200000,250000,350000,0},  //zed
    };

    private string[][] damageVukhi = new string[][]{
        new string[]{"0%","10%","25%","45%","70%","100%"},//hide
        new string[]{"150","300","450","600","850","1050"},//staff
        new string[]{"650","800","1100","1400","1700","2100"},//claw
        new string[]{"1500","1900","2500","3300","4300","5500"},//guandao
        new string[]{"4000","5000","6500","8000","9500","11500"},//sword
        new string[]{"7500","9000","12500","14000","17000","20000"},//cloud
        new string[]{"16000","20000","25000","32000","40000","50000"},//cross
        new string[]{"24000","32000","42000","52000","62000","75000"},//strong
        new string[]{"33000","45000","58000","72000","85000","100000"},//axe
        new string[]{"45000","60000","75000","95000","115000","140000"},//Zed
    };

    private readonly string[] GameobjectName = new string[]{
      "btn-back","upweapon","downitem","downgold","scroll","content-item1","content-item2","content-item3", "addcoin","btnClose","content-item4"      
    };
    private string[] DesUpgrade = new string[]{
        "INCREASE 10% DAMAGE OF PLAYER",
        "INCREASE 25% DAMAGE OF PLAYER",
        "INCREASE 45% DAMAGE OF PLAYER",
        "INCREASE 70% DAMAGE OF PLAYER",
        "INCREASE 100% DAMAGE OF PLAYER"
    };
    private string[] DesUpgrade1 = new string[]{
        "INCREASE DAMAGE OF THE STAFF",
        "INCREASE DAMAGE OF THE CLAW",
        "INCREASE DAMAGE OF THE GUAN DAO",
        "INCREASE DAMAGE OF THE SWORD",
        "INCREASE DAMAGE OF THE CLOUD SWORD",
        "INCREASE DAMAGE OF THE CROSSBOW",
        "INCREASE DAMAGE OF THE PIKE",
        "INCREASE DAMAGE OF THE AXE",
        "INCREASE DAMAGE OF THE ZED"
    };

    private string[] imageItem = new string[]{
        "items_blood a",
        "items_blood b",
        "item_dog",
        "items_tingker bell"
    };

    private string[] numberPriceItem = new string[]{
        "1000",
        "5000",
        "100000",
        "19,99$"
    };
    private string[] DesPriceItem = new string[]{
        "INCREASE 4000 HEALTH",
        "INCREASE 20000 HEALTH",
        "DOG - AUTOMATIC PICK COINS AND INCREASE 20% COINS DROP ",
        "AN ANGEL - INCREASE 15% HEALTH MAX AND BUFF 2% HEALTH MAX"
    };

    private Vector3[] posWeapon = new Vector3[]{
        new Vector3(0.4f,-1.05f,0f),    //hide
        new Vector3(0.4f,-2.13f,0f),    //staff
        new Vector3(0.4f,-3.16f,0f),    //claw
        new Vector3(0.4f,-4.22f,0f),    //gDao
        new Vector3(0.4f,-5.30f,0f),    //sword
        new Vector3(0.4f,-6.35f,0f),    //Cloudsword
        new Vector3(0.4f,-7.41f,0f),    //cross
        new Vector3(0.4f,-8.48f,0f),    //strong
        new Vector3(0.4f,-9.55f,0f),    //Axe
        new Vector3(0.4f,-10.64f,0f),   //Zed
    };


    void Start() {
        Time.timeScale = 1;
        if( _googleAnalyticsV4 == null ) {
            _googleAnalyticsV4 = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>();
        }
        _googleAnalyticsV4.LogScreen("Shop");

        init();

        id = GameManager.GetInstance().indexVukhi;
        pool = gameObject.GetComponent<PathologicalGames.SpawnPool>();
        currentDemoStick = pool.Spawn(Sticks[id].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
        EquipOneWeapon.transform.localPosition = posWeapon[id];
        if (GameManager.GetInstance().Tutorial == 1) {
            for (int i = 0; i < GameobjectName.Length - 1; i++) {
                GameObject.Find(GameobjectName[i]).GetComponent<Collider>().enabled = false;
            }
            HandTutorial[0].SetActive(true);
        }
        if (GameManager.GetInstance().Tutorial == 3 && GameManager.GetInstance().TotalCoin >= 9000) {
            for (int i = 0; i < GameobjectName.Length; i++) {
                GameObject.Find(GameobjectName[i]).GetComponent<Collider>().enabled = false;
            }
            GameObject.Find(GameobjectName[6]).GetComponent<Collider>().enabled = true;
            HandTutorial[4].SetActive(true);
        }

        for (int i = 0; i < texhMeshCoinUpgrade.Length; i++) {
            texhMeshCoinUpgrade[i].text = numberUpgradeWeapon[i][GameManager.GetInstance().levelUpgrade[i]+1].ToString();
            texhMeshCoinUpgrade[i].Commit();

            if (GameManager.GetInstance().levelUpgrade[i] == 5) {
                SpriteMax[i].SetActive(true);
                CoinMax[i].SetActive(false);
            }
        }
        for (int i = 0; i < 10; i++) {
            if (i == id) {
                WeaponUp[i].SetActive(true);
                WeaponDown[i].SetActive(false);
            } else {
                WeaponUp[i].SetActive(false);
                WeaponDown[i].SetActive(true);
            }
        }        
    }


    static bool _isInited = false;

    public void init() {
        if( _isInited ) {
            return;
        }

        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(_7000gold);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(_40000gold);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(_90000gold);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(_200000gold);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(_450000gold);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(_fairy);

        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;

        SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();

        _isInited = true;
    }

    void Update() {
        texhMeshTotalCoin.text = GameManager.GetInstance().TotalCoin.ToString();
        texhMeshHealth.text = GameManager.GetInstance().numberHealth.ToString();
        texhMeshHealthMax.text = GameManager.GetInstance().numberBigHealth.ToString();
        if (GameManager.GetInstance().levelUpgrade[id] > -1 && id != GameManager.GetInstance().indexVukhi) {
            btnQuipWeapon.SetActive(true);
        } else {
            btnQuipWeapon.SetActive(false);
        }
        if (GameManager.GetInstance().Tinker > 0) {
            Tinker.SetActive(true);
            CoinTinkerAndCoinDog[1].SetActive(false);
        }
        if (GameManager.GetInstance().Dog > 0) {
            Dog.SetActive(true);
            CoinTinkerAndCoinDog[0].SetActive(false);
        }
        for (int i = 0; i < GameManager.GetInstance().levelUpgrade.Length; i++) {
            if (GameManager.GetInstance().levelUpgrade[i] >= 0) {
                Lockkhoa[i].SetActive(false);
                damageweapon[i].text = damageVukhi[i][GameManager.GetInstance().levelUpgrade[i]];
                damageweapon[i].Commit();
                lvVukhi[i].text = (GameManager.GetInstance().levelUpgrade[i] + 1).ToString();
                lvVukhi[i].Commit();
                if (GameManager.GetInstance().levelUpgrade[i] == 5) {
                    SpriteMax[i].SetActive(true);
                    CoinMax[i].SetActive(false);
                    UpgradeAnimation[i].SetActive(false);
                }
                if (GameManager.GetInstance().TotalCoin >= numberUpgradeWeapon[i][GameManager.GetInstance().levelUpgrade[i]+1] && GameManager.GetInstance().levelUpgrade[i] < 5) {
                    UpgradeAnimation[i].SetActive(true);
                } else {
                    UpgradeAnimation[i].SetActive(false);
                }

            }
            if (i > 0 && GameManager.GetInstance().levelUpgrade[i] >= 0) {
                imgWeapon[i - 1].SetSprite(SpriteWeapon[i][GameManager.GetInstance().levelUpgrade[i]]);
            }
        }
    }

    public void purchase(string SKU) {
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(SKU);
    }

    public void consume(string SKU) {
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(SKU);
    }

    void OnProductPurchased(BillingResult result) {


        if (result.isSuccess) {
            OnProcessingPurchasedProduct(result.purchase);
        }else {
        }
    }

    void OnProductConsumed(BillingResult result) {

        if (result.isSuccess) {
            OnProcessingConsumeProduct(result.purchase);
        } else {
            AndroidMessage.Create("Product Purchase Failed", "Please Try Again Later!");
        }
    }

    void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
        consume(purchase.SKU);
    }

    void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
        UnLockItem(purchase.SKU);
    }

    public void onClickBack() {
        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        Invoke("LoadMap", 0.4f);
    }
    void LoadMap() {
        Application.LoadLevel("map");
    }

    //Change weapon demo
    public void onClickWeaponList(tk2dUIItem uiitem) {
        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        if (!isClickDemo) {
            id = uiitem.gameObject.GetComponent<SelectItem>().index;
            for (int i = 0; i < 10; i++) {
                if (i == id) {
                    WeaponUp[i].SetActive(true);
                    WeaponDown[i].SetActive(false);
                } else {
                    WeaponUp[i].SetActive(false);
                    WeaponDown[i].SetActive(true);
                }
            }
            if (id != GameManager.GetInstance().indexVukhi) {
                btnQuipWeapon.SetActive(true);
            } else {
                btnQuipWeapon.SetActive(false);
            }
            pool.DespawnAll();
            switch (id) {
                case 0:
                    currentDemoStick = pool.Spawn(Sticks[0].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    btnBuyWeapon.SetActive(false);
                    break;
                case 1:
                    currentDemoStick = pool.Spawn(Sticks[1].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[1] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 2:
                    currentDemoStick = pool.Spawn(Sticks[2].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[2] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 3:
                    currentDemoStick = pool.Spawn(Sticks[3].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[3] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 4:
                    currentDemoStick = pool.Spawn(Sticks[4].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[4] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 5:
                    currentDemoStick = pool.Spawn(Sticks[5].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[5] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 6:
                    currentDemoStick = pool.Spawn(Sticks[6].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[6] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 7:
                    currentDemoStick = pool.Spawn(Sticks[7].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[7] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 8:
                    currentDemoStick = pool.Spawn(Sticks[8].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[8] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
                case 9:
                    currentDemoStick = pool.Spawn(Sticks[9].transform, DemoTable.transform.position - new Vector3(-0.65f, 1.5f, 0f), Quaternion.identity, DemoTable.transform).gameObject;
                    if (GameManager.GetInstance().levelUpgrade[9] > -1) {
                        btnBuyWeapon.SetActive(false);
                    } else {
                        btnBuyWeapon.SetActive(true);
                    }
                    break;
            }
        }
        if (GameManager.GetInstance().Tutorial == 3 && GameManager.GetInstance().TotalCoin >= 9000 && tutorialShop == 0) {
            tutorialShop++;
            HandTutorial[4].SetActive(false);
            HandTutorial[5].SetActive(true);
        }        
    }

    public void EquipMentWeapon() {
        if (GameManager.GetInstance().levelUpgrade[id] > -1) {
            GameManager.GetInstance().indexVukhi = id;
            EquipOneWeapon.transform.localPosition = posWeapon[id];
            btnQuipWeapon.SetActive(false);
        }
        if (GameManager.GetInstance().Tutorial == 4) {
            GameManager.GetInstance().Tutorial++;
            HandTutorial[6].SetActive(false);
            for (int i = 0; i < GameobjectName.Length; i++) {
                GameObject.Find(GameobjectName[i]).GetComponent<Collider>().enabled = true;
            }
        }
    }
    //change item
    public void onClickItemList(tk2dUIItem uiitem) {
        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        indexItem = uiitem.gameObject.GetComponent<SelectItem>().index;
        for (int i = 0; i < 4; i++) {
            if (i == indexItem) {
                ItemUp[i].SetActive(true);
                ItemDown[i].SetActive(false);
            } else {
                ItemUp[i].SetActive(false);
                ItemDown[i].SetActive(true);
            }
        }
    }


    //change Gold demo
    public void onClickGoldList(tk2dUIItem uiitem) {
        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        indexGold = uiitem.gameObject.GetComponent<SelectItem>().index;
        for (int i = 0; i < 5; i++) {
            if (i == indexGold) {
                GoldUp[i].SetActive(true);
                GoldDown[i].SetActive(false);
            } else {
                GoldUp[i].SetActive(false);
                GoldDown[i].SetActive(true);
            }
        }
    }

    private void SetAnimation(bool isLoop) {
        skeletonAnimation.state.SetAnimation(0, AnimationName[id][Random.Range(0, AnimationName[id].Length)], isLoop);
    }

    public void onClickDemoTable() {
        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        if (currentDemoStick != null && isClickDemo == false) {
            isClickDemo = true;
            skeletonAnimation = currentDemoStick.GetComponent<SkeletonAnimation>();
            skeletonAnimation.state.Complete += AnimationComplete;
            string temp = AnimationName[id][Random.Range(1, AnimationName[id].Length)];
            while (currentAnimationName == temp) {
                temp = AnimationName[id][Random.Range(1, AnimationName[id].Length)];
            }
            currentAnimationName = temp;
            skeletonAnimation.state.SetAnimation(0, temp, false);
        }
    }
    void AnimationComplete(Spine.AnimationState state, int trackIndex, int count) {
        isClickDemo = false;
        skeletonAnimation.state.SetAnimation(0, AnimationName[id][0], true);
        skeletonAnimation.state.Complete -= AnimationComplete;
    }
    public void OnClickUpgrade() {

        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        if (GameManager.GetInstance().levelUpgrade[id] >= 0 && GameManager.GetInstance().levelUpgrade[id] < 5) {
            ImageUpgradeNow.SetSprite(SpriteWeapon[id][GameManager.GetInstance().levelUpgrade[id]]);
            ImageUpgradeNext.SetSprite(SpriteWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1]);

            _googleAnalyticsV4.LogEvent("Shop", "Upgrade " + id + " level " + GameManager.GetInstance().levelUpgrade[id], "Upgrade", 1);

            texhMeshCoinUpgradeInDialog.text = numberUpgradeWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1].ToString();
            texhMeshCoinUpgradeInDialog.Commit();

            texhMeshNow.text = (GameManager.GetInstance().levelUpgrade[id] + 1).ToString();
            texhMeshNow.Commit();
            texhMeshNext.text = (GameManager.GetInstance().levelUpgrade[id] + 2).ToString();
            texhMeshNext.Commit();
            if (id == 0) {
                texhMeshDesUpgrade.text = DesUpgrade[GameManager.GetInstance().levelUpgrade[id]];
                texhMeshDesUpgrade.Commit();
            } else {
                texhMeshDesUpgrade.text = DesUpgrade1[id-1];
            }

            SystemUpgrade.transform.position = Vector3.zero;
        }
        if (GameManager.GetInstance().Tutorial == 1 && tutorialShop == 0) {
            tutorialShop++;
            HandTutorial[0].SetActive(false);
            HandTutorial[1].SetActive(true);
        }
        
    }
    public void OnClickBuy() {
        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        if (GameManager.GetInstance().TotalCoin >= numberUpgradeWeapon[id][0]) {
            GameManager.GetInstance().TotalCoin -= numberUpgradeWeapon[id][0];
            GameManager.GetInstance().levelUpgrade[id]++;
            _googleAnalyticsV4.LogEvent("Shop", "Buy " + id + " level " + GameManager.GetInstance().levelUpgrade[id], "Buy", 1);
            texhMeshCoinUpgrade[id].text = numberUpgradeWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1].ToString();
            texhMeshCoinUpgrade[id].Commit();
            btnBuyWeapon.SetActive(false);
            SaveGameController.SaveGame();
        } else {
            OnclickbtnCoin();
        }
        if (GameManager.GetInstance().Tutorial == 3 && tutorialShop == 1) {
            GameManager.GetInstance().Tutorial++;
            HandTutorial[5].SetActive(false);
            HandTutorial[6].SetActive(true);
        }
        
    }

    public void UnLockItem(string _id) {        
      
            switch (_id) {
                case _7000gold:
                _googleAnalyticsV4.LogEvent("Inapp", "7000gold", "7000gold", 1);
                GameManager.GetInstance().TotalCoin += 7000;
                    break;
                case _40000gold:
                _googleAnalyticsV4.LogEvent("Inapp", "40000gold", "40000gold", 1);
                GameManager.GetInstance().TotalCoin += 40000;
                    break;
                case _90000gold:
                _googleAnalyticsV4.LogEvent("Inapp", "90000gold", "90000gold", 1);
                GameManager.GetInstance().TotalCoin += 90000;
                    break;
                case _200000gold:
                _googleAnalyticsV4.LogEvent("Inapp", "200000gold", "200000gold", 1);
                GameManager.GetInstance().TotalCoin += 200000;
                    break;
                case _450000gold:
                _googleAnalyticsV4.LogEvent("Inapp", "450000gold", "450000gold", 1);
                GameManager.GetInstance().TotalCoin += 450000;
                    break;
                case _fairy:
                _googleAnalyticsV4.LogEvent("Inapp", "Tinker", "Tinker", 1);
                GameManager.GetInstance().Tinker = 1;
                    break;
                default:
                    break;
        }

        SaveGameController.SaveGame();
    }

    public void OnClickBuyCoin(tk2dUIItem uiitem) {
        #region Audio Play
        AudioController.Instance.SoundButtonAllGame();
        #endregion
        switch (indexGold) {
            case 0:
#if UNITY_ANDROID
                purchase(_7000gold);
#endif
                break;
            case 1:
#if UNITY_ANDROID
                purchase(_40000gold);
#endif
                break;
            case 2:
#if UNITY_ANDROID
                purchase(_90000gold);
#endif
                break;
            case 3:
#if UNITY_ANDROID
                purchase(_200000gold);
#endif
                break;
            case 4:
#if UNITY_ANDROID
                purchase(_450000gold);
#endif
                break;
        }
        GameManager.GetInstance().Tutorial = 5;
    }


    public void OnclickBuyItem(tk2dUIItem uiitem) {
        SystemItem.SetActive(true);
        priceItemInDialog.text = numberPriceItem[indexItem];
        priceItemInDialog.Commit();
        DesItemInDialog.text = DesPriceItem[indexItem];
        DesItemInDialog.Commit();
        ImageBuyItem.SetSprite(imageItem[indexItem]);
        if (indexItem == 3) {
            CoinAnHien.SetActive(false);
        }
    }

    public void OnclickbtnShopWeapon() {
        indexbtnSHop = 0;
        checkbtnShop();
    }
    public void OnclickbtnItem() {
        indexbtnSHop = 1;
        btnQuipWeapon.SetActive(false);
        checkbtnShop();
    }
    public void OnclickbtnCoin() {
        indexbtnSHop = 2;
        btnQuipWeapon.SetActive(false);
        checkbtnShop();
    }
    public void OnclickbtnClose() {
        SystemUpgrade.transform.position = new Vector3(0, 10, 0);
        SystemItem.SetActive(false);

        if (GameManager.GetInstance().Tutorial == 1 && tutorialShop == 2) {
            HandTutorial[2].SetActive(false);
            HandTutorial[3].SetActive(true);
            GameManager.GetInstance().Tutorial++;
            GameObject.Find("Upgradebtn").GetComponent<Collider>().enabled = false;
            GameObject.Find(GameobjectName[0]).GetComponent<Collider>().enabled = true;
        }
    }
    public void OnclickUpgradeInDialog() {
        if (GameManager.GetInstance().TotalCoin >= numberUpgradeWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1] && GameManager.GetInstance().levelUpgrade[id] < 5) {
            GameManager.GetInstance().TotalCoin -= numberUpgradeWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1];
            GameManager.GetInstance().levelUpgrade[id]++;
            texhMeshCoinUpgrade[id].text = numberUpgradeWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1].ToString();
            texhMeshCoinUpgrade[id].Commit();
            if (GameManager.GetInstance().levelUpgrade[id] < 5) {
                ImageUpgradeNow.SetSprite(SpriteWeapon[id][GameManager.GetInstance().levelUpgrade[id]]);
                ImageUpgradeNext.SetSprite(SpriteWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1]);
                texhMeshCoinUpgradeInDialog.text = numberUpgradeWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1].ToString();
                texhMeshCoinUpgradeInDialog.Commit();

                texhMeshNow.text = (GameManager.GetInstance().levelUpgrade[id] + 1).ToString();
                texhMeshNow.Commit();
                texhMeshNext.text = (GameManager.GetInstance().levelUpgrade[id] + 2).ToString();
                texhMeshNext.Commit();
                if (id == 0) {
                    texhMeshDesUpgrade.text = DesUpgrade[GameManager.GetInstance().levelUpgrade[id]];
                    texhMeshDesUpgrade.Commit();
                }
               
            } else {
                SystemUpgrade.transform.position = new Vector3(0, 10, 0);
            }
        } else if (GameManager.GetInstance().TotalCoin <= numberUpgradeWeapon[id][GameManager.GetInstance().levelUpgrade[id] + 1] && GameManager.GetInstance().levelUpgrade[id] < 5) {
            SystemUpgrade.transform.position = new Vector3(0, 10, 0);
            OnclickbtnCoin();
        }

        if (GameManager.GetInstance().Tutorial == 1 && tutorialShop == 1) {
            tutorialShop++;
            HandTutorial[1].SetActive(false);
            HandTutorial[2].SetActive(true);
            GameObject.Find("btnUpgrade").GetComponent<Collider>().enabled = false;
            GameObject.Find("btnClose").GetComponent<Collider>().enabled = true;
        }
        SaveGameController.SaveGame();
    }
    public void ObclickBuyItemInDialog() {
        switch (indexItem) {
            case 0:
                if (GameManager.GetInstance().numberHealth < 99 && GameManager.GetInstance().TotalCoin >= 1000) {
                    GameManager.GetInstance().TotalCoin -= 1000;
                    GameManager.GetInstance().numberHealth += 1;
                }
                else if (GameManager.GetInstance().numberHealth < 99 && GameManager.GetInstance().TotalCoin < 1000) {
                    OnclickbtnCoin();
                    SystemItem.SetActive(false);
                }
                break;
            case 1:
                if (GameManager.GetInstance().numberBigHealth < 99 && GameManager.GetInstance().TotalCoin >= 5000) {
                    GameManager.GetInstance().TotalCoin -= 5000;
                    GameManager.GetInstance().numberBigHealth += 1;
                }
                else if (GameManager.GetInstance().numberBigHealth < 99 && GameManager.GetInstance().TotalCoin < 5000) {
                    SystemItem.SetActive(false);
                    OnclickbtnCoin();
                }
                break;
            case 2:
                if (GameManager.GetInstance().Dog == 0 && GameManager.GetInstance().TotalCoin >= 100000) {
                    GameManager.GetInstance().TotalCoin -= 100000;
                    GameManager.GetInstance().Dog = 1;
                    SystemItem.SetActive(false);
                }
                else if (GameManager.GetInstance().Dog == 0 && GameManager.GetInstance().TotalCoin < 100000) {
                    SystemItem.SetActive(false);
                    OnclickbtnCoin();
                }
                else if (GameManager.GetInstance().Dog == 1) {
                    SystemItem.SetActive(false);
                }
                break;
            case 3:
                if (GameManager.GetInstance().Tinker == 0) {
                    purchase(_fairy);
                    SystemItem.SetActive(false);
                }
                else if (GameManager.GetInstance().Tinker == 1) {
                    SystemItem.SetActive(false);
                }
                break;
        }
        SaveGameController.SaveGame();
    }

	private void checkbtnShop () {
		for (int i = 0; i < 3; i++) {
			if (i == indexbtnSHop) {
				systemAllShop[i].SetActive(true);
				btnAllShopON[i].SetActive(true);
				btnAllShopOFF[i].SetActive(false);
				systemtheoShop[i].SetActive(true);
			}
			else {
				systemAllShop[i].SetActive(false);
				btnAllShopON[i].SetActive(false);
				btnAllShopOFF[i].SetActive(true);
				systemtheoShop[i].SetActive(false);
			}
		}
	}
}
