/*
 * Coin pickup triggered by an object tagged Player. It adds a random amount to the shared coin
 * total, saves that total, plays a sound at the main camera, tweens itself upward and destroys
 * itself five seconds later.
 */
using UnityEngine;

public class CollectCoins : MonoBehaviour {
	
	#region Singleton Instance
	private static CollectCoins _instance = null;
	public static CollectCoins SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(CollectCoins)) as CollectCoins;
			}
			return _instance;
		}
		set{
			_instance = value;
		}
	}
	#endregion
	
	public int Totalcoins;
	public bool isFadeIn;

	public int val;
	 public float FadeTime = 2;
	
	void Start(){
		
	}
	
	
	
	
	
	void OnTriggerEnter(Collider col){
		Debug.Log (" TotalCoin" + col.gameObject.tag);
		if(col.gameObject.tag == "Player"){
			
		  // The integer overload of Random.Range excludes its upper bound, so each coin is worth 1
		  // to 19.
		  val = Random.Range (1,20);
          newMenuScript.TotalCoins += val;
           AudioSource.PlayClipAtPoint(Resources.Load("COIN_NEW1") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			PlayerPrefs.SetInt("TotalCoins", newMenuScript.TotalCoins);
			
			isFadeIn = true;

			iTween.MoveTo(gameObject, iTween.Hash("y",140, "time",2, "delay",.2, "easetype","easeOutQuint"));
			Destroy (gameObject, 5);
		}
	}
}
