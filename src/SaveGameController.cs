/*
 * Persists GameManager fields through ES2 calls under fixed string keys. The first instance
 * survives scene loads. Its Awake saves GameManager's current value for each absent key and loads
 * the stored value for each existing key, so a first run seeds storage with the defaults. SaveGame
 * writes the same nineteen keys back and runs on pause and on quit.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SaveGameController : MonoBehaviour {
	public static SaveGameController instance;	
	/// <summary>
	/// Scratch list used only to extend a short levelUpgrade array.
	/// </summary>
	List<int> listLevelUpgrade = new List<int>();
	// Use this for initialization
	void Awake(){
		// A second copy, such as one in a reloaded scene, destroys itself and returns before
		// touching storage.
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		} 
		else {
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
		if(!ES2.Exists("key_sound")){
			ES2.Save(GameManager.GetInstance().key_sound, "key_sound");
		}else{
			GameManager.GetInstance().key_sound = ES2.Load<int>("key_sound");
		}

		if(!ES2.Exists("key_music")){
			ES2.Save(GameManager.GetInstance().key_music, "key_music");
		}else{
			GameManager.GetInstance().key_music = ES2.Load<int>("key_music");
		}

		if(!ES2.Exists("LevelPlayer")){
			// The key "LevelPlayer" differs in case from the field levelPlayer; SaveGame uses the
			// same spelling, and the two must match for the value to round-trip.
			ES2.Save(GameManager.GetInstance().levelPlayer, "LevelPlayer");
		}else{
			GameManager.GetInstance().levelPlayer = ES2.Load<int>("LevelPlayer");
		}

		if(!ES2.Exists("ExpEnemyDie")){
			ES2.Save(GameManager.GetInstance().ExpEnemyDie, "ExpEnemyDie");
		}else{
			GameManager.GetInstance().ExpEnemyDie = ES2.Load<int>("ExpEnemyDie");
		}

		if(!ES2.Exists("levelUpgrade")){
			ES2.Save(GameManager.GetInstance().levelUpgrade, "levelUpgrade");
		}else{
			GameManager.GetInstance().levelUpgrade = ES2.LoadArray<int>("levelUpgrade");
			// Stored arrays shorter than ten entries get three -1 entries appended, so length 7
			// becomes 10 and length 8 becomes 11. Other scripts index levelUpgrade directly, for
			// example index 6 in the menu.
			if(GameManager.GetInstance().levelUpgrade.Length <10){
				listLevelUpgrade = GameManager.GetInstance().levelUpgrade.ToList();
				Debug.Log(listLevelUpgrade.Count);
				for(int i =0; i<3;i++){
					listLevelUpgrade.Add(-1);
				}           
				GameManager.GetInstance().levelUpgrade = listLevelUpgrade.ToArray();
			}
		}

		if(!ES2.Exists("key_stage")){
			ES2.Save(GameManager.GetInstance().key_stage, "key_stage");
		}else{
			GameManager.GetInstance().key_stage = ES2.Load<int>("key_stage");
		}

		if(!ES2.Exists("key_stageHard")){
			ES2.Save(GameManager.GetInstance().key_stageHard, "key_stageHard");
		}else{
			GameManager.GetInstance().key_stageHard = ES2.Load<int>("key_stageHard");
		}

		if(!ES2.Exists("Tutorial")){
			ES2.Save(GameManager.GetInstance().Tutorial, "Tutorial");
		}else{
			GameManager.GetInstance().Tutorial = ES2.Load<int>("Tutorial");
		}

		// BonusStage and BonusStageHard are replaced whole by the stored arrays, so their lengths
		// come from the save, not from GameManager's defaults.
		if(!ES2.Exists("BonusStage")){
			ES2.Save(GameManager.GetInstance().BonusStage, "BonusStage");
		}else{
			GameManager.GetInstance().BonusStage = ES2.LoadArray<int>("BonusStage");
		}

		if(!ES2.Exists("BonusStageHard")){
			ES2.Save(GameManager.GetInstance().BonusStageHard, "BonusStageHard");
		}else{
			GameManager.GetInstance().BonusStageHard = ES2.LoadArray<int>("BonusStageHard");
		}


		if(!ES2.Exists("numberHealth")){
			ES2.Save(GameManager.GetInstance().numberHealth, "numberHealth");
		}else{
			GameManager.GetInstance().numberHealth = ES2.Load<int>("numberHealth");
		}


		if(!ES2.Exists("numberBigHealth")){
			ES2.Save(GameManager.GetInstance().numberBigHealth, "numberBigHealth");
		}else{
			GameManager.GetInstance().numberBigHealth = ES2.Load<int>("numberBigHealth");
		}

		if(!ES2.Exists("TotalCoin")){
			ES2.Save(GameManager.GetInstance().TotalCoin, "TotalCoin");
		}else{
			GameManager.GetInstance().TotalCoin = ES2.Load<int>("TotalCoin");
		}

		if(!ES2.Exists("indexVukhi")){
			ES2.Save(GameManager.GetInstance().indexVukhi, "indexVukhi");
		}else{
			GameManager.GetInstance().indexVukhi = ES2.Load<int>("indexVukhi");
		}

		if(!ES2.Exists("Dog")){
			ES2.Save(GameManager.GetInstance().Dog, "Dog");
		}else{
			GameManager.GetInstance().Dog = ES2.Load<int>("Dog");
		}

		if(!ES2.Exists("Tinker")){
			ES2.Save(GameManager.GetInstance().Tinker, "Tinker");
		}else{
			GameManager.GetInstance().Tinker = ES2.Load<int>("Tinker");
		}

		if(!ES2.Exists("rate")){
			ES2.Save(GameManager.GetInstance().rate, "rate");
		}else{
			GameManager.GetInstance().rate = ES2.Load<int>("rate");
		}

		if(!ES2.Exists("numberRate")){
			ES2.Save(GameManager.GetInstance().numberRate, "numberRate");
		}else{
			GameManager.GetInstance().numberRate = ES2.Load<int>("numberRate");
		}

		if(!ES2.Exists("Key_numberkill")){
			ES2.Save(GameManager.GetInstance().Key_numberkill, "Key_numberkill");
		}else{
			GameManager.GetInstance().Key_numberkill = ES2.Load<int>("Key_numberkill");
		}
	}
	void OnApplicationPause(bool statusPause){
		// Saves only when the app goes to the background (true); resuming passes false and writes
		// nothing.
		if (statusPause == true) {
			SaveGame ();
		}
	}
	void OnApplicationQuit(){
		SaveGame ();
	}




	/// <summary>
	/// Static so other scripts can force a save. Each key here matches one read in Awake; a field
	/// left out here would keep loading its last stored value.
	/// </summary>
	public static void SaveGame(){
		ES2.Save(GameManager.GetInstance().key_sound, "key_sound");
		ES2.Save(GameManager.GetInstance().key_music, "key_music");
		ES2.Save(GameManager.GetInstance().levelUpgrade, "levelUpgrade");
		ES2.Save(GameManager.GetInstance().levelPlayer, "LevelPlayer");
		ES2.Save(GameManager.GetInstance().ExpEnemyDie, "ExpEnemyDie");
		ES2.Save(GameManager.GetInstance().key_stage, "key_stage");
		ES2.Save(GameManager.GetInstance().key_stageHard, "key_stageHard");
		ES2.Save(GameManager.GetInstance().Tutorial, "Tutorial");
		ES2.Save(GameManager.GetInstance().BonusStage, "BonusStage");
		ES2.Save(GameManager.GetInstance().BonusStageHard, "BonusStageHard");
		ES2.Save(GameManager.GetInstance().TotalCoin, "TotalCoin");
		ES2.Save(GameManager.GetInstance().numberHealth, "numberHealth");
		ES2.Save(GameManager.GetInstance().numberBigHealth, "numberBigHealth");
		ES2.Save(GameManager.GetInstance().indexVukhi, "indexVukhi");
		ES2.Save(GameManager.GetInstance().Dog, "Dog");
		ES2.Save(GameManager.GetInstance().Tinker, "Tinker");
		ES2.Save(GameManager.GetInstance().rate, "rate");
		ES2.Save(GameManager.GetInstance().numberRate, "numberRate");
		ES2.Save(GameManager.GetInstance().Key_numberkill, "Key_numberkill");
	}
}
