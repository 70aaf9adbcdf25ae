/*
 * Polls progress each frame and records achievement flags in PlayerPrefs for coin totals, the
 * unlocked level count, truck unlock strings and best-time counters. The checks form one else-if
 * chain, so at most one flag is set per frame and the next pending one is handled on a later
 * frame. Each flag key reads 0 when absent and is set to 1 only once, so it is never rewritten.
 * SharedInstance looks up the scene's component lazily on first access.
 */
using UnityEngine;

public class Achievments : MonoBehaviour {

	#region Singleton Instance
	private static Achievments _instance = null;
	public static Achievments SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Achievments)) as Achievments;
			}
			return _instance;
		}
	}
	#endregion
	void Start () {
		
	
	}
	
	void Update(){
		// Thresholds are strict, so exactly 30 coins does not set the first flag but 31 does. With
		// 120 coins, the first frame sets the 30 flag, the second frame sets the 50 flag and the
		// third sets the 100 flag, because each earlier branch is skipped once its flag is 1.
		if(newMenuScript.TotalCoins > 30 && PlayerPrefs.GetInt("CoinsColleted30") == 0)
		{
			PlayerPrefs.SetInt("CoinsColleted30",1);
		}
		else if(newMenuScript.TotalCoins > 50 && PlayerPrefs.GetInt("CoinsColleted50") == 0)
		{
			PlayerPrefs.SetInt("CoinsColleted50",1);
		}
		else if(newMenuScript.TotalCoins > 100 && PlayerPrefs.GetInt("CoinsColleted100") == 0)
		
		{
			PlayerPrefs.SetInt("CoinsColleted100",1);
		}
		else if(newMenuScript.TotalCoins > 500 && PlayerPrefs.GetInt("CoinsColleted500") == 0)
			
		{
			PlayerPrefs.SetInt("CoinsColleted500",1);
		}
		else if(newMenuScript.TotalCoins > 1000 && PlayerPrefs.GetInt("CoinsColleted1000") == 0)
			
		{
			PlayerPrefs.SetInt("CoinsColleted1000",1);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 8 && PlayerPrefs.GetInt("LevelUnlock8") == 0)
		{
			PlayerPrefs.SetInt("LevelUnlock8",1);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 10 && PlayerPrefs.GetInt("LevelUnlock10") == 0)
		{
			PlayerPrefs.SetInt("LevelUnlock10",1);
		}
		else if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) > 12 && PlayerPrefs.GetInt("LevelUnlock12") == 0)
		{
			PlayerPrefs.SetInt("LevelUnlock12",1);
		}
		else if(PlayerPrefs.GetString(GameEnums.Truck2unlocked) == "true" && PlayerPrefs.GetInt("CarUnlock2") == 0)
		{
			PlayerPrefs.SetInt("CarUnlock2",1);
		}
		else if(PlayerPrefs.GetString(GameEnums.Truck4unlocked) == "true" && PlayerPrefs.GetInt("CarUnlock4") == 0)
		{
			PlayerPrefs.SetInt("CarUnlock4",1);
		}
		else if(PlayerPrefs.GetString(GameEnums.Truck5unlocked) == "true" && PlayerPrefs.GetInt("CarUnlock5") == 0)
		{
			PlayerPrefs.SetInt("CarUnlock5",1);
		}
		else if(PlayerPrefs.GetInt("BestTimein1stLevelCNT") > 2 && PlayerPrefs.GetInt("BestTimein1stLevel") == 0)
		{
			PlayerPrefs.SetInt("BestTimein1stLevel",1);
		}
		else if(PlayerPrefs.GetInt("BestTimein12thLevelCNT") > 2 && PlayerPrefs.GetInt("BestTimein12thLevel") == 0)
		{
			PlayerPrefs.SetInt("BestTimein12thLevel",1);
		}
	}
}
