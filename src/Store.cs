/*
 * Builds and animates a store screen with three purchase buttons, each covered by a lock icon,
 * plus home and more-games buttons and a coin total. Start looks up each GUITexture by scene
 * object name and sizes it, sets the coin text, then queues iTween moves that slide elements to
 * fixed viewport targets, and finally hides locks the saved PlayerPrefs show as already owned.
 * Update turns Escape presses and mouse clicks into button actions. A button press plays a short
 * scale pulse whose completion callback loads the scene stored in shared fields. Google billing
 * failure events are subscribed in Start and removed in OnDisable.
 */
using UnityEngine;
using System;

public class Store : MonoBehaviour {

	GUITexture background;
	GUITexture brsh;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture lvlcomtext;
	GUITexture lvlcombox;
	GUITexture next;

	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	Vector3 _lvlcomtxtpos = new Vector3 (0.42f,0.85f, 1.0f);



	GUITexture BOTTOM_BG;
	GUITexture TopSTRIP;
	GUITexture TEX_COMMON_FRAME;
	GUITexture noads;
	GUITexture Levels;
	GUITexture UNLOCK_CARS;
	GUITexture lockTex1;
	GUITexture lockTex2;
	GUITexture lockTex3;
	/// <summary>
	/// Viewport targets (0 to 1 of the screen) the tweens in Start move each element to; each lock
	/// target sits about 0.04 right of and 0.07 below its button's target, so the icon lands over
	/// the lower right of that button.
	/// </summary>
	Vector3 _noadspos= new Vector3(0.24f,0.36f, 1.0f);
	Vector3 _levelspos= new Vector3(0.415f, 0.36f, 1.0f);
	Vector3 _truckspos= new Vector3(0.59f, 0.36f, 1.0f);
	Vector3 _lock1pos= new Vector3(0.28f,0.29f, 1.0f);
	Vector3 _lock2pos= new Vector3(0.455f, 0.29f, 1.0f);
	Vector3 _lock3pos= new Vector3(0.63f,0.29f, 1.0f);
	Vector3 _homepos= new Vector3(0.01f,0.01f, 1.0f);
	Vector3 _mgamespos= new Vector3(0.79f,0.01f, 1.0f);
	Vector3 _titlePos=new Vector3(0.12f,0.79f, 1.0f);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f, 1.0f);
	Vector3 _nextpos = new Vector3(0.44f,0.075f, 1.0f);
	Vector3 _fbpos = new Vector3(0.15f,0.06f, 1.0f);
	Vector3 _lvltxtpos = new Vector3(0.345f,0.78f, 1.0f);
	Vector3 _lboardpos = new Vector3(0.01f,0f, 1.0f);
	Vector3 _googlepos = new Vector3(0.632f,0.09f, 1.0f);
	Vector3 _achpos = new Vector3(0.1f,0f, 1.0f);
	Vector3 _brshpos = new Vector3(0.2f,0.2f, 1.0f);

	/// <summary>
	/// Scratch results of buttoncalculations, overwritten on every call, so each must be read right
	/// after the call that set it and before the next one.
	/// </summary>
	float xval;
	float xdashval;
	float ydashval;
	float zval;

	GUIText TOTAL_COINS;
	int nextlevel;
	/// <summary>
	/// Must be false for a lock tap to start a purchase; purchaseFailedEvent sets it back to false.
	/// </summary>
	private bool onTimeclick;

	void Start () {
		string OBMENOPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		background= GameObject.Find("BG").guiTexture;
		background.pixelInset= new Rect(0,0,Screen.width,Screen.height) ;


		lvlcomtext = GameObject.Find ("lvltext").guiTexture;
		// Sizing reads the texture's current inset as its authored size, so running this again on
		// an already scaled inset would scale it a second time.
		buttoncalculations(lvlcomtext.gameObject.guiTexture.pixelInset.width, lvlcomtext.gameObject.guiTexture.pixelInset.height,1280,480f);
		// Width comes out as Screen.width * w / 1280 and height as Screen.width * h / 1280, so the
		// authored size scales with screen width and keeps its aspect ratio.
		lvlcomtext.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);

		noads = GameObject.Find ("NoAds").guiTexture;
		buttoncalculations(noads.gameObject.guiTexture.pixelInset.width, noads.gameObject.guiTexture.pixelInset.height,1280,480f);
		noads.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);
		
		Levels = GameObject.Find ("Levels").guiTexture;
		buttoncalculations(Levels.gameObject.guiTexture.pixelInset.width, Levels.gameObject.guiTexture.pixelInset.height,1280,480f);
		Levels.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);
		
		UNLOCK_CARS = GameObject.Find ("UNLOCK_CARS").guiTexture;
		buttoncalculations(UNLOCK_CARS.gameObject.guiTexture.pixelInset.width, UNLOCK_CARS.gameObject.guiTexture.pixelInset.height,1280,480f);
		UNLOCK_CARS.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);
		
		lockTex1 = GameObject.Find ("lock1").guiTexture;
		buttoncalculations(lockTex1.gameObject.guiTexture.pixelInset.width, lockTex1.gameObject.guiTexture.pixelInset.height,1280,480f);
		lockTex1.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);
		
		lockTex2 = GameObject.Find ("lock2").guiTexture;
		buttoncalculations(lockTex2.gameObject.guiTexture.pixelInset.width, lockTex2.gameObject.guiTexture.pixelInset.height,1280,480f);
		lockTex2.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);
		
		lockTex3 = GameObject.Find ("lock3").guiTexture;
		buttoncalculations(lockTex3.gameObject.guiTexture.pixelInset.width, lockTex3.gameObject.guiTexture.pixelInset.height,1280,480f);
		lockTex3.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);
		
		
		home = GameObject.Find ("home").guiTexture;
		buttoncalculations(home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height,1280,480f);
		home.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);
		
		mgames = GameObject.Find ("mgames").guiTexture;
		buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height,1280,480f);
		mgames.pixelInset=new Rect (0,0,Screen.width/ydashval ,Screen.width/zval);

		brsh = GameObject.Find ("completetext").guiTexture;
		brsh.pixelInset=new Rect (0,0,Screen.width/1.75f,Screen.height/2);
		
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset=new Rect (0,0,Screen.width/4,Screen.height/10);
		
		fb = GameObject.Find ("facebook").guiTexture;
		fb.pixelInset=new Rect (0,0,Screen.width/5,Screen.height/8);
		
		lvlcombox = GameObject.Find ("innerbox").guiTexture;
		lvlcombox.pixelInset=new Rect (0,0,Screen.width/1.35f,Screen.height/1.1f);
		
		lvltext = GameObject.Find ("leveltext").guiTexture;
		lvltext.pixelInset=new Rect (0,0,Screen.width/2.9f,Screen.height/5.5f);

		lboard = GameObject.Find ("lBorad").guiTexture;
		lboard.pixelInset=new Rect (0,0,Screen.width/13, Screen.width/7.5f);

		google = GameObject.Find ("google").guiTexture;
		google.pixelInset=new Rect (0,0,Screen.width/5, Screen.width/12);

		achiev = GameObject.Find ("Achievements").guiTexture;
		achiev.pixelInset=new Rect (0,0,Screen.width/13, Screen.width/7.5f);

		BOTTOM_BG = GameObject.Find("BOTTOM_BG").guiTexture;
		// These three take their size from ScaleController.scaledRect instead of the width ratio
		// used for the buttons above.
		SetToScaleController(BOTTOM_BG);

		TopSTRIP = GameObject.Find("TopSTRIP").guiTexture;
		SetToScaleController(TopSTRIP);

		TEX_COMMON_FRAME = GameObject.Find("TEX_COMMON_FRAME").guiTexture;
		SetToScaleController(TEX_COMMON_FRAME);

		TOTAL_COINS = GameObject.Find("TOTAL_COINS").guiText;
		// Font size is 2.5% of screen width, e.g. 32 on a 1280-pixel-wide screen.
		TOTAL_COINS.fontSize = Mathf.RoundToInt(0.025f * Screen.width);

		iTween.FadeTo (lvlcomtext.gameObject,iTween.Hash("alpha", 1, "time", 0.3,"delay",0.2, "easetype", "easeOutQuint"));
		iTween.ScaleTo (lvlcomtext.gameObject,iTween.Hash("x",0, "y",0, "time",0.2, "delay", 0.2, "volume", 2d, "easetype", "easeOutQuint"));

		// Each lock shares its button's time and delay, so the button and its lock icon arrive
		// together.
		iTween.MoveTo (noads.gameObject, iTween.Hash("x", _noadspos.x,"y", _noadspos.y, "time", 0.7,"delay",0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex1.gameObject, iTween.Hash("x", _lock1pos.x,"y", _lock1pos.y, "time", 0.7, "delay", 0.7, "volume", 2d, "easetype", "easeOutQuint"));
		iTween.MoveTo (Levels.gameObject, iTween.Hash("x", _levelspos.x, "y",_levelspos.y, "time", 0.7,"delay",0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex2.gameObject, iTween.Hash("x", _lock2pos.x,"y", _lock2pos.y, "time", 0.7, "delay", 0.7, "volume", 2d, "easetype", "easeOutQuint"));
		iTween.MoveTo (UNLOCK_CARS.gameObject, iTween.Hash("x", _truckspos.x, "y",_truckspos.y, "time", 0.7,"delay",0.7, "easetype", "easeOutQuint"));
		iTween.MoveTo (lockTex3.gameObject, iTween.Hash("x", _lock3pos.x,"y", _lock3pos.y, "time", 0.7, "delay", 0.7, "volume", 2d, "easetype", "easeOutQuint"));

		

		iTween.FadeTo  (title.gameObject, iTween.Hash("alpha", 1, "time", 1,"delay",0.2, "easetype", "easeincubic"));
		iTween.ScaleTo (title.gameObject,iTween.Hash("x",0.1,"y",0.1, "time", 1, "delay", 0,"easetype", "easeOutElastic"));
		iTween.MoveTo (title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1,"delay",0, "easetype", "easeOutElastic"));


		iTween.MoveTo (lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y, "time", 0.5,"delay",1, "easetype", "easeOutQuint"));
		iTween.MoveTo (fb.gameObject, iTween.Hash("y", _fbpos.y, "time", 0.5,"delay",1, "easetype", "easeOutQuint"));
		iTween.MoveTo (lvltext.gameObject, iTween.Hash("y", _lvltxtpos.y, "time", 0.5,"delay",1, "easetype", "easeOutQuint"));

		iTween.MoveTo (lboard.gameObject, iTween.Hash("y", _lboardpos.y, "time", 0.5,"delay",1, "easetype", "easeOutQuint"));
		iTween.MoveTo (google.gameObject, iTween.Hash("y", _googlepos.y, "time", 0.5,"delay",1, "easetype", "easeOutQuint"));
		iTween.MoveTo (achiev.gameObject, iTween.Hash("y", _achpos.y, "time", 0.5,"delay",1, "easetype", "easeOutQuint"));

		iTween.MoveTo (brsh.gameObject, iTween.Hash("y", _brshpos.y, "time", 0.5,"delay",1, "easetype", "easeOutQuint"));
		iTween.MoveTo (home.gameObject, iTween.Hash("y", 0.021f, "time", 1, "delay", 0.3f, "volume", 1d, "easeType", "easeOutExpo"));
		iTween.MoveTo (mgames.gameObject, iTween.Hash("y", 0.025f,"time", 1,"delay",0.3f, "volume", 1d, "easeType", "easeOutExpo"));
		
		iTween.MoveTo (TEX_COMMON_FRAME.gameObject, iTween.Hash("y", 0.27,"time", 0.5,"delay",0.3, "volume", 1d, "easeType", "easeOutExpo"));

		// Shows the coin total kept in newMenuScript.TotalCoins.
		TOTAL_COINS.text = newMenuScript.TotalCoins.ToString();

		// Runs after the tweens are queued, so a lock that is already owned is hidden while its
		// move is still pending.
		checkLocks ();
	}

	void SetToScaleController(GUITexture guiObject){
		
		// Passes the authored inset width and height with a zero origin to
		// ScaleController.scaledRect and uses the returned rect as the new inset.
		guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}

	/// <summary>
	/// Set to true by the first more-games tap that MovementControl handles.
	/// </summary>
	bool mgamesclicked;
	private string loadLevelName;
	private int currentIndex;

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape goes to the same scene the home button would choose for the current
			// newMenuScript.currentPage, with "NewMenu" when the page is neither of the two
			// checked here.
			if (newMenuScript.currentPage == "newSelectLevel") {
				SetToActiveButton (home.gameObject, "newSelectLevel", 0);
			} else if(newMenuScript.currentPage == "TruckSelection") {
				SetToActiveButton (home.gameObject, "TruckSelection", 0);
			} else {
				SetToActiveButton(home.gameObject, "NewMenu", 0);
			}
		}

		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}

	/// <summary>
	/// Removes the handlers Start added, so a disabled store no longer receives billing failure
	/// events.
	/// </summary>
	void OnDisable(){
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}

	void xfun(float buttonwidth, float buttonheight){
		xval = buttonwidth / buttonheight;
		
	}
	
	void xdashfun(float buttonwidth, float pageres, float minscreen){
		xdashval = (buttonwidth * minscreen) / pageres;
	}
	
	void ydashfun(float minscreen, float xdashval){
		ydashval = minscreen / xdashval;
		
	}
	
	void zfun(){
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// With w = 200, h = 100 and the 1280 and 480 passed by Start: xval = 2, xdashval = 75,
	/// ydashval = 6.4, zval = 12.8, and on a 640-wide screen the inset becomes 100 by 50. The 480
	/// cancels out, and w and h must both be nonzero.
	/// </summary>
	void buttoncalculations( float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth,pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}

	/// <summary>
	/// Stores the target scene and action index for RequestToLoadLevel. A second press before the
	/// pulse finishes overwrites both values, so the later press decides what happens.
	/// </summary>
	private void SetToActiveButton(GameObject gObject, string loadLevel, int cIndex)
	{
		loadLevelName = loadLevel;
		currentIndex = cIndex;
		// Two tweens on the same object: the second starts at 0.2 s, after the first ends, and
		// brings the scale back to 0. Its onComplete calls RequestToLoadLevel on this object.
		iTween.ScaleTo (gObject.gameObject,iTween.Hash("x",-0.02, "y",-0.02, "time",0.1, "delay", 0.1, "easetype", "easeInOutQuart"));
		
		iTween.ScaleTo (gObject.gameObject,iTween.Hash("x",0,"y",0, "time",0.1, "delay", 0.2, "easetype", "easeInOutQuart", "onComplete", "RequestToLoadLevel", "onCompleteTarget", this.gameObject));
	}

	void RequestToLoadLevel()
	{
		// Index 0 loads loadLevelName. Index 1, used by the more-games button, does nothing here
		// because that button's action already ran in MovementControl.
		switch (currentIndex) {
		case 0: 
		{
			Application.LoadLevel(loadLevelName);
		}
			break;
		case 1: 
		{
		}
			break;
		}
	}

	/// <summary>
	/// The checks are separate if statements rather than an else-if chain, so a point inside
	/// several overlapping rects triggers each matching action.
	/// </summary>
	void MovementControl (Vector2 position)
	{
		if(mgames.GetScreenRect().Contains(position))
		{
			SetToActiveButton(mgames.gameObject, string.Empty, 1);
			GameConfigs2015.moreGames();
			mgamesclicked = true;
		}
		
		if(home.GetScreenRect().Contains(position))
		{
			Debug.Log ("Hi its Completed");
			if (newMenuScript.currentPage == "newSelectLevel") {
				SetToActiveButton (home.gameObject, "newSelectLevel", 0);
			} else if(newMenuScript.currentPage == "TruckSelection") {
				SetToActiveButton (home.gameObject, "TruckSelection", 0);
			} else {
				SetToActiveButton(home.gameObject, "NewMenu", 0);
			}
		}
		// A lock hidden by checkLocks is inactive, so it fails the activeInHierarchy test and
		// can't start a purchase. Locks 1 to 3 buy the product at index 0 to 2 of
		// OBMENOInApps.Instance.allSkus.
		if(lockTex1.GetScreenRect().Contains(position) && onTimeclick == false && lockTex1.gameObject.activeInHierarchy)
		{
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
		}
		if(lockTex2.GetScreenRect().Contains(position) && onTimeclick == false && lockTex2.gameObject.activeInHierarchy)
		{
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
		}
		if(lockTex3.GetScreenRect().Contains(position) && onTimeclick == false && lockTex3.gameObject.activeInHierarchy)
		{
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
		}
		if(mgames.GetScreenRect().Contains(position) && mgamesclicked == false)
		{
			GameConfigs2015.moreGames();
		}
	}


	void checkLocks(){
		Debug.Log ("In Checklocks");
		// Lock 1 is hidden only when the "NoAds" string pref is exactly "true". A missing key or
		// any other value leaves it visible.
		if (PlayerPrefs.GetString ("NoAds") == "true") { 
			if (lockTex1) {
				lockTex1.gameObject.SetActive (false);
				
			}
		} 
		 
		// Lock 2 needs at least 12 unlocked levels, lock 3 cars 2 through 5.
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 12) {
			Debug.Log ("OFF lock 2");
			lockTex2.gameObject.SetActive (false);
			
		} 		if (PlayerPrefs.GetInt ("Car5") == 1 && PlayerPrefs.GetInt ("Car4") == 1 && PlayerPrefs.GetInt ("Car3") == 1 && PlayerPrefs.GetInt ("Car2") == 1) {
			Debug.Log ("OFF lock 3");
			lockTex3.gameObject.SetActive (false);
			
		}
		
	}

	void purchaseFailedEvent(string error)
	{
		// Makes lock taps able to start a purchase again after a failed one.
		onTimeclick = false;
		string[] s  =  {"com.calvivia.transporter3d.noads",
	    "com.calvivia.transporter3d.unlockalltrucks",
	    "com.calvivia.transporter3d.unlocktrucksandlevels"};
		
	}
	
	void queryInventoryFailedEvent(string error)
	{
	}
}
