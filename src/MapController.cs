/*
 * Runs the stage-map scene. On start it unlocks map sections from saved progress in GameManager,
 * picks the easy or hard map, and drives tutorial steps by leaving one button collider enabled and
 * spawning a hand prefab. A map click opens a stage window and stores GameManager.map, and a stage
 * click stores the stage and loads the Loading scene. Update mirrors the coin and health counts to
 * labels.
 */
using UnityEngine;
using DG.Tweening;

public class MapController : MonoBehaviour {

	public GameObject WindowsStage;
	public GameObject WindowsStageHard;
	int selectedStage ;
	public GameObject[] MapLevel;
    public GameObject[] MapLevelHard;
	public GameObject HandTutorial;
	GameObject handObject;
	public GameObject Endless;
	public GameObject EndlessTong;
	public tk2dTextMesh texhMeshTotalCoin;
	public tk2dTextMesh texhMeshHealth;
	public tk2dTextMesh texhMeshHealthMax;
	public GameObject Hardtext;
	public GameObject Easytext;
	public GameObject MapHard;
	public GameObject MapEasy;
	public GameObject switchMap;
	public GoogleAnalyticsV4 _googleAnalyticsV4;

	void OnEnable(){
		// Submits the current coin total to a Google Play leaderboard each time this component is
		// enabled.
		SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("YOUR_LEADERBOARD_ID_GOLD", GameManager.GetInstance().TotalCoin);
	}

	// Use this for initialization
	void Start () {
		// Restores normal time, since timeScale keeps its value across scene loads.
		Time.timeScale = 1;
		if(_googleAnalyticsV4 == null){
			// Falls back to the object tagged "GA"; if there is none, this throws before any map
			// setup runs.
			_googleAnalyticsV4 = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>();
			
		}
		_googleAnalyticsV4.LogScreen("Map");


		// Unlocks are cumulative thresholds. With key_stage 25, both >10 and >20 pass, so
		// MapLevel[0] and [1], the map switch and the rotating Endless object appear, and [2]–[4]
		// stay as the scene left them.
		if(GameManager.GetInstance().key_stage >10){
			MapLevel[0].SetActive(true);
			switchMap.SetActive(true);
		}
		if(GameManager.GetInstance().key_stage >20){
			MapLevel[1].SetActive(true);
			EndlessTong.SetActive(true);
			Endless.transform.DORotate( new Vector3(0,0,-360),2,RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);

		}
		if(GameManager.GetInstance().key_stage >30){
			
			MapLevel[2].SetActive(true);
		}
		if(GameManager.GetInstance().key_stage >40){
			
			MapLevel[3].SetActive(true);
		}
		if(GameManager.GetInstance().key_stage >50){
			
			MapLevel[4].SetActive(true);
		}
		// Labels are set opposite to the map: when the hard map is shown, Easytext is active and
		// Hardtext is hidden.
		if(GameManager.GetInstance().isHard){
			MapHard.SetActive(true);
			check();
			MapEasy.SetActive(false);
			Easytext.SetActive(true);
			Hardtext.SetActive(false);
		}else{
			MapHard.SetActive(false);
			MapEasy.SetActive(true);
			Hardtext.SetActive(true);
			Easytext.SetActive(false);
		}

		// Each tutorial step leaves one of three buttons clickable and spawns the hand prefab at a
		// fixed spot. Steps 0 and 2 enable map 1, and steps 1 and 3 enable the shop.
		if(GameManager.GetInstance().Tutorial == 0){
			GameObject.Find("btn-select-map-1").GetComponent<Collider>().enabled = true;
			GameObject.Find("btn-go-shop").GetComponent<Collider>().enabled = false;
			GameObject.Find("btn-return-menu").GetComponent<Collider>().enabled = false;

			handObject = (GameObject)Instantiate (HandTutorial, new Vector3(2.5f,3.5f,0), Quaternion.Euler(0,0,130));
			// Step 0 forces indexVukhi to 4, and step 1 below sets it back to 0.
			GameManager.GetInstance().indexVukhi = 4;
		}

		if(GameManager.GetInstance().Tutorial == 1){
			GameManager.GetInstance().indexVukhi = 0;
			GameObject.Find("btn-go-shop").GetComponent<Collider>().enabled = true;
			GameObject.Find("btn-select-map-1").GetComponent<Collider>().enabled = false;
			GameObject.Find("btn-return-menu").GetComponent<Collider>().enabled = false;
			handObject = (GameObject)Instantiate (HandTutorial, new Vector3(5f,-1f,0), Quaternion.Euler(0,0,130));
			GameManager.GetInstance().levelUpgrade[4] = -1;
		}

		if(GameManager.GetInstance().Tutorial == 2){
			GameObject.Find("btn-select-map-1").GetComponent<Collider>().enabled = true;
			GameObject.Find("btn-go-shop").GetComponent<Collider>().enabled = false;
			GameObject.Find("btn-return-menu").GetComponent<Collider>().enabled = false;
			handObject = (GameObject)Instantiate (HandTutorial, new Vector3(2.5f,3.5f,0), Quaternion.Euler(0,0,130));
		}

		// Step 3 runs only once TotalCoin is at least 9000; below that, no button is locked and no
		// hand appears.
		if(GameManager.GetInstance().Tutorial == 3 && GameManager.GetInstance().TotalCoin >= 9000){
			GameObject.Find("btn-go-shop").GetComponent<Collider>().enabled = true;
			GameObject.Find("btn-select-map-1").GetComponent<Collider>().enabled = false;
			GameObject.Find("btn-return-menu").GetComponent<Collider>().enabled = false;
			handObject = (GameObject)Instantiate (HandTutorial, new Vector3(5f,-1f,0), Quaternion.Euler(0,0,130));
		}
	}

