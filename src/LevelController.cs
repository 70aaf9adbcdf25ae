/*
 * Runs the level-selection screen. Start sizes each GUITexture to the screen, tweens the buttons
 * in, shows the saved coin total and may offer to unlock all levels. Update shows or hides the
 * next and previous arrows according to SwipeControl's page value, and sends each mouse release to
 * MovementControl for hit-testing. A hit goes through SetToActiveButton, which stores a scene and
 * an action index for RequestToLoadLevel to read when the press animation ends. OnGUI draws the
 * settings panel, whose mute toggle sets the static isPause that PauseController also reads.
 */
using UnityEngine;
using System.Linq;

public class LevelController : MonoBehaviour
{

	//Main Menu
	GUITexture settingsBtn;
	GUITexture moregames;
	GUITexture selectlevelTitle;
	GUITexture BTN_STORE;
	GUITexture BOTTOM_BG,TopSTRIP;
	GUITexture TEX_MENU_BG;

	GUITexture BTN_BACK;
	GUITexture TEX_UNLOCK_ALL_LEVELS;
		public GUITexture BTN_NEXT,BTN_PREV;
		public int totalUnlocked;
	GUIText TOTAL_COINS;
		public int LevelsPurchased;
	int gSelectionIndex;
	string levelName;

	private int cnt, currentIndex;
	
	
	/// <summary>
	/// -1 normally; set to 1 when a scene load is requested, which draws TEX_FADE over everything
	/// and stops the more-games button from reacting.
	/// </summary>
	public int imageIndex = -1;

	public Texture2D TEX_FADE,TEX_SETTING,TEX_SETTING_TITLE;
	public Texture2D TEX_ON,TEX_OFF;
	public GUIStyle BTN_CLOSE;
	public static bool isPause;
	
	float xval,xdashval,ydashval,zval;
	string loadLevelName;
	Vector3 _StorePos = new Vector3(0.79f,0.8f,1);
	
