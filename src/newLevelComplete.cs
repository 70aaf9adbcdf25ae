/*
 * Runs the level-complete screen. On Start it seeds default best times for twelve levels in
 * PlayerPrefs, rates the finished run by its time, adds to the score and raises the unlocked-level
 * count. It then sizes the GUI textures to the screen, animates the title, stars and buttons with
 * iTween, and records the best time and coins. Each star tween calls showEffect when it finishes,
 * which activates the next stars entry through the setCurrentPosition counter. A click found by
 * Update goes through MovementControl to SetToActiveButton, which stores a scene name and an
 * action index and plays a press animation; only when that animation ends does RequestToLoadLevel
 * act on the stored values.
 */
using UnityEngine;

public class newLevelComplete : MonoBehaviour {
	/// <summary>
	/// Reference resolution that scaledRect divides by. x and widths scale with Screen.width/1280,
	/// and y and heights with Screen.height/800.
	/// </summary>
	private float customWidth = 1280;
	private float customHeight = 800;
	private GUITexture levelUpText;
    private GUITexture goodJobText;
	private GUITexture Facebook;
	private GUITexture HomeBtn;
	private GUITexture moreGames;
	private GUITexture board;
	private GUITexture star1;
	private GUITexture star2;
	private GUITexture star3;
	private GUITexture nextLevelBtn;
	private GUITexture replayBtn;
	/// <summary>
	/// Both statics are set on every Start: inviteOneTime is cleared and levelcomplete is raised.
	/// </summary>
	public static bool inviteOneTime;
	public static bool levelcomplete;
	/// <summary>
	/// Copied from the level just finished in Start. MovementControl compares it with 12, and the
	/// next-level branch of RequestToLoadLevel increments it before building the Loading scene
	/// name.
	/// </summary>
	public static int nextlevel=0;
	/// <summary>
	/// Counts finished star tweens so showEffect knows which stars entry to activate. Start resets
	/// it to 0 before any star tween can complete.
	/// </summary>
	int setCurrentPosition;
	public static int unlocklevel;
	/// <summary>
	/// Objects switched on one by one as star tweens finish. It needs as many entries as stars can
	/// be shown, up to three.
	/// </summary>
	public GameObject[] stars;
	private float _totalSecs;
	private string text;
	public static bool cameFromLevelCompeter;
	/// <summary>
	/// currentIndex and loadLevelName are written by SetToActiveButton and read later by
	/// RequestToLoadLevel, once the press animation completes.
	/// </summary>
	private int currentIndex;
	private string loadLevelName;
	/// <summary>
	/// Scratch value for the per-level record counters in storeBestTime.
	/// </summary>
	private int cnt;

