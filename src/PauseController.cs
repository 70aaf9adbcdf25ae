/*
 * Toggles in-game pause on Escape while JControlledCar.started is set, using currentPositionX as
 * the state: 0 means running, 5000 means paused. Pausing hides the play-area buttons and timer,
 * freezes time and mutes audio; resuming reverses this.
 */
using UnityEngine;

public class PauseController : MonoBehaviour 
{
	public GameObject NewPlayareabtns;
	public GameObject timerBG;

	public int currentPositionX;
	
	private static PauseController _instance = null;
	public static PauseController SharedInstance
	{
		get
		{
			if(_instance ==null)
			{
				_instance = FindObjectOfType(typeof(PauseController)) as PauseController;
			}
			return _instance;
		}
	}
	
	void Start()
	{
	   timerBG = GameObject.Find("timerBG");	
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && JControlledCar.started)
		{
			if(currentPositionX == 0)
			{
				JControlledCar.mee.pausebg.SetActive(true);
				SharedInstance.IsPauseEnabled();
				Time.timeScale = 0f;
				if(AudioListener.volume != 0)
					AudioListener.volume = 0;
			}
			else
			{
				JControlledCar.mee.pausebg.SetActive(false);
				SharedInstance.IsPauseDisbled();
				Time.timeScale = 1f;
				// Sound returns only if the settings mute (LevelController.isPause) is off, so
				// resuming keeps the player's mute choice.
				if(!LevelController.isPause)
					AudioListener.volume = 1f;
			}
		}	
	}
	public void IsPauseEnabled()
	{
		currentPositionX = 5000;
		NewPlayareabtns.SetActive(false);
		timerBG.SetActive(false);
	}

	public void IsPauseDisbled()
	{
		currentPositionX = 0;
		NewPlayareabtns.SetActive(true);
		timerBG.SetActive(true);
	}
}