	// Update is called once per frame

	void Update () {
		
		// These labels are rewritten every frame, so GameManager changes made elsewhere show up
		// without any notification.
		texhMeshTotalCoin.text = GameManager.GetInstance().TotalCoin.ToString();
		texhMeshHealth.text = GameManager.GetInstance().numberHealth.ToString();
		texhMeshHealthMax.text = GameManager.GetInstance().numberBigHealth.ToString();
	}
	/// <summary>
	/// The clicked object must carry a SelectItem; its index becomes GameManager.map.
	/// </summary>
	public void onClickMap(tk2dUIItem uiitem){
		int index = uiitem.gameObject.GetComponent<SelectItem>().index;

		WindowsStage.SetActive(true);
		GameManager.GetInstance().map = index;
		// In tutorial steps 0 and 2 the hand is destroyed and, 1.3 seconds later, respawned at a
		// new spot by a string-named Invoke. Renaming HandHand or HandHand1 breaks this without a
		// compile error.
		if(GameManager.GetInstance().Tutorial == 0){
			Destroy(handObject);
			Invoke("HandHand",1.3f);
		}
		if(GameManager.GetInstance().Tutorial == 2){
			Destroy(handObject);
			Invoke("HandHand1",1.3f);
		}
	}
    public void onClickMapHard(tk2dUIItem uiitem)
    {
        int index = uiitem.gameObject.GetComponent<SelectItem>().index;

        WindowsStageHard.SetActive(true);
        GameManager.GetInstance().map = index;
    }
	void HandHand(){
		handObject = (GameObject)Instantiate (HandTutorial, new Vector3(-2.65f,2.05f,0), Quaternion.Euler(0,0,130));
	}
	void HandHand1(){
		handObject = (GameObject)Instantiate (HandTutorial, new Vector3(-1.26f,2.05f,0), Quaternion.Euler(0,0,130));
	}

	public void onClickShop(){
		AudioController.Instance.SoundButtonAllGame();
		Invoke("LoadShop",0.2f);
	}

	public void onClickMenu(){
		AudioController.Instance.SoundButtonAllGame();
		Invoke("LoadMenu",0.2f);
	}
	public void onClickInGame(tk2dUIItem uiitem){
		AudioController.Instance.SoundButtonAllGame();
		selectedStage = uiitem.gameObject.GetComponent<SelectItem>().index;
		GameManager.GetInstance().stage = selectedStage;

		// LoadLevel does not switch scenes in the middle of this method, so the increment below
		// still runs and tutorial step 2 becomes 3.
		Application.LoadLevel("Loading");
		if(GameManager.GetInstance().Tutorial == 2){
			GameManager.GetInstance().Tutorial ++;
		}
	}
	void LoadShop(){
		Application.LoadLevel("shop");
		
	}
	void LoadMenu(){
		Application.LoadLevel("Menu");
		
	}
	/// <summary>
	/// Flips isHard and swaps which map and label are shown; check() runs only when entering hard
	/// mode.
	/// </summary>
	void OnclickSwitchMap(){
		if(GameManager.GetInstance().isHard == false){
			MapHard.SetActive(true);
			MapEasy.SetActive(false);
			check();
			GameManager.GetInstance().isHard = true;
			Easytext.SetActive(true);
			Hardtext.SetActive(false);

		}else{
			MapHard.SetActive(false);
			MapEasy.SetActive(true);
			GameManager.GetInstance().isHard = false;
			Hardtext.SetActive(true);
			Easytext.SetActive(false);
		}
	}
    /// <summary>
    /// Activates MapLevelHard sections by the same cumulative thresholds Start uses, applied here
    /// to key_stageHard. It never deactivates any, so a shown section stays on until the scene
    /// reloads.
    /// </summary>
    void check()
    {
        if (GameManager.GetInstance().key_stageHard > 10)
        {
            
            MapLevelHard[0].SetActive(true);
        }
        if (GameManager.GetInstance().key_stageHard > 20)
        {
            
            MapLevelHard[1].SetActive(true);
        }
        if (GameManager.GetInstance().key_stageHard > 30)
        {
            
            MapLevelHard[2].SetActive(true);
        }
        if (GameManager.GetInstance().key_stageHard > 40)
        {
            
            MapLevelHard[3].SetActive(true);
        }
        if (GameManager.GetInstance().key_stageHard > 50)
        {
            
            MapLevelHard[4].SetActive(true);
        }
    }
}