	private void Start () 
	{
		// For Retireing back to Trucks Selection if this level is played by from TruckSelection 
		if(selectedBikeData.mee)
		{
			selectedBikeData.mee.cameFromTruckSel=false;
		}
        
		// Intializing Levels fastest time.
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel1Min))
		{
			// A missing best time starts at 100 minutes, with 600 seconds below. That is larger
			// than a normal run, so storeBestTime's fewer-minutes test records the first
			// completion of each level.
			PlayerPrefs.SetInt(gameEnum.bestLevel1Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel2Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel2Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel3Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel3Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel4Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel4Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel5Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel5Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel6Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel6Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel7Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel7Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel8Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel8Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel9Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel9Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel10Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel10Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel11Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel11Min,100);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel12Min))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel12Min,100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel1Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel1Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel2Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel2Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel3Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel3Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel4Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel4Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel5Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel5Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel6Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel6Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel7Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel7Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel8Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel8Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel9Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel9Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel10Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel10Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel11Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel11Sec,600);
		}
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel12Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel12Sec,600);
		}
		// Text size follows screen width through integer division. A 1280-pixel-wide screen gives
		// 1280/36 = 35.
		yourTime.fontSize = Screen.width/36;
		bestTime.fontSize = Screen.width/36;
		WinCoins.fontSize = Screen.width/36;
		inviteOneTime = false;
		levelcomplete = true;

		// unlocklevel is one past the finished level, so finishing level 3 gives 4.
		nextlevel=JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel++;
		// showRating must run here. It sets levelscore, which the next line adds, and the one draw
		// flag that the star animations below test.
		showRating();
		// Score accumulates across levels. GetInt yields 0 when the key is absent, so the first
		// completion stores just levelscore.
		PlayerPrefs.SetInt(GameEnums.Score,PlayerPrefs.GetInt(GameEnums.Score)+levelscore);
		
		//Save Level Uninly
		if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			// This only ever raises the stored count, so replaying an earlier level never lowers
			// it. For example, with 6 stored, finishing level 3 gives 4 and nothing is written.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}

		setCurrentPosition = 0;

        // Decorative textures are found by scene object name and resized from their authored inset
        // through scaledRect. The objects must exist under these exact names, since .guiTexture is
        // read straight off the Find result.
        levelUpText = GameObject.Find("levelUpText").guiTexture;
        levelUpText.pixelInset = scaledRect(0,0,levelUpText.gameObject.guiTexture.pixelInset.width,levelUpText.gameObject.guiTexture.pixelInset.height);

        goodJobText = GameObject.Find("goodJobText").guiTexture;
        goodJobText.pixelInset = scaledRect(0,0,goodJobText.gameObject.guiTexture.pixelInset.width,goodJobText.gameObject.guiTexture.pixelInset.height);
		
		Facebook = GameObject.Find("Facebook").guiTexture;
		// Buttons are sized another way. guiControl.buttoncalculations gets the authored size and
		// 1280, 480, and the inset is then built by dividing Screen.width by the
		// guiControl.ydashval and zval values read after that call.
		guiControl.buttoncalculations(Facebook.gameObject.guiTexture.pixelInset.width,Facebook.gameObject.guiTexture.pixelInset.height, 1280, 480);
		Facebook.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		HomeBtn = GameObject.Find("HomeBtn").guiTexture;
		guiControl.buttoncalculations(HomeBtn.gameObject.guiTexture.pixelInset.width,HomeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		HomeBtn.pixelInset = new Rect(0, 0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		moreGames = GameObject.Find("moreGames").guiTexture;
		guiControl.buttoncalculations(moreGames.gameObject.guiTexture.pixelInset.width, moreGames.gameObject.guiTexture.pixelInset.height, 1280, 480);
		moreGames.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		board = GameObject.Find("board").guiTexture;
		board.pixelInset = scaledRect(0,0,board.gameObject.guiTexture.pixelInset.width,board.gameObject.guiTexture.pixelInset.height);

		star1 = GameObject.Find("star1").guiTexture;
		star1.pixelInset = scaledRect(0,0,star1.gameObject.guiTexture.pixelInset.width,star1.gameObject.guiTexture.pixelInset.height);

		star2 = GameObject.Find("star2").guiTexture;
		star2.pixelInset = scaledRect(0,0,star2.gameObject.guiTexture.pixelInset.width,star2.gameObject.guiTexture.pixelInset.height);

		star3 = GameObject.Find("star3").guiTexture;
		star3.pixelInset = scaledRect(0,0,star3.gameObject.guiTexture.pixelInset.width,star3.gameObject.guiTexture.pixelInset.height);

		nextLevelBtn =GameObject.Find("nextLevelBtn").guiTexture;
		guiControl.buttoncalculations(nextLevelBtn.gameObject.guiTexture.pixelInset.width, nextLevelBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		nextLevelBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		replayBtn =GameObject.Find("replayBtn").guiTexture;
		guiControl.buttoncalculations(replayBtn.gameObject.guiTexture.pixelInset.width, replayBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		replayBtn.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

        // After 1 s, ShakeComplete schedules foradd 0.4 s later. The level-complete page actions
        // therefore run about 1.4 s after the screen opens.
        Invoke("ShakeComplete", 1f);

        iTween.FadeTo(levelUpText.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.1, "easetype", "easeOutQuint"));
        iTween.ScaleTo(levelUpText.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.1, "volume", 2, "easetype", "easeOutQuint"));

        // Only one draw flag is true after showRating. Stars start at delays of 0.6, 1.1 and 1.6
        // s, and each ScaleTo calls showEffect on this object when done, so the stars entries
        // switch on in the same order as the stars land.
        if (draw1Stars)
        {
            iTween.FadeTo(star1.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.6, "easetype", "easeOutElastic"));
            iTween.ScaleTo(star1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeOutElastic", "onComplete", "showEffect", "onCompleteTarget", gameObject));
        }
        else if (draw2Stars)
        {
            iTween.FadeTo(star1.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.6, "easetype", "easeOutElastic"));
            iTween.ScaleTo(star1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeOutElastic", "onComplete", "showEffect", "onCompleteTarget", gameObject));

            iTween.FadeTo(star2.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 1.1, "easetype", "easeOutElastic"));
            iTween.ScaleTo(star2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.1, "easetype", "easeOutElastic", "onComplete", "showEffect", "onCompleteTarget", gameObject));

        }
        else if (draw3Stars)
        {
            iTween.FadeTo(star1.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.6, "easetype", "easeOutElastic"));
            iTween.ScaleTo(star1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 0.6, "easetype", "easeOutElastic", "onComplete", "showEffect", "onCompleteTarget", gameObject));

            iTween.FadeTo(star2.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 1.1, "easetype", "easeOutElastic"));
            iTween.ScaleTo(star2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.1, "easetype", "easeOutElastic", "onComplete", "showEffect", "onCompleteTarget", gameObject));

            iTween.FadeTo(star3.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 1.6, "easetype", "easeOutElastic"));
            iTween.ScaleTo(star3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2, "delay", 1.6, "easetype", "easeOutElastic", "onComplete", "showEffect", "onCompleteTarget", gameObject));
        }
		
		// The buttons slide to their target y positions with delays of about 1 s or more, after
		// the title tween has ended.
		iTween.MoveTo(Facebook.gameObject, iTween.Hash("y", 0.05, "time", 0.2, "delay", 1.2f, "volume", 1d, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(HomeBtn.gameObject, iTween.Hash("y", 0.2f, "time", 0.4, "delay", 1, "volume", 1, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(moreGames.gameObject, iTween.Hash("y", 0.2f, "time", 0.4, "delay", 1, "volume", 1, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(nextLevelBtn.gameObject, iTween.Hash("y", 0.2, "time", 0.4, "delay", 1, "volume", 1, "easetype", "easeOutQuint"));
		
		// Runs last, so the time and coin labels are written after their font sizes are set above.
		storeBestTime();
	}

	/// <summary>
	/// Reused for every scaledRect result.
	/// </summary>
	private Rect returnRect;
    /// <summary>
    /// Maps a rectangle authored for 1280x800 to the current screen. On 2560x1600, a 300x100 inset
    /// becomes 600x200; on 1280x800 it is unchanged.
    /// </summary>
    private Rect scaledRect(float x, float y, float width, float height)
	{
		x = x * Screen.width/(customWidth);
		y= y * Screen.height/(customHeight);
		width= width * Screen.width/(customWidth);
		height= height * Screen.height/(customHeight);
		returnRect = new Rect(x,y,width,height);
		return returnRect;
	}

	private void showEffect()
	{
		// The first call activates stars[0], the second stars[1] and the third stars[2]. Any later
		// call matches no case and does nothing.
		setCurrentPosition++;
		switch(setCurrentPosition)
		{
			case 1:
				stars[0].SetActive(true);
			break;
			case 2:
				stars[1].SetActive(true);
			break;
			case 3:
				stars[2].SetActive(true);
			break;
		}
	}

	void addhiFun(){
		GSConfig.checkAchievments ();	
	}

    private void ShakeComplete () 
	{ 
        // The second half of the delay chain started in Start.
        Invoke("foradd", 0.4f);
	}

	void foradd()
	{
		// gameConfigs.mee can be null when that object is absent; the page actions are then
		// skipped.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		}
	}

	private void Awake () 
	{
	}
	/// <summary>
	/// Written by showRating on each Start and added to the stored Score.
	/// </summary>
	public static int levelscore=0;

	private void showRating()
	{
		// Abs rates a negative timer value by its magnitude. Under 90 s gives three stars and
		// 5000, from 90 up to 180 s gives two stars and 3000, and anything longer one star and
		// 1000. For example, 95 s gives two stars.
		_totalSecs = System.Math.Abs(JControlledCar.timeseconds);
		if(_totalSecs<90)
		{			
			draw3Stars = true;
			levelscore = 5000;
			
		}
		else if(_totalSecs>=90 && _totalSecs<180)
		{
			draw2Stars = true;
			levelscore = 3000;
		}
		else
		{
			levelscore = 1000;
			draw1Stars = true;
		}
	}

	/// <summary>
	/// These default to false; showRating sets exactly one of them.
	/// </summary>
	private bool draw2Stars;
	private bool draw3Stars;
	private bool draw1Stars;

	private void Update()
	{
		// Escape loads NewMenu at once and also starts the home-button press. That press's
		// completion requests NewMenu again through index 0.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("NewMenu");
			SetToActiveButton(HomeBtn.gameObject,"NewMenu",0);
		}
		// Only the frame in which the primary mouse button goes down is handled.
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Plays a press by shrinking the scale by 0.02 for 0.1 s, then restoring it to 0 after a 0.2 s
	/// delay. Only the second tween's completion calls RequestToLoadLevel. The scene name and index
	/// are stored first because RequestToLoadLevel takes no arguments; a second press before then
	/// overwrites them.
	/// </summary>
	private void SetToActiveButton(GameObject gObject,string loadLevel,int cIndex)
	{
		loadLevelName = loadLevel;
		currentIndex = cIndex;
		
		iTween.ScaleTo(gObject.gameObject,iTween.Hash("x",-0.02,"y",-0.02,"time",0.1,"delay",0.1,"easetype", "easeInOutQuart"));
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x",0,"y",0,"time",0.1,"delay",0.2,"easetype", "easeInOutQuart","onComplete","RequestToLoadLevel","onCompleteTarget",gameObject));
	}
	
	private void RequestToLoadLevel()
	{
		// Index 0 loads the stored scene directly. Indexes 3 and 4 go through the Loading scene,
		// naming the target in Loading.levelName.
		switch(currentIndex)
		{
		case 0://Play
			Application.LoadLevel(loadLevelName);
			break;
		// Indexes 1 and 2 only log, because MovementControl has already called the more-games or
		// share action before the animation starts.
		case 1://More Games
			Debug.Log("More GAmes");
			break;
		case 2://Share
			Debug.Log("Share");
			break;
		case 3://In Next Level !!
			Debug.Log("in next level");
			// Sets the static flag, then advances nextlevel. After level 4, nextlevel goes from 4
			// to 5 and Loading is told to open Level5.
			cameFromLevelCompeter = true;
			nextlevel++;
			JControlledCar.started = false;
			Loading.levelName="Level"+nextlevel;
			Application.LoadLevel("Loading");
			break;
		case 4://Replay Button
				// Reloads the finished level: currentlevel 4 gives Level4. In this branch, started
				// is cleared after the load request.
				Loading.levelName="Level"+JControlledCar.currentlevel;
						
				Application.LoadLevel("Loading");
				JControlledCar.started = false;
			
			break;
		}
	}
	
	private void MovementControl(Vector2 position)
	{
		// Each button is tested on its own, so overlapping rectangles would each start a press.
		// The last SetToActiveButton call then decides which action runs.
		if(Facebook.GetScreenRect().Contains(position))
		{
                GameConfigs2015.shareNew();
			SetToActiveButton(Facebook.gameObject,"",2);	
		}
		if(HomeBtn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(HomeBtn.gameObject,"NewMenu",0);
			
		}
		if(moreGames.GetScreenRect().Contains(position))
		{
			GameConfigs2015.moreGames();
			SetToActiveButton(moreGames.gameObject,"",1);
		}
		if(nextLevelBtn.GetScreenRect().Contains(position))
		{
			Debug.Log("Hi");
			// nextlevel still equals the finished level here. Levels below 12 go to
			// TruckSelection, and level 12, the last with stored best times, returns to NewMenu.
			if(nextlevel<12)
			{
				SetToActiveButton(nextLevelBtn.gameObject,"TruckSelection",0);
			}
			else
			{
				SetToActiveButton(nextLevelBtn.gameObject,"NewMenu",0);
			}
		}
		if(replayBtn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(replayBtn.gameObject,"",4);
		}
	}

	/// <summary>
	/// These labels are assigned on the component. Start sets their font size before storeBestTime
	/// fills them.
	/// </summary>
	public  GUIText yourTime ;
	public  GUIText bestTime;
	public  GUIText WinCoins;

	/// <summary>
	/// Compares the run time in newsmoothfollow.displayMinutes and displaySeconds with the stored
	/// best for the current level, then shows both as mm:ss. A run is a record when it has the same
	/// minutes and no more seconds, or strictly fewer minutes. With a best of 02:30, a run of 02:10
	/// passes the first test, 01:50 the second, and 03:00 neither. Levels outside 1 to 12 skip the
	/// times but still receive coins.
	/// </summary>
	void storeBestTime(){
		if(JControlledCar.currentlevel==1){
		// The equal-minutes test comes first. Once it writes, the stored minutes match the run, so
		// the fewer-minutes test below cannot also fire for the same run.
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel1Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel1Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel1Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel1Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		    // Level 1 also counts these records under its own key, starting from 0 when absent. It
		    // grows only in this equal-minutes branch, not for fewer-minute records.
		    cnt = PlayerPrefs.GetInt("BestTimein1stLevelCNT");
		    cnt++;
            PlayerPrefs.SetInt("BestTimein1stLevelCNT", cnt);
		}

		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel1Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel1Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel1Sec,newsmoothfollow.displaySeconds);
		}

		// Each value is padded to two digits: 2 minutes 5 seconds shows as 02:05.
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel1Min),PlayerPrefs.GetInt(gameEnum.bestLevel1Sec));
		}
		else if(JControlledCar.currentlevel==	2){
		// Levels 2 to 11 repeat the level 1 logic with their own keys but without a counter.
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel2Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel2Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel2Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel2Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel2Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel2Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel2Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel2Min),PlayerPrefs.GetInt(gameEnum.bestLevel2Sec));
	}
		else if(JControlledCar.currentlevel==3){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel3Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel3Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel3Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel3Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel3Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel3Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel3Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel3Min),PlayerPrefs.GetInt(gameEnum.bestLevel3Sec));
	}
		else if(JControlledCar.currentlevel==4){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel4Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel4Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel4Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel4Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel4Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel4Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel4Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel4Min),PlayerPrefs.GetInt(gameEnum.bestLevel4Sec));
	}
	
		else if(JControlledCar.currentlevel==5){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel5Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel5Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel5Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel5Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel5Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel5Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel5Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel5Min),PlayerPrefs.GetInt(gameEnum.bestLevel5Sec));
	}
		else if(JControlledCar.currentlevel==6){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel6Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel6Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel6Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel6Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel6Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel6Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel6Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel6Min),PlayerPrefs.GetInt(gameEnum.bestLevel6Sec));
	}
		else if(JControlledCar.currentlevel==7){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel7Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel7Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel7Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel7Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel7Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel7Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel7Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel7Min),PlayerPrefs.GetInt(gameEnum.bestLevel7Sec));
	}
		else if(JControlledCar.currentlevel==8){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel8Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel8Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel8Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel8Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel8Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel8Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel8Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel8Min),PlayerPrefs.GetInt(gameEnum.bestLevel8Sec));
	}
		else if(JControlledCar.currentlevel==9){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel9Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel9Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel9Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel9Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel9Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel9Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel9Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel9Min),PlayerPrefs.GetInt(gameEnum.bestLevel9Sec));
	}
		else if(JControlledCar.currentlevel==10){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel10Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel10Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel10Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel10Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel10Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel10Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel10Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel10Min),PlayerPrefs.GetInt(gameEnum.bestLevel10Sec));
	}
		else if(JControlledCar.currentlevel==11){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel11Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel11Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel11Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel11Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		}
		
		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel11Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel11Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel11Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel11Min),PlayerPrefs.GetInt(gameEnum.bestLevel11Sec));
	}
		else if(JControlledCar.currentlevel==12){
		if(newsmoothfollow.displayMinutes == PlayerPrefs.GetInt(gameEnum.bestLevel12Min) && newsmoothfollow.displaySeconds<=PlayerPrefs.GetInt(gameEnum.bestLevel12Sec))
		{
			PlayerPrefs.SetInt(gameEnum.bestLevel12Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel12Sec,newsmoothfollow.displaySeconds);
			print("new minutes and seconds record");
		    // Like level 1, level 12 counts same-minute records under its own key.
		    cnt = PlayerPrefs.GetInt("BestTimein12thLevelCNT");
		    cnt++;
            PlayerPrefs.SetInt("BestTimein12thLevelCNT", cnt);
		}

		if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel12Min))
		{
			print("new minutes record");
			PlayerPrefs.SetInt(gameEnum.bestLevel12Min,newsmoothfollow.displayMinutes);
			PlayerPrefs.SetInt(gameEnum.bestLevel12Sec,newsmoothfollow.displaySeconds);
		}
		
		yourTime.text= string.Format("{0:00}:{1:00}",newsmoothfollow.displayMinutes,newsmoothfollow.displaySeconds);
		bestTime.text=string.Format("{0:00}:{1:00}",PlayerPrefs.GetInt(gameEnum.bestLevel12Min),PlayerPrefs.GetInt(gameEnum.bestLevel12Sec));
		}

		// Random.Range with int arguments excludes the upper bound, so the reward is 4 or 5 times
		// 100, that is 400 or 500 coins.
		newMenuScript.TotalCoins+=Random.Range(4,6)*100;
		PlayerPrefs.SetInt("TotalCoins",newMenuScript.TotalCoins);
		// The label shows the new running total, not just this reward.
		WinCoins.text= newMenuScript.TotalCoins.ToString();
	}
}
