/*
 * Builds a world selection screen from GUITextures found by name. Start sizes each one, animates
 * them into place with iTween and hides the lock overlays the player has passed. Update sends each
 * left click to MovementControl, which loads the Menu scene or a world scene when the click falls
 * inside that button. Worlds 2 and 3 are gated on the unlocked level count in PlayerPrefs. Sizing
 * goes through buttoncalculations, which leaves its results in the shared fields ydashval and zval
 * for the caller to read right away.
 */
using UnityEngine;

public class worldselection : MonoBehaviour
{

	private GUITexture background;
	private GUITexture brsh;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture world1;
	private GUITexture world3;
	private GUITexture world2;
	private GUITexture lock2;
	private GUITexture lock3;
	private int nextlevel;
	/// <summary>
	/// Scratch results of buttoncalculations, overwritten on each call, so they hold only the most
	/// recent button's values.
	/// </summary>
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
		
	
	//positions to animate
	Vector3 _lvlcomtxtpos = new Vector3(0.4f,0.85f, 1);
	/// <summary>
	/// Animation targets in viewport coordinates, 0 to 1 from the lower left of the screen; some
	/// tweens use only y, leaving x where the object sits in the scene.
	/// </summary>
	Vector3 _world1pos = new Vector3(0.05f,0.51f, 1);
	Vector3 _world2pos = new Vector3(0.26f,0.26f, 1);
	Vector3 _world3pos = new Vector3(0.46f,0.04f, 1);
	
	Vector3 _lock2pos = new Vector3(0.29f, 0.304f, 1);
	Vector3 _lock3pos = new Vector3(0.485f, 0.07f, 1);
	
