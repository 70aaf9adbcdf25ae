/*
 * Grants in-app purchases. Start subscribes purchaseSucessEvent to GoogleIABManager's success
 * event, and the handler compares the product id with the allSkus entries in order. Entry 0 stores
 * "NoAds", entry 1 sets LevelsUnlocked to 12 (the value LevelController checks), and entry 2 sets
 * Car2 to Car5 to 1.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour
{

	// The SKU of the product, as set in the Developer Console
	public string[] allSkus = {"NO_ADS_SKU_PLACEHOLDER", "ALL_LEVELS_SKU_PLACEHOLDER", "ALL_TRUCKS_SKU_PLACEHOLDER"};

	public string key;

	//******************  INAPPS Instance ***********************//
	
	static OBMENOInApps _instance;

	
	public static OBMENOInApps Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType<OBMENOInApps>();
			}
			return _instance;
		}
	}

	void Start(){
		GoogleIABManager.purchaseSucceededEvent += purchaseSucessEvent;
	}

	public void purchaseSucessEvent(GooglePurchase purchase){

		Debug.Log("Purchased successfully");

		if(purchase.productId == allSkus[0])
		{
			PlayerPrefs.SetString("NoAds","true");
		}
		else if(purchase.productId == allSkus[1])
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,12);
		}
		else if(purchase.productId == allSkus[2])
		{
			PlayerPrefs.SetInt("Car5",1);
			PlayerPrefs.SetInt("Car4",1);	
			PlayerPrefs.SetInt("Car3",1);
			PlayerPrefs.SetInt("Car2",1);

		}
		else if(purchase.productId == allSkus[3]){
		
		}
		else if(purchase.productId == allSkus[4]){
			
			
		}
		else if(purchase.productId == allSkus[5]){
		
		
		}
	}

}
