/*
 * Runs the level-complete screen: on start it turns the finished run's time into a star rating and
 * score, saves the score, unlocks the next level, and keeps a per-level best time in PlayerPrefs.
 * Start sizes each GUITexture for the current screen, then starts a timed series of iTween
 * animations. Each star tween, on finishing, calls showEffect, which uses a shared counter to
 * switch on the matching effect object. Update sends clicks to MovementControl; SetToActiveButton
 * stores the chosen action in fields, and RequestToLoadLevel runs it when the button's press
 * animation ends.
 */
using UnityEngine;

public class newGameWinScript : MonoBehaviour {
	
	/// <summary>
	/// Each is looked up by scene object name in Start, so all of them are null until Start has
	/// run; Update and MovementControl rely on Start having filled them.
	/// </summary>
	GUITexture levelUpText;
	GUITexture goodJobText;
	GUITexture Facebook;
	GUITexture HomeBtn;
	GUITexture moreGames;
	GUITexture board;

	GUITexture star1;
	GUITexture star2;
	GUITexture star3;


	
	GUITexture replayBtn;

	/// <summary>
	/// Static, so other scripts can read it; Start resets it to false each time this screen opens.
	/// </summary>
	public static bool inviteOneTime = false;
	/// <summary>
	/// Set to true in Start and never cleared here, so it stays true for the rest of the session
	/// unless other code resets it.
	/// </summary>
	public static bool levelcomplete = false;
	/// <summary>
	/// One past the finished level; Start writes it to LevelsUnlocked only when it is higher than
	/// the stored value.
	/// </summary>
	public static int unlocklevel = 0;

	/// <summary>
	/// Set by showRating, which turns on exactly one of the three; Start reads draw3Stars and
	/// draw2Stars to pick how many stars to animate, and falls back to one.
	/// </summary>
	bool draw2Stars = false;
	bool draw3Stars = false;
	bool draw1Stars = false;

	/// <summary>
	/// Points for this run (5000, 3000 or 1000) set by showRating and added once to the saved total
	/// in Start.
	/// </summary>
	public static int levelscore = 0;

	public static bool cameFromLevelCompeter;
	
	public static int nextlevel = 0;
	public GUIText yourTime;
	public GUIText bestTime;
	
	/// <summary>
	/// Reference resolution used by scaledRect: insets authored at 1280x800 are stretched to the
	/// real screen.
	/// </summary>
	float customWidth = 1280; 
	float customHeight = 800;
	
	/// <summary>
	/// Effect objects turned on one by one by showEffect; it reaches index 2 at most, so only the
	/// first three entries are used.
	/// </summary>
	public GameObject[] stars;
	Rect returnRect;
	/// <summary>
	/// Counts finished star tweens so showEffect knows which effect to switch on; Start sets it to
	/// 0 before any star tween can finish.
	/// </summary>
	int setCurrentPosition;
	
	void Awake()
	{
	}