	Vector3 _homepos = new Vector3(0.02f,0.006f, 1);
	Vector3 _mgamespos = new Vector3(0.167f,0.001f, 1);
	Vector3 _titlePos = new Vector3(0.12f,0.79f, 1);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f, 1);
	Vector3 _nextpos = new Vector3(0.44f,0.075f, 1);
	
	Vector3 _fbpos = new Vector3(0.15f,0.06f, 1);
	Vector3 _lvltxtpos = new Vector3(0.06f,0.83f, 1);
	Vector3 _lboardpos = new Vector3(0.01f,0f, 1);
	Vector3 _googlepos = new Vector3(0.632f,0.09f, 1);
	
	Vector3 _achpos = new Vector3(0.1f,0f, 1);
	Vector3 _brshpos = new Vector3(0.2f,0.2f, 1);
	
	
	//booleans
	bool mgamesclicked;

	// Use this for initialization
	void Start ()
	{
		
	// Each Find must hit an object that has a GUITexture, or the next line throws; the background
	// inset covers the whole screen.
	background = GameObject.Find ("BG").guiTexture;
	background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
	
	lvlcomtext = GameObject.Find ("lvltext").guiTexture;
	// Rescales the texture's current inset by Screen.width / 1280 and keeps its aspect ratio: a
	// 256 by 128 inset on a 1920 pixel wide screen gives ydashval 5 and zval 10, so the inset
	// becomes 384 by 192.
	buttoncalculations(lvlcomtext.gameObject.guiTexture.pixelInset.width, lvlcomtext.gameObject.guiTexture.pixelInset.height, 1280, 480);
	lvlcomtext.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);
	
	world1 = GameObject.Find ("world1").guiTexture;
	buttoncalculations(world1.gameObject.guiTexture.pixelInset.width, world1.gameObject.guiTexture.pixelInset.height, 1280, 480);
	world1.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);
	
	world2 = GameObject.Find ("world2").guiTexture;
	buttoncalculations(world2.gameObject.guiTexture.pixelInset.width, world2.gameObject.guiTexture.pixelInset.height, 1280, 480);
	world2.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);
	
	world3 = GameObject.Find ("world3").guiTexture;
	buttoncalculations(world3.gameObject.guiTexture.pixelInset.width, world3.gameObject.guiTexture.pixelInset.height, 1280, 480);
	world3.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);
	
	lock2 = GameObject.Find ("lock2").guiTexture;
	buttoncalculations(lock2.gameObject.guiTexture.pixelInset.width, lock2.gameObject.guiTexture.pixelInset.height, 1280, 480);
	lock2.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);
	
	lock3 = GameObject.Find ("lock3").guiTexture;
	buttoncalculations(lock3.gameObject.guiTexture.pixelInset.width, lock3.gameObject.guiTexture.pixelInset.height, 1280, 480);
	lock3.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);	
	
	
	home = GameObject.Find ("home").guiTexture;
	buttoncalculations(home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280, 480);
	home.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);
	
	mgames = GameObject.Find ("mgames").guiTexture;
	buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280, 480);
	mgames.pixelInset =  new Rect(0 , 0, Screen.width / ydashval, Screen.width / zval);
	
	// These elements skip buttoncalculations and take fixed fractions of the screen, some of its
	// height, so their aspect ratio follows the screen shape.
	brsh = GameObject.Find ("completetext").guiTexture;
	brsh.pixelInset = new Rect (0, 0, Screen.width / 1.75f, Screen.height / 2);
	
	title = GameObject.Find ("title").guiTexture;
	title.pixelInset = new Rect (0, 0, Screen.width / 4, Screen.height / 10);
	
	fb = GameObject.Find ("facebook").guiTexture;
	fb.pixelInset = new Rect (0, 0, Screen.width / 5, Screen.height / 8);
	
	lvlcombox = GameObject.Find ("innerbox").guiTexture;
	lvlcombox.pixelInset = new Rect (0, 0, Screen.width / 1.35f, Screen.height / 1.1f);
	
	lvltext = GameObject.Find ("leveltext").guiTexture;
	lvltext.pixelInset = new Rect (0, 0, Screen.width / 2.9f, Screen.height / 5.5f);
	
	lboard = GameObject.Find ("lBorad").guiTexture;
	lboard.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.width / 7.5f);

	google = GameObject.Find ("google").guiTexture;
	google.pixelInset = new Rect (0, 0, Screen.width / 5, Screen.width / 12);
	
	achiev = GameObject.Find ("Achievements").guiTexture;
	achiev.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.width / 7.5f);
	
	// Tweens are staggered by delay: the background and title start first, the worlds at 0.8, 1.1
	// and 1.4 seconds, the locks at 1.8 and 2.4, then home and mgames near 2.8.
	iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1, "time", 0.5, "delay", 0f, "easetype","easeincubic"));
	iTween.FadeTo(lvlcomtext.gameObject, iTween.Hash("alpha",1, "time", 0.3, "delay", 0.3f, "easetype","easeOutQuint"));
	// A GUITexture's transform scale adds screen-relative size on top of its pixel inset, so
	// scaling to zero leaves only the inset size.
	iTween.ScaleTo(lvlcomtext.gameObject, iTween.Hash("x",0, "y",0, "time", 0.4, "delay", 0.3f, "easetype","easeOutQuint"));
	iTween.MoveTo(world1.gameObject, iTween.Hash("x",_world1pos.x, "y", _world1pos.y, "time", 0.4, "delay",0.8f,"easetype","easeOutQuint"));
	iTween.MoveTo(world2.gameObject, iTween.Hash("x",_world2pos.x, "y", _world2pos.y, "time", 0.4, "delay",0.8f+0.3f,"easetype","easeOutQuint"));
	iTween.MoveTo(world3.gameObject, iTween.Hash("x",_world3pos.x, "y", _world3pos.y, "time", 0.4, "delay",0.8f+0.3f+0.3f,"easetype","easeOutQuint"));
	iTween.FadeTo(lock2.gameObject, iTween.Hash("alpha",1, "time", 0.3, "delay", 0.8f+1f, "easetype","easeOutQuint"));
	iTween.ScaleTo(lock2.gameObject, iTween.Hash("x",0, "y",0, "time", 0.4, "delay", 0.8f+1f, "easetype","easeOutQuint"));
	iTween.FadeTo(lock3.gameObject, iTween.Hash("alpha",1, "time", 0.3, "delay", 0.8f+1.6f, "easetype","easeOutQuint"));
	iTween.ScaleTo(lock3.gameObject, iTween.Hash("x",0, "y",0, "time", 0.4, "delay", 0.8f+1.6f, "easetype","easeOutQuint"));
	iTween.MoveTo(home.gameObject, iTween.Hash("x",_homepos.x, "y", _homepos.y, "time", 0.3, "delay", 0.8f+1.9f,"easetype","easeOutQuint"));
	iTween.MoveTo(mgames.gameObject, iTween.Hash("x",_mgamespos.x, "y", _mgamespos.y, "time", 0.3, "delay",0.8f+2f,"easetype","easeOutQuint"));
	iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y",_lvlconboxpos.y, "time", 0.5, "delay", 1f,"easetype","easeOutQuint"));
	iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1, "time", 1, "delay", 0.2f, "easetype","easeincubic"));
	iTween.ScaleTo(title.gameObject, iTween.Hash("x",0.1f,"y",0.1f, "time", 1, "delay", 0f, "easetype","easeOutElastic"));
	
	iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y, "time", 1, "delay", 0f, "easetype","easeOutElastic"));
	iTween.MoveTo(fb.gameObject, iTween.Hash("y",_fbpos.y, "time", 0.5, "delay", 1f, "easetype","easeOutQuint"));
	iTween.MoveTo(lvltext.gameObject, iTween.Hash("y",_lvltxtpos.y, "time", 0.5, "delay", 1f, "easetype","easeOutQuint"));
	iTween.MoveTo(lboard.gameObject, iTween.Hash("y",_lboardpos.y, "time", 0.5, "delay", 1f, "easetype","easeOutQuint"));
	iTween.MoveTo(google.gameObject, iTween.Hash("y",_googlepos.y, "time", 0.5, "delay", 1f, "easetype","easeOutQuint"));
	iTween.MoveTo(achiev.gameObject, iTween.Hash("y",_achpos.y, "time", 0.5, "delay", 1f, "easetype","easeOutQuint"));
	iTween.MoveTo(brsh.gameObject, iTween.Hash("y",_brshpos.y, "time", 0.5, "delay", 1f, "easetype","easeOutQuint"));
	
	// Uses the same thresholds as MovementControl, 6 and 11, so both places must change together.
	checkLocks();
	}
	// Update is called once per frame
	void Update ()
	{
		// GetMouseButtonDown is true only in the frame the left button goes down, so each press is
		// handled once.
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);	
		} 
		
	}
	
	void xfun (float buttonwidth, float buttonheight)
	{
		// Aspect ratio of the button's authored inset; the height must be nonzero.
		xval = buttonwidth / buttonheight;
	}
	
	void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = (buttonwidth * minscreen) / pageres;
	}
	
	
	void ydashfun (float minscreen, float xdashval)
	{
		// Reads the xdashval passed in, which the caller takes from the field. The result reduces
		// to pageres / buttonwidth, so minscreen cancels out.
		ydashval = (minscreen) / xdashval;
	}
	
	void zfun ()
	{
		// Equals pageres / buttonheight, so Screen.width / zval is the inset height scaled by
		// Screen.width / pageres.
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// Call order matters: ydashfun needs xdashval from xdashfun, and zfun needs xval and ydashval
	/// from the two earlier calls.
	/// </summary>
	void buttoncalculations (float buttonwidth,float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun();
	}
	
	
	void OnGUI ()
	{
	
	}
	
	/// <summary>
	/// Input.mousePosition is in screen pixels with its origin at the lower left, the same space
	/// GetScreenRect uses, so the hit tests need no conversion.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if (home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}		
		
		if (world1.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("world1");
		}
		
		// PlayerPrefs.GetInt returns 0 when the key is absent, so a new player can open only
		// world1 until the saved count reaches 6, and world3 at 11.
		if (world2.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
		{
			Application.LoadLevel("world2");
		}
		
		if (world3.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 11)
		{
			Application.LoadLevel("world3");
		}
		
		if (mgames.GetScreenRect().Contains(position) &&!mgamesclicked)
		{

		}
		
		
		
	}
	
	void checkLocks()
	{
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6 && lock2.gameObject.activeInHierarchy)
		{
			lock2.gameObject.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 11 && lock3.gameObject.activeInHierarchy)
		{
			lock3.gameObject.SetActive(false);
		}
	}
	
}
