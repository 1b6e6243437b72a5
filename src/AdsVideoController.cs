/*
 * Plays a Unity Ads rewarded video and, when the player watches it to the end, adds a reward to
 * the GameManager singleton. Start initializes the ad service when the component starts. ShowAds
 * is static, so any code can call it, but it plays only when an ad is ready. Otherwise it shows a
 * failure message and tries to initialize again. Failed or skipped views show only a message.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsVideoController : MonoBehaviour 
{
	void Start () 
	{
		if (Advertisement.isSupported) 
	
		{
			Advertisement.Initialize ("YOUR_GAME_ID");
		} else 
		{
			Debug.Log ("Platform not supported");
		}
	}

	public static void ShowAds()
	{
		if (Advertisement.IsReady()) 
		{
			// The callback runs after the video closes, and only the Finished result changes
			// GameManager state.
			var options = new ShowOptions { resultCallback =  result => {
					switch (result) 
					{
					case ShowResult.Failed:
						IOSMessage.Create ("Failed", "Failed to load Ads! Check your connection!");
						break;
					case ShowResult.Skipped:
						IOSMessage.Create ("Failed", "Don't Skip Ads");
						break;
					case ShowResult.Finished:
                        IOSMessage.Create("Congratulations", "The Gift has been received sucessfully");
                        // A BonusGift of zero chooses coins, and any other value chooses health
                        // items instead.
                        if (GameManager.GetInstance().BonusGift == 0)
						{
							// Coins grow by band of key_stage: for example, stage 25 falls in the
							// 21–30 band and adds 3000, and any stage above 50 adds 8000.
							if(GameManager.GetInstance().key_stage <= 10 )
							{
								GameManager.GetInstance().TotalCoin +=1000;
							}
							
							else if(GameManager.GetInstance().key_stage >10 &&  GameManager.GetInstance().key_stage <= 20)
							{
								GameManager.GetInstance().TotalCoin +=2000;
							}
							
							else if(GameManager.GetInstance().key_stage >20 &&  GameManager.GetInstance().key_stage <= 30)
							{
								GameManager.GetInstance().TotalCoin +=3000;
							}
							
							else if(GameManager.GetInstance().key_stage >30 &&  GameManager.GetInstance().key_stage <= 40)
							{
								GameManager.GetInstance().TotalCoin +=4000;
							}
							
							else if(GameManager.GetInstance().key_stage >40 &&  GameManager.GetInstance().key_stage <= 50)
							{
								GameManager.GetInstance().TotalCoin +=5000;
							}
							else{
								GameManager.GetInstance().TotalCoin +=8000;
							}
						}
						else
						{
							// Stages up to 30 add to numberHealth and higher stages add to
							// numberBigHealth; for example, stage 40 adds 2 big health.
							if(GameManager.GetInstance().key_stage <= 20 )
							{
								GameManager.GetInstance().numberHealth += 2;
							}
							
							else if(GameManager.GetInstance().key_stage >20 &&  GameManager.GetInstance().key_stage <= 30)
							{
								GameManager.GetInstance().numberHealth += 3;
							}
							
							else if(GameManager.GetInstance().key_stage >30 &&  GameManager.GetInstance().key_stage <= 54)
							{
								GameManager.GetInstance().numberBigHealth += 2;
							}
							else{
								GameManager.GetInstance().numberBigHealth += 3;
							}
						}
					break;
				}
			}};
			
			Advertisement.Show("rewardedVideo", options);
		}
		else{IOSMessage.Create("Failed", "Failed to load Ads! Check your connection!");
			
			// Initializing again here lets a later call to ShowAds find an ad ready.
			if (Advertisement.isSupported) 
				
			{
				Advertisement.Initialize ("YOUR_GAME_ID");
			} else 
			{
				Debug.Log ("Platform not supported");
			}
		}
	}
}
