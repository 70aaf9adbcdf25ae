/*
 * Scales two GUI textures, a gear knob and the gearset behind it, to the screen width at startup,
 * then turns vertical touch drags on the gearset into gear changes. A downward drag shows the Down
 * texture and sets swipegear, and an upward drag shows Up and clears it. Each change also advances
 * the stored Tcount and the tutorial animation on JControlledCar.mee.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
	public GameObject gear;
	public GUITexture gearset;
	bool isclicked;
	Vector2 pos1 = new Vector2(0,0);
	Vector2 pos2 = new Vector2(0,0);


	bool isdown;
	bool isright;
	bool isup;

	/// <summary>
	/// Static so other scripts can read it: true after a down swipe, false after an up swipe, and
	/// reset in Awake.
	/// </summary>
	public static bool swipegear;
	public static bool park;

	float xval;
	float xdashval;
	float ydashval;
	float zval;
	void Awake () {
		pos1 = new Vector2(0,0);
		pos2 = new Vector2(0,0);
		Input.multiTouchEnabled = true;
		///calculation for gearset/up/down button
		buttoncalculations(gearset.gameObject.guiTexture.pixelInset.width,gearset.gameObject.guiTexture.pixelInset.height,1280f,480f);
		// Uses the fields just computed for gearset, so it must run before the next call
		// overwrites them.
		gearset.guiTexture.pixelInset = new Rect(0, 0,  Screen.width/ydashval, Screen.width/zval);
		////end
		buttoncalculations(gear.gameObject.guiTexture.pixelInset.width,gear.gameObject.guiTexture.pixelInset.height,1280f,480f);
		// The gear is placed relative to the gearset's scaled size.
		gear.guiTexture.pixelInset = new Rect(gearset.gameObject.guiTexture.pixelInset.width/4.65f,gearset.guiTexture.pixelInset.height/2.41f,  Screen.width/ydashval, Screen.width/zval);


		swipegear=false;
		park=false;
	}
	void xfun(float buttonwidth,float buttonheight){
		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval=buttonwidth*minscreen/pageres;
	}
	void ydashfun(float minscreen,float xdashval){
		ydashval=minscreen/xdashval;
	}
	void zfun(){
		zval=xval*ydashval;
	}
	/// <summary>
	/// The 480 cancels out, leaving ydashval = 1280/width and zval = 1280/height, so each button is
	/// scaled by Screen.width/1280; a 128x64 button on a 640-wide screen gives ydashval 10, zval 20
	/// and a 64x32 inset.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}

	// Update is called once per frame
	void Update () {
		for (int i = 0; i < Input.touchCount; ++i) {
			if (gearset.HitTest(Input.GetTouch(i).position)){
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					pos1 = Input.GetTouch(i).position;
					pos2 = Input.GetTouch(i).position;
				}
				if (Input.GetTouch(i).phase == TouchPhase.Moved && !JControlledCar.isTryagainShowing) {
					pos2 = Input.GetTouch(i).position;	
					// pos1 holds where the touch began, so more than 3 pixels of downward travel
					// counts as a down swipe.
					if((pos1.y-pos2.y)>3)
					{
						// During the tutorial, down needs Tcount 4 or more and sets it to 5, which
						// in turn unlocks the up swipe below.
						if(JControlledCar.mee.IsTutorialComplete() || PlayerPrefs.GetInt("Tcount")>=4){
							gear.guiTexture.texture = Resources.Load("Down")as Texture2D;
						
		
							// ydashval and zval now hold the gear's values from the second call in
							// Awake.
							gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x, gearset.guiTexture.pixelInset.height/-4.4f,  Screen.width/ydashval, Screen.width/zval);
							isdown=true;
							isup=false;
							swipegear=true;
							PlayerPrefs.SetInt("Tcount",5);
							JControlledCar.mee.tCount = 6;
							JControlledCar.mee.SetToAnimation(JControlledCar.mee.tCount);
							}
						}//it goes down
					else if((pos1.y-pos2.y)<-3)//it goes up
					{
						if(JControlledCar.mee.IsTutorialComplete() || PlayerPrefs.GetInt("Tcount")>=5){
							gear.guiTexture.texture = Resources.Load("Up")as Texture2D;
						
						
							gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x, gearset.guiTexture.pixelInset.height/2.4f,  Screen.width/ydashval, Screen.width/zval);
							isup=true;
							isdown=false;
							swipegear=false;
							PlayerPrefs.SetInt("Tcount",6);
							JControlledCar.mee.tCount = 7;
							JControlledCar.mee.SetToAnimation(JControlledCar.mee.tCount);
							}
					}
				}
			}
		}
	}
	
}
