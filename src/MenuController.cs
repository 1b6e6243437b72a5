/*
 * Runs the title menu. It restores the sound and music toggle icons from GameManager, starts
 * analytics, animates the logo and cloud, and enables the start button's collider only after that
 * sequence. It also flips the Google Play connection and initializes the Facebook SDK. Button
 * handlers play a click sound, update GameManager keys and defer scene loads through string-named
 * Invoke calls.
 */
using UnityEngine;
using DG.Tweening;
using Facebook.Unity;
public class MenuController : MonoBehaviour {
	private const string LEADERBOARD_ID_Score = "YOUR_LEADERBOARD_ID_SCORE";
	private const string LEADERBOARD_ID_Gold = "YOUR_LEADERBOARD_ID_GOLD";
	int settingClickCount;
	public GameObject Logo;
	public GameObject Cloud;
	public GameObject StartGame;
	public GameObject TaptoPlay;
	public GameObject btnSound;
	public GameObject btnMusic;
	public GameObject btnRank;
	public GameObject[] sound_music;
	GameObject AudioC;
	public GoogleAnalyticsV4 _googleAnalyticsV4;

	
	static bool IsInitialized = false;
	void OnEnable(){
		// Looked up in OnEnable so it is set before Start, which mutes or unmutes the background
		// music through it.
		AudioC = GameObject.FindGameObjectWithTag("Audio");
		
	}
	void Start () {
		if(_googleAnalyticsV4 == null){
			_googleAnalyticsV4 = GameObject.FindGameObjectWithTag("GA").GetComponent<GoogleAnalyticsV4>();

		}


		// sound_music holds two pairs: 0 and 1 for sound, 2 and 3 for music. A key of 1 shows the
		// first of each pair; any other value shows the second.
		if(GameManager.GetInstance().key_sound == 1){
			sound_music[0].SetActive(true);
			sound_music[1].SetActive(false);
		}else{
			sound_music[0].SetActive(false);
			sound_music[1].SetActive(true);
		}
		if(GameManager.GetInstance().key_music == 1){
			sound_music[2].SetActive(true);
			sound_music[3].SetActive(false);
			AudioC.GetComponent<AudioController>().MusicBackground.mute = false;
		}else{
			sound_music[2].SetActive(false);
			sound_music[3].SetActive(true);
			AudioC.GetComponent<AudioController>().MusicBackground.mute = true;
		}
		_googleAnalyticsV4.StartSession();
		_googleAnalyticsV4.LogScreen("Menu");
		_googleAnalyticsV4.LogEvent("StartGame", "Android", "Android", 1);

		TaptoPlay.transform.DOScale(1.3f,1).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		Logo.transform.DOScale(1.2f,2);
		Logo.transform.DOMove(new Vector3(2.6f ,1.9f ,0),1.5f).SetEase(Ease.OutBounce);
		// MoveCloud fires after 1.5 seconds and enables the StartGame collider 1 second later, so
		// the start button accepts taps about 2.5 seconds after Start.
		Invoke("MoveCloud",1.5f);

		// Writes into levelUpgrade by fixed index, so the array needs at least seven entries here.
		if(GameManager.GetInstance().Tutorial ==0){
			GameManager.GetInstance().levelUpgrade[4] = 5;
		}
		if(GameManager.GetInstance().Tutorial ==1){
			GameManager.GetInstance().levelUpgrade[6] = -1;
		}
		// If already connected, this call disconnects; otherwise it connects.
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			SA_Singleton<GooglePlayConnection>.Instance.Disconnect();

		} else {
			SA_Singleton<GooglePlayConnection>.Instance.Connect();
				
		}
		// FB.Init runs only while the SDK is uninitialized; later menu visits only call
		// ActivateApp.
		if (!FB.IsInitialized) {
			FB.Init(InitCallback, OnHideUnity);
		} else {
			
			FB.ActivateApp();
		}
	}
	private void OnHideUnity(bool isGameShown) {
		
	}
	private void InitCallback() {
		if (FB.IsInitialized) {
			FB.ActivateApp();

		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	void OnclickStart(){
		AudioController.Instance.SoundButtonAllGame();
		Invoke("ReadyStartGame",0.2f);
	}
	

	bool ShouldUniRateOpenRatePage() {
		return true;
	}
	void MoveCloud(){
		AudioController.Instance.SoundKatanaStartGame();
		Cloud.transform.DOMoveX(1.95f ,0.25f).SetEase(Ease.InOutCirc);
		Invoke("ChangecolorLogo", 1);
	}
	void ChangecolorLogo(){
		StartGame.GetComponent<Collider>().enabled = true;

	}
	void ReadyStartGame(){
		Application.LoadLevel("map");
	}
	void OnclickSetting(){
		
		// Even click counts slide the music, sound and rank buttons down to -0.9, -1.8 and -2.7;
		// odd counts return them to 0. The first click (count 0) opens the buttons and the second
		// (count 1) closes them.
		if(settingClickCount % 2 ==0){
			btnMusic.transform.DOLocalMoveY(-0.9f ,0.25f).SetEase(Ease.Linear);
			btnSound.transform.DOLocalMoveY(-1.8f ,0.25f).SetEase(Ease.Linear);
			btnRank.transform.DOLocalMoveY(-2.7f ,0.25f).SetEase(Ease.Linear);
		}else{
			btnMusic.transform.DOLocalMoveY(0 ,0.25f).SetEase(Ease.Linear);
			btnSound.transform.DOLocalMoveY(0 ,0.25f).SetEase(Ease.Linear);
			btnRank.transform.DOLocalMoveY(0 ,0.25f).SetEase(Ease.Linear);
		}
		settingClickCount ++;
	}
	/// <summary>
	/// Sets key_sound to 0 and shows sound_music[1]; OnclickSoundOff below does the reverse, with
	/// key_sound set to 1.
	/// </summary>
	void OnclickSoundOn(){
		AudioController.Instance.SoundButtonAllGame();
		sound_music[0].SetActive(false);
		sound_music[1].SetActive(true);
		GameManager.GetInstance().key_sound = 0;
	}
	void OnclickSoundOff(){
		AudioController.Instance.SoundButtonAllGame();
		sound_music[0].SetActive(true);
		sound_music[1].SetActive(false);
		GameManager.GetInstance().key_sound = 1;
	}
	/// <summary>
	/// Besides setting the key and icons, this mutes the background source immediately, so the
	/// change applies without a reload.
	/// </summary>
	void OnclickMusicOn(){
		AudioController.Instance.SoundButtonAllGame();
		sound_music[2].SetActive(false);
		sound_music[3].SetActive(true);
		GameManager.GetInstance().key_music = 0;
		AudioC.GetComponent<AudioController>().MusicBackground.mute = true;
	}
	void OnclickMusicOff(){
		AudioController.Instance.SoundButtonAllGame();
		sound_music[2].SetActive(true);
		sound_music[3].SetActive(false);
		GameManager.GetInstance().key_music = 1;
		AudioC.GetComponent<AudioController>().MusicBackground.mute = false;
	}
	void OnclickRank(){
		AudioController.Instance.SoundButtonAllGame();

		SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD_ID_Gold);

	}
	void OnclickRate(){
		AudioController.Instance.SoundButtonAllGame();
		_googleAnalyticsV4.LogEvent("Rate", "Menu", "Menu", 1);


		UniRate.Instance.RateIfNetworkAvailable();
		// rate is set to 1 straight after the request, whether or not a rating page opened.
		GameManager.GetInstance().rate = 1;

	}
	void OnclickFacebook(){
		
		// Opens the profile URI first; the web page opens only if the level time measured around
		// that call advanced by at most one second.
		float currentAppRunTime = Time.timeSinceLevelLoad;
		Application.OpenURL("fb://profile/000000000000000");
		if (Time.timeSinceLevelLoad - currentAppRunTime <= 1)
		{
			Application.OpenURL("https://www.facebook.com/ExampleStudioPage/");
		}
		_googleAnalyticsV4.LogEvent("FB", "Menu", "Menu", 1);
	}
	
	
	
}