	/// <summary>
	/// Absolute value of the run time in seconds, the input to the star thresholds.
	/// </summary>
	float _totalSecs;
	string text;
	// Use this for initialization
	void Start () {

		// Seed each level's best minutes with 100 and best seconds with 600 only when missing, so
		// storeBestTime always finds a stored best to compare with and a first finish under 100
		// minutes becomes the record.
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel1Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel1Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel2Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel2Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel3Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel3Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel4Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel4Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel5Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel5Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel6Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel6Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel7Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel7Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel8Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel8Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel9Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel9Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel10Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel10Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel11Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel11Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel12Min)){
			PlayerPrefs.SetInt(gameEnum.bestLevel12Min, 100);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel1Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel1Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel2Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel2Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel3Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel3Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel4Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel4Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel5Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel5Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel6Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel6Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel7Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel7Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel8Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel8Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel9Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel9Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel10Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel10Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel11Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel11Sec, 600);
		}
		
		if(!PlayerPrefs.HasKey(gameEnum.bestLevel12Sec)){
			PlayerPrefs.SetInt(gameEnum.bestLevel12Sec, 600);
		}

		// Integer division ties text size to screen width, e.g. 1280 / 36 gives 35.
		yourTime.fontSize=Screen.width/36;
		bestTime.fontSize=Screen.width/36;
		inviteOneTime = false;
		levelcomplete = true;
		// Copies the level just played; unlocklevel is that plus one, so finishing level 4 unlocks
		// up to 5.
		nextlevel = JControlledCar.currentlevel;
		
		unlocklevel = nextlevel;
		unlocklevel++;
		
		// Must come before the score line and the star loop, since both read what showRating sets.
		showRating ();
		// Adds to the running total rather than replacing it, so every completion, repeats
		// included, raises the saved score.
		PlayerPrefs.SetInt (GameEnums.Score, PlayerPrefs.GetInt (GameEnums.Score) + levelscore );

		
		// Only ever raises the stored value, so replaying an earlier level never locks later ones
		// again.
		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
		
		setCurrentPosition=0;
		
		
		
		// Each image keeps its authored inset size, scaled from 1280x800 to the screen, with its
		// offset at 0,0; the named objects must exist in the scene or the .guiTexture access
		// fails.
		levelUpText = GameObject.Find("levelUpText").guiTexture;
		levelUpText.pixelInset  = scaledRect(0f,0f,levelUpText.transform.gameObject.guiTexture.pixelInset.width,levelUpText.transform.gameObject.guiTexture.pixelInset.height);
		
		goodJobText = GameObject.Find("goodJobText").guiTexture;
		goodJobText.pixelInset  = scaledRect(0f,0f,goodJobText.transform.gameObject.guiTexture.pixelInset.width,goodJobText.transform.gameObject.guiTexture.pixelInset.height);
		
		Facebook = GameObject.Find("Facebook").guiTexture;
		Facebook.pixelInset  = scaledRect(0f,0f,Facebook.transform.gameObject.guiTexture.pixelInset.width,Facebook.transform.gameObject.guiTexture.pixelInset.height);
		
		HomeBtn = GameObject.Find("HomeBtn").guiTexture;
		// The inset width and height come from Screen.width divided by guiControl.ydashval and
		// guiControl.zval, read right after this call, so both sides scale with screen width
		// alone.
		guiControl.buttoncalculations(	HomeBtn.gameObject.guiTexture.pixelInset.width,HomeBtn.gameObject.guiTexture.pixelInset.height, 1280,480);
		HomeBtn.pixelInset = new Rect(0f, 0f, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		moreGames = GameObject.Find("moreGames").guiTexture;
		guiControl.buttoncalculations(	moreGames.gameObject.guiTexture.pixelInset.width,moreGames.gameObject.guiTexture.pixelInset.height, 1280,480);
		moreGames.pixelInset = new Rect(0f, 0f, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		board = GameObject.Find("board").guiTexture;
		board.pixelInset  = scaledRect(0f,0f,board.transform.gameObject.guiTexture.pixelInset.width,board.transform.gameObject.guiTexture.pixelInset.height);
		
		star1 = GameObject.Find("star1").guiTexture;
		star1.pixelInset  = scaledRect(0f,0f,star1.transform.gameObject.guiTexture.pixelInset.width,star1.transform.gameObject.guiTexture.pixelInset.height);
		
		
		star2 = GameObject.Find("star2").guiTexture;
		star2.pixelInset  = scaledRect(0f,0f,star2.transform.gameObject.guiTexture.pixelInset.width,star2.transform.gameObject.guiTexture.pixelInset.height);
		
		
		star3 = GameObject.Find("star3").guiTexture;
		star3.pixelInset  = scaledRect(0f,0f,star3.transform.gameObject.guiTexture.pixelInset.width,star3.transform.gameObject.guiTexture.pixelInset.height);
		
		replayBtn = GameObject.Find("replayBtn").guiTexture;
		guiControl.buttoncalculations(	replayBtn.gameObject.guiTexture.pixelInset.width,replayBtn.gameObject.guiTexture.pixelInset.height, 1280,480);
		replayBtn.pixelInset = new Rect(0f, 0f, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		// Through ShakeComplete this runs foradd about 2.5 seconds after Start.
		Invoke("ShakeComplete",2);
		
		
		// A GUITexture is drawn at its pixel inset plus its transform scale times the screen size,
		// so scaling to 0 settles the text at its inset size alone.
		iTween.FadeTo(levelUpText.gameObject, iTween.Hash("alpha", 1,"time", .3,"delay",.1,"easetype","easeOutQuint"));
		iTween.ScaleTo(levelUpText.gameObject,iTween.Hash("x", 0, "y", 0,"time",.2,"delay",.1,"volume", 2,"easetype", "easeOutQuint"));
		// Each star of the rating fades and scales in after the one before, and shows its effect
		// (showEffect) when it lands.
		GUITexture[] starTextures = { star1, star2, star3 };
		// With 3 stars the loop runs for indices 0 to 2; with the 1000-point rating only star1
		// animates and star2 and star3 stay as placed in the scene.
		int starCount = draw3Stars ? 3 : draw2Stars ? 2 : 1;
		for (int i = 0; i < starCount; i++)
		{
			// Delays of 0.6, 1.1 and 1.6 seconds keep the stars in order, so the nth tween to
			// finish is the nth star and showEffect's counter lines up with it.
			iTween.FadeTo(starTextures[i].gameObject, iTween.Hash("alpha", 1, "time", .3, "delay", .6 + .5 * i, "easetype", "easeOutElastic"));
			iTween.ScaleTo(starTextures[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", .2, "delay", .6 + .5 * i, "easetype", "easeOutElastic", "onComplete", "showEffect", "onCompleteTarget", gameObject));
		}
		// The buttons slide in after the last possible star (1.6 s), staggered from 1.7 to 2.1
		// seconds; their click rects follow their current positions while they move.
		iTween.MoveTo(Facebook.gameObject,iTween.Hash("y", 0.19,"time",.4,"delay",1.7,"volume",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(HomeBtn.gameObject,iTween.Hash("x", .322, "y", 0.06,"time",.4,"delay",1.9,"volume",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(replayBtn.gameObject,iTween.Hash("y", 0.056,"time",.4,"delay",2,"volume",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(moreGames.gameObject,iTween.Hash("x", 0.635, "y", 0.06,"time",.4,"delay",2.1,"volume",1,"easetype", "easeOutQuint"));
		


		// Runs after the score and unlock writes and also fills the two time labels.
		storeBestTime();

		
		// Achievement checks run one second after the screen opens.
		Invoke("addhiFun",1);
		
	}
	/// <summary>
	/// Only calls runActions when gameConfigs.mee is set, so a scene without it skips this step.
	/// </summary>
	void foradd()
	{
		if (gameConfigs.mee) 
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);

	}
	/// <summary>
	/// Scales x and width by the width ratio and y and height by the height ratio; on 1920x1080,
	/// width 200 becomes 300 and height 100 becomes 135. The result is also kept in returnRect.
	/// </summary>
	Rect scaledRect(float x, float y, float width, float height)
	{
		x= x*(Screen.width/customWidth);
		y= y*(Screen.height/customHeight);
		width = width*(Screen.width/customWidth);
		height = height*(Screen.height/customHeight);
		returnRect = new Rect(x,y,width,height);
		return returnRect;
	}
	/// <summary>
	/// Each call moves the counter on by one, so calls one to three switch on stars[0] to stars[2];
	/// any further call matches no case and does nothing.
	/// </summary>
	void showEffect()
	{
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
	
	/// <summary>
	/// Invoked by name from Start after one second.
	/// </summary>
	void addhiFun()
	{
		GSConfig.checkAchievments ();
	}
	
	/// <summary>
	/// Invoked by name from Start; adds another half-second delay before foradd.
	/// </summary>
	void ShakeComplete()
	{
		Invoke("foradd",.5f);
	}

	void showRating()
	{
		// The absolute value makes a negative timer count the same as a positive one of equal
		// size; for example 95 s gives the two-star, 3000-point result.
		_totalSecs = Mathf.Abs (JControlledCar.timeseconds);

		// Under 90 s gives 5000, and from 90 s up to but not including 180 s gives 3000.
		// Everything else, exactly 180 s and longer, gives 1000.
		if (_totalSecs < 90) 
		{
			draw3Stars = true;
			levelscore = 5000;
		}
		else if (_totalSecs >= 90 && _totalSecs < 180)
		{
						draw2Stars = true;
						levelscore = 3000;
		} 
		else 
		{
			levelscore= 1000;
			draw1Stars = true;
		}

	
	}

	// Update is called once per frame
	void Update () {
	
				// Only the frame the primary button goes down counts, so holding it does not
				// repeat the action.
				if (Input.GetMouseButtonDown (0)) {
						MovementControl (Input.mousePosition);
				}
		
	}
	
	/// <summary>
	/// Hold the action picked by the last click until its press animation finishes and
	/// RequestToLoadLevel reads them.
	/// </summary>
	string loadLevelName;
	int currentIndex;
	
	/// <summary>
	/// Shrinks the button by 2% of the screen, then brings it back to scale 0 (inset size only);
	/// when the second tween ends, about 0.3 s after the click, iTween calls RequestToLoadLevel on
	/// this object.
	/// </summary>
	void SetToActiveButton(GameObject gObject, string loadLevel, int cIndex)
	{
		loadLevelName = loadLevel;
		currentIndex = cIndex;
		iTween.ScaleTo(gObject.transform.gameObject, iTween.Hash("x", -0.02, "y", -0.02, "time", 0.1, "delay", 0.1, "easetype", "easeInOutQuart"));
		
		iTween.ScaleTo(gObject.transform.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0.2, "easetype", "easeInOutQuart", "onComplete", "RequestToLoadLevel", "onCompleteTarget", gameObject));
		
	}
	
	/// <summary>
	/// The index comes from MovementControl: 0 loads the named scene (the home button's NewMenu), 1
	/// and 2 call GameConfigs2015, and 3 replays; any other value does nothing.
	/// </summary>
	void RequestToLoadLevel(){
		
		switch(currentIndex){
		case 0:
			Application.LoadLevel(loadLevelName);
			break;
			
		case 1:
			GameConfigs2015.moreGames();
			break;
			
		case 2:
			GameConfigs2015.shareNew();
			break;
			
		case 3:
			// Replaying level 4 sets the name "Level4" and goes through the Loading scene; the
			// started flag is still cleared because LoadLevel returns before the scene changes.
			Loading.levelName = "Level"+JControlledCar.currentlevel;
			Application.LoadLevel("Loading");
			JControlledCar.started=false;
			break;

		}
		
	}
	
	
	/// <summary>
	/// Each button is tested against its own on-screen rect with separate ifs, and each hit passes
	/// its own action index to SetToActiveButton.
	/// </summary>
	void MovementControl(Vector2 position) {

		
		
		if (Facebook.GetScreenRect().Contains(position)) {		
			SetToActiveButton(Facebook.gameObject, string.Empty, 2);
		}
		
		if (HomeBtn.GetScreenRect().Contains(position)) {
			SetToActiveButton(HomeBtn.gameObject, "NewMenu", 0);
			
		}

		if (moreGames.GetScreenRect().Contains(position)) {
					SetToActiveButton(moreGames.gameObject, string.Empty, 1);
				}
		
		if (replayBtn.GetScreenRect().Contains(position)) {
			SetToActiveButton(replayBtn.gameObject, string.Empty, 3);
		}
		
	}


		/// <summary>
		/// Handles levels 1 to 12 only; for any other level nothing is saved and both time labels
		/// keep their scene text.
		/// </summary>
		void storeBestTime()
		{
				if (JControlledCar.currentlevel == 1) {
						// Same minutes and no more seconds than the record counts as a new best;
						// e.g. stored 02:30 and run 02:10 stores 2 and 10.
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel1Min)  && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel1Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel1Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel1Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
	
						// Fewer minutes wins whatever the seconds, e.g. run 01:59 against 02:10;
						// after the first check has stored equal minutes this one cannot fire, so
						// a run is saved once.
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel1Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel1Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel1Sec, newsmoothfollow.displaySeconds);
						}
		
						// Both labels use two-digit fields, so 2 minutes 5 seconds shows as 02:05;
						// the best label reads back the values just saved.
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel1Min), PlayerPrefs.GetInt (gameEnum.bestLevel1Sec));
				}
				// The same two checks and labels repeat for each level with that level's own pair
				// of keys.
				if (JControlledCar.currentlevel == 2) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel2Min)  && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel2Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel2Min, newsmoothfollow.displayMinutes);

								PlayerPrefs.SetInt (gameEnum.bestLevel2Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel2Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel2Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel2Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel2Min), PlayerPrefs.GetInt (gameEnum.bestLevel2Sec));
				}

				if (JControlledCar.currentlevel == 3) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel3Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel3Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel3Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel3Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel3Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel3Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel3Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel3Min), PlayerPrefs.GetInt (gameEnum.bestLevel3Sec));
				}
		
				if (JControlledCar.currentlevel == 4) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel4Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel4Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel4Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel4Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel4Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel4Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel4Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel4Min), PlayerPrefs.GetInt (gameEnum.bestLevel4Sec));
				}
		
				if (JControlledCar.currentlevel == 5) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel5Min)  && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel5Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel5Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel5Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel5Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel5Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel5Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel5Min), PlayerPrefs.GetInt (gameEnum.bestLevel5Sec));
				}
				if (JControlledCar.currentlevel == 6) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel6Min)  && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel6Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel6Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel6Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel6Min)) {
								print("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel6Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel6Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel6Min), PlayerPrefs.GetInt (gameEnum.bestLevel6Sec));
				}
		
				if (JControlledCar.currentlevel == 7) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel7Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel7Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel7Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel7Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel7Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel7Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel7Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel7Min), PlayerPrefs.GetInt (gameEnum.bestLevel7Sec));
				}
		
				if (JControlledCar.currentlevel == 8) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel8Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel8Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel8Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel8Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel8Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel8Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel8Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel8Min), PlayerPrefs.GetInt (gameEnum.bestLevel8Sec));
				}
		
				if (JControlledCar.currentlevel == 9) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel9Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel9Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel9Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel9Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel9Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel9Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel9Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel9Min), PlayerPrefs.GetInt (gameEnum.bestLevel9Sec));
				}
		
				if (JControlledCar.currentlevel == 10) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel10Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel10Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel10Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel10Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel10Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel10Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel10Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel10Min), PlayerPrefs.GetInt (gameEnum.bestLevel10Sec));
				}
		
				if (JControlledCar.currentlevel == 11) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel11Min)  && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel11Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel11Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel11Sec, newsmoothfollow.displaySeconds);
								print ("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel11Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel11Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel11Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel11Min), PlayerPrefs.GetInt (gameEnum.bestLevel11Sec));
				}
		
				if (JControlledCar.currentlevel == 12) {
						if (newsmoothfollow.displayMinutes == PlayerPrefs.GetInt (gameEnum.bestLevel12Min)  && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt (gameEnum.bestLevel12Sec)) {
								PlayerPrefs.SetInt (gameEnum.bestLevel12Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel12Sec, newsmoothfollow.displaySeconds);
								print("new minutes and seconds record");
						}
		
						if (newsmoothfollow.displayMinutes < PlayerPrefs.GetInt (gameEnum.bestLevel12Min)) {
								print ("new minutes record");
								PlayerPrefs.SetInt (gameEnum.bestLevel12Min, newsmoothfollow.displayMinutes);
								PlayerPrefs.SetInt (gameEnum.bestLevel12Sec, newsmoothfollow.displaySeconds);
						}
		
						yourTime.text = string.Format ("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
						bestTime.text = string.Format ("{0:00}:{1:00}", PlayerPrefs.GetInt (gameEnum.bestLevel12Min), PlayerPrefs.GetInt (gameEnum.bestLevel12Sec));
				}
				}
}
