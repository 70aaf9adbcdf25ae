/*
 * A sound toggle built on a GUITexture. The "Sound" PlayerPrefs string drives both
 * AudioListener.volume and the button texture. Start sets the value to On on the very first run
 * and then applies whatever is stored. A left click inside the button's screen rectangle flips the
 * setting.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour {

	public Texture onTexture;
	public Texture OffTexture;
	
	// Use this for initialization
	void Start () {
		FirstTimeSoundOn();
		CheckSound();
		
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.guiTexture.GetScreenRect().Contains(Input.mousePosition)&& Input.GetMouseButtonDown(0)){
				
				SwitchSound();
				
			}
	} 
	
	void FirstTimeSoundOn(){
		// The check key reads 0 while it is missing, so this runs only until it is saved as 1.
		// After that, later runs keep the player's choice.
		if(PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
		{
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
			AudioListener.volume = 1;
			
		}
	}
	
	void CheckSound(){
		
		// Any value other than "On", including a missing key, counts as off.
		if(PlayerPrefs.GetString("Sound") != "On" )
						{
							
								AudioListener.volume = 0;
								transform.guiTexture.guiTexture.texture = OffTexture;
								
							
							
						}
					
						else{
							
							AudioListener.volume = 1;
							transform.guiTexture.guiTexture.texture = onTexture;
						}
		
		
	}
	
	void SwitchSound(){
		
		if(PlayerPrefs.GetString("Sound") != "On" )
						{
							
							
								transform.guiTexture.guiTexture.texture = onTexture;
								
            			Debug.Log("On"); 
		    			PlayerPrefs.SetString("Sound", "On");
					    AudioListener.volume = 1;
							
							
						}
					
						else{
							
							AudioListener.volume = 0;
							transform.guiTexture.guiTexture.texture = OffTexture;
							
							
							
							PlayerPrefs.SetString("Sound", "Off");
							Debug.Log("Off");
						}
		
		
	}
}
