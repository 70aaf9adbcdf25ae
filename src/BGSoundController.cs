/*
 * Keeps one background music object alive across scene loads and enables its AudioSource only in
 * the four named menu scenes.
 */
using UnityEngine;

public class BGSoundController : MonoBehaviour {
	public static BGSoundController current;
	public Transform myTransform;
 
	void Awake(){

		// A copy arriving with a newly loaded scene destroys itself, so the first object keeps
		// playing.
		if (current != null && current != this)
		{
			Destroy(gameObject);
		} else { 
			DontDestroyOnLoad(gameObject);
			current = this;
			myTransform = this.transform;
		}
	}
  
	void Update(){
		if(Application.loadedLevelName == "NewMenu" || Application.loadedLevelName == "TruckSelection" || Application.loadedLevelName == "Store" ||  Application.loadedLevelName =="newSelectLevel")
		{ 
				myTransform.GetComponent<AudioSource>().enabled = true;
		}
		
		else{
				myTransform.GetComponent<AudioSource>().enabled = false;
		}
	}
}
