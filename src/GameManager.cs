using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state for the whole session: settings, progress, shop purchases and the live
/// enemies and bombs. SaveGameController loads and saves the persistent part.
/// </summary>
public class GameManager {
	static GameManager instance;

	public int key_sound = 1;
	public int key_music = 1;
	public int levelPlayer = 1;
	public int ExpEnemyDie;
	// Index 0 is the player's own upgrade, 1 to 9 the shop's weapons; -1 means not owned.
	public int[] levelUpgrade = {0,-1,-1,-1,-1,-1,-1,-1,-1,-1};
	public int key_stage = 1;
	public int key_stageHard = 1;
	public int Tutorial;
	// One entry a stage: six maps of ten stages.
	public int[] BonusStage = new int[60];
	public int[] BonusStageHard = new int[60];
	public int numberHealth;
	public int numberBigHealth;
	public int TotalCoin;
	public int indexVukhi;
	public int Dog;
	public int Tinker;
	public int rate;
	public int numberRate;
	public int Key_numberkill;
	public int BonusGift;
	public int stage;
	public int map;
	public bool isHard;
	public bool isWin;
	public List<GameObject> AllEnemy = new List<GameObject>();
	public List<GameObject> AllBoom = new List<GameObject>();

	public static GameManager GetInstance(){
		if(instance == null){
			instance = new GameManager();
		}
		return instance;
	}
}
