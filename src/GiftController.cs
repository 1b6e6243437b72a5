/*
 * Shows one random gift when it starts and records the gift's kind in GameManager.BonusGift. The
 * gift is either a coin amount scaled by key_stage or one of four item objects chosen by key_stage
 * band. Nothing here adds coins; it only sets the label text and the flag.
 */
using UnityEngine;

public class GiftController : MonoBehaviour {
	public GameObject[] bonus;
	public tk2dTextMesh texhMeshcoin;
	int randomMau;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its upper bound, so this yields 0 or 1 and each branch has
		// an even chance.
		randomMau = Random.Range(0,2);
		if(randomMau < 1){
			bonus[0].SetActive(true);
			GameManager.GetInstance().BonusGift = 0;
			// Bands of ten: key_stage 15 falls in 11–20 and shows "2000", and anything above 50
			// shows "8000".
			if(GameManager.GetInstance().key_stage <= 10){
				texhMeshcoin.text = "1000";
				texhMeshcoin.Commit();
			}else if(GameManager.GetInstance().key_stage > 10 && GameManager.GetInstance().key_stage <=20){
				texhMeshcoin.text = "2000";
				texhMeshcoin.Commit();
			}else if(GameManager.GetInstance().key_stage > 20 && GameManager.GetInstance().key_stage <=30){
				texhMeshcoin.text = "3000";
				texhMeshcoin.Commit();
			}else if(GameManager.GetInstance().key_stage > 30 && GameManager.GetInstance().key_stage <=40){
				texhMeshcoin.text = "4000";
				texhMeshcoin.Commit();
			}else if(GameManager.GetInstance().key_stage > 40 && GameManager.GetInstance().key_stage <=50){
				texhMeshcoin.text = "5000";
				texhMeshcoin.Commit();
			}else {
				texhMeshcoin.text = "8000";
				texhMeshcoin.Commit();
			}
		}else{
			GameManager.GetInstance().BonusGift = 1;
			// Item bands are uneven: 0–20 shows bonus[1], 21–30 shows bonus[2], 31–54 shows
			// bonus[3], and 55 or more shows bonus[4].
			if(GameManager.GetInstance().key_stage <= 20){
				bonus[1].SetActive(true);
			}else if(GameManager.GetInstance().key_stage > 20 && GameManager.GetInstance().key_stage <=30){
				bonus[2].SetActive(true);
			}else if(GameManager.GetInstance().key_stage > 30 && GameManager.GetInstance().key_stage <=54){
				bonus[3].SetActive(true);
			}else{
				bonus[4].SetActive(true);
			}
		}
	}
}