	private static LevelController _instance = null;
	/// <summary>
	/// Finds the scene's LevelController on first use and caches it; while none exists it stays
	/// null and the search repeats on each call.
	/// </summary>
	public static LevelController SharedInstance
	{
		get
		{
			if(_instance ==null)
			{
				_instance = FindObjectOfType(typeof(LevelController)) as LevelController;
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		LeanTweenManager.SharedInstance.setCurrentTween("HideSettingScreen");
	}

	void Start () 
	{
		audio.Play();
		totalUnlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
		LevelsPurchased = PlayerPrefs.GetInt (gameEnum.LevelsPurchased);
		moregames = GameObject.Find("moregames").guiTexture;
		
		guiControl.buttoncalculations(moregames.gameObject.guiTexture.pixelInset.width,moregames.gameObject.guiTexture.pixelInset.height,1280,480);
		moregames.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		BTN_BACK = GameObject.Find("BTN_BACK").guiTexture;
		SetToScaleController(BTN_BACK);
		
		BTN_NEXT = GameObject.Find("BTN_NEXT").guiTexture;
		SetToScaleController(BTN_NEXT);
		
		BTN_PREV = GameObject.Find("BTN_PREV").guiTexture;
		SetToScaleController(BTN_PREV);
		
		TEX_UNLOCK_ALL_LEVELS = GameObject.Find("TEX_UNLOCK_ALL_LEVELS").guiTexture;
		SetToScaleController(TEX_UNLOCK_ALL_LEVELS);
		
		//STORE
		BTN_STORE = GameObject.Find("BTN_STORE").guiTexture;
		
		buttoncalculations(BTN_STORE.gameObject.guiTexture.pixelInset.width,BTN_STORE.gameObject.guiTexture.pixelInset.height,1280,480);
		BTN_STORE.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
		
		BOTTOM_BG = GameObject.Find("BOTTOM_BG").guiTexture;
		SetToScaleController(BOTTOM_BG);
		
		TopSTRIP = GameObject.Find("TopSTRIP").guiTexture;
		SetToScaleController(TopSTRIP);

		TEX_MENU_BG = GameObject.Find("TEX_MENU_BG").guiTexture;
		SetToScaleController(TEX_MENU_BG);
		
		TOTAL_COINS = GameObject.Find("TOTAL_COINS").guiText;
		TOTAL_COINS.fontSize = Mathf.RoundToInt(0.025f * Screen.width);

		selectlevelTitle = GameObject.Find("selectlevelTitle").guiTexture;
        selectlevelTitle.pixelInset = ScaleController.scaledRect(0,0,selectlevelTitle.gameObject.guiTexture.pixelInset.width,selectlevelTitle.gameObject.guiTexture.pixelInset.height);

		
		iTween.FadeTo(selectlevelTitle.gameObject, iTween.Hash("alpha", 1, "time", .3, "delay", 0.2, "easetype", "easeOutQuint"));
		iTween.ScaleTo(selectlevelTitle.gameObject, iTween.Hash("x", 0, "y", 0, "time", .2, "delay", .2 , "volume",2.0, "easetype", "easeOutQuint"));
		iTween.MoveTo(BTN_NEXT.gameObject,iTween.Hash("x",0.87f,"time",1,"delay",0.3f,"volume",1.0,"easeType","easeOutExpo"));
		iTween.MoveTo(BTN_BACK.gameObject,iTween.Hash("y",0.021f,"time",1,"delay",0.3f,"volume",1.0,"easeType","easeOutExpo"));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",0.025f,"time",1,"delay",0.3f,"volume",1.0,"easeType","easeOutExpo"));
		// The unlock banner only slides in while fewer than 12 levels are unlocked; a completed
		// all-levels purchase stores exactly 12.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) < 12)
		{
			iTween.MoveTo(TEX_UNLOCK_ALL_LEVELS.gameObject,iTween.Hash("y",0.01f,"time",1,"delay",0.3f,"volume",1.0,"easeType","easeOutExpo"));
		}
		newMenuScript.TotalCoins = PlayerPrefs.GetInt("TotalCoins"); 
		TOTAL_COINS.text = newMenuScript.TotalCoins.ToString();
		gSelectionIndex = PlayerPrefs.GetInt("gSelectionIndex");
		gSelectionIndex++;
		RequestToBuyAllLevels(gSelectionIndex);
		}

	/// <summary>
	/// Saves the counter. When the counter is a multiple of 3, it offers the unlock dialog unless
	/// exactly 12 levels are unlocked, and saves 0. Example: a saved 2 arrives here as 3, so the
	/// dialog may show and 0 is saved; the next visit passes 1 and shows nothing.
	/// </summary>
	void RequestToBuyAllLevels(int _gSelectionIndex)
	{
		PlayerPrefs.SetInt("gSelectionIndex", _gSelectionIndex);
		if(_gSelectionIndex%3==0)
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) != 12)
			{
				MobileNativeDialog dialog = new MobileNativeDialog( "Unlock All Levels", "Do you want to Unlock All LEVELS?");
				dialog.OnComplete += OnDialogClose;
			}
			PlayerPrefs.SetInt("gSelectionIndex", 0);
		}				
	}

	/// <summary>
	/// Hands the level on through static fields. For levelNumber 3 the car gets currentlevel 3 and
	/// Loading gets "level3", then the Loading scene is loaded.
	/// </summary>
	public void loadGame(int levelNumber)
	{
		JControlledCar.currentlevel = levelNumber;
		levelName = "level" + levelNumber;
		Loading.levelName = levelName;
		Application.LoadLevel("Loading");
	}
	void SetToScaleController (GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height); 
				
	}

	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth , float pageres, float minscreen)
	{
		
		xdashval = buttonwidth*minscreen/pageres;
		
	}
	
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	
	void zfun()
	{
		zval = xval*ydashval;
	}
	/// <summary>
	/// Chains four helpers, each reading the field the one before it set, so their order matters.
	/// For a 200x100 button with pageres 1280 and minscreen 480: xval 2, xdashval 75, ydashval 6.4,
	/// zval 12.8. Start's inset then becomes Screen.width/6.4 by Screen.width/12.8, which is
	/// 200x100 on a 1280-wide screen. minscreen cancels out, so the button is scaled by
	/// Screen.width/pageres and keeps its aspect ratio.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres , float minscreen  )
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth, pageres , minscreen);
		ydashfun(minscreen,xdashval);
		zfun();

	}
	
	void Update () 
	{
		// Above 10 only the previous arrow shows, below 1 only the next arrow, otherwise both;
		// e.g. 11 hides next and 0 hides previous. MovementControl ignores whichever arrow is
		// inactive.
		if(SwipeControl.SharedInstance.currentValue > 10)
		{
			BTN_NEXT.gameObject.SetActive(false);
			BTN_PREV.gameObject.SetActive(true);
		}
		else if(SwipeControl.SharedInstance.currentValue < 1)
		{
			BTN_NEXT.gameObject.SetActive(true);
			BTN_PREV.gameObject.SetActive(false);
		}
		else
		{
			BTN_NEXT.gameObject.SetActive(true);
			BTN_PREV.gameObject.SetActive(true);
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("TruckSelection");
		}
		
		if(Input.GetMouseButtonUp(0)){
			MovementControl(Input.mousePosition);	
		}
	}
	void OnGUI()
	{
		GUI.depth = -1;
		
		if(imageIndex == 1)
		{	GUI.DrawTexture(ScaleController.scaledRect(0,0,1280,800),TEX_FADE);	}
		
		// The group's origin follows LeanTweenManager's first button rect, so the whole settings
		// panel moves with whichever tween is current.
		GUI.BeginGroup(ScaleController.scaledRect(LeanTweenManager.SharedInstance.btnRect[0].rect.x,LeanTweenManager.SharedInstance.btnRect[0].rect.y ,960,640));
			
		GUI.DrawTexture(ScaleController.scaledRect(500,20,290,185),TEX_SETTING_TITLE);
		GUI.DrawTexture(ScaleController.scaledRect(417,196,434,341),TEX_SETTING);
		
		// The toggle is invisible (GUIStyle.none), with the on/off image drawn over it below.
		// Volume is reapplied from isPause on every OnGUI call.
		isPause = GUI.Toggle(ScaleController.scaledRect(530,545,210,85),isPause,string.Empty, GUIStyle.none);
		if(isPause)
		{	AudioListener.volume = 0;		}
		else
		{	AudioListener.volume = 1;		}
		
		GUI.DrawTexture(ScaleController.scaledRect(500,545,256,83),isPause?TEX_ON:TEX_OFF);	
		
		if(GUI.Button(ScaleController.scaledRect(800,167,50,50),string.Empty,BTN_CLOSE))
		{
			imageIndex = -1;
			LeanTweenManager.SharedInstance.setCurrentTween("HideSettingScreen");	
		}

		GUI.EndGroup();
		
	}

	void MovementControl(Vector2 position)
	{
		// The checks are independent ifs, not else-ifs, so one release triggers every button whose
		// rect contains the point.
		if(imageIndex != 1)
		{
			if(moregames.GetScreenRect().Contains(position))
            {
				GameConfigs2015.moreGames();
				SetToActiveButton(moregames.gameObject,string.Empty,1);
            }
		}

		if(TEX_UNLOCK_ALL_LEVELS.GetScreenRect().Contains(position))
		{
			SetToActiveButton(moregames.gameObject,string.Empty,1);
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
		}
		
		if(BTN_BACK.GetScreenRect().Contains(position))
		{
			SetToActiveButton(BTN_BACK.gameObject,"TruckSelection",0);
		}
		
		
		//STORE
		if(BTN_STORE.GetScreenRect().Contains(position))
		{ 
			Debug.Log("Store Clicked");
			newMenuScript.currentPage = "newSelectLevel";
				
			SetToActiveButton(BTN_STORE.gameObject,"Store",0);
					
		}
		
		if(BTN_PREV.GetScreenRect().Contains(position) && BTN_PREV.gameObject.activeInHierarchy)
		{
			SwipeControl.SharedInstance.currentValue-=1;
			SetToActiveButton(BTN_PREV.gameObject,string.Empty,2);
		}
		
		if(BTN_NEXT.GetScreenRect().Contains(position) && BTN_NEXT.gameObject.activeInHierarchy)
		{
			SwipeControl.SharedInstance.currentValue+=1;
			SetToActiveButton(BTN_NEXT.gameObject,string.Empty,2);
		}
	}
	void OnDialogClose(MNDialogResult result) {
		switch(result) {
		case MNDialogResult.YES:
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
			Debug.Log("Yes button pressed");
			break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}
	/// <summary>
	/// Shrinks the object by 0.02 after 0.1 s and restores it after 0.2 s; when the restore ends,
	/// iTween calls RequestToLoadLevel on this object. The scene and index are shared fields, so a
	/// second click before then overwrites the first click's target.
	/// </summary>
	void SetToActiveButton (GameObject gObject,string loadLevel, int cIndex)
	{
		loadLevelName = loadLevel;
		currentIndex = cIndex;
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", -0.02, "y", -0.02, "time", .1, "delay",.1 ,"easetype", "easeInOutQuart"));
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", .1, "delay",.2, "easetype", "easeInOutQuart","onComplete", "RequestToLoadLevel","onCompleteTarget",gameObject));		
	}
	
	void RequestToLoadLevel()
	{
		// Only index 0 acts, by loading the stored scene; indexes 1 and 2 have already done their
		// work in MovementControl.
		switch(currentIndex)
		{
		case 0:	
			{ imageIndex = 1; Application.LoadLevel(loadLevelName);}
			break;
		case 1: 
			{}
			break;
		case 2:
			{}
			break;
		}
	}
}
