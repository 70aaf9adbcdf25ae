/*
 * Drives a player truck from touch, tilt and gear inputs that other scripts publish as static
 * fields, and runs the level flow around it. Awake reads the level number from the scene name,
 * finds and scales the GUI textures and hides the overlays. The watiforstart coroutine, started
 * through checkLoads, then either shows the start button or starts the first tutorial run
 * directly. FixedUpdate turns the inputs into a steer value and a drive force for the inherited
 * HandleMotor, shifts gears in automatic mode and keeps the body frozen until start is tapped.
 * Crashes into obstacles or parked cars lead to the fail screen after a delay, and reaching the
 * destination loads the next scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class JControlledCar: JCar
{

	private bool isaccelarate;
	private bool isbrake;
	private float steeringangle;
	private bool isreverse;
	public static bool levelfail = false;
	private bool levelcomplete;
	private string Gearvalue;
	/// <summary>
	/// Camera view index: 1 after Awake, 3 once play starts, then cycled through 2 to 4 by the
	/// camera button.
	/// </summary>
	public static int camview;
	private bool ispark;
	GameObject driver;
	public static Vector3 drivepos;
	/// <summary>
	/// Updated every frame in Update; it holds the truck's rotation, not the driver object's.
	/// </summary>
	public static Quaternion driverrotation;
	/// <summary>
	/// Elapsed time, copied each physics step as the negation of
	/// newsmoothfollow.roundedRestSeconds.
	/// </summary>
	public static float timeseconds;
    public static int currentlevel;
	private string levelname;
	
	public GameObject pausebg;
	public GameObject tryAgainBg;
	public static bool gamepause;
	public GUIStyle pauseStyle;
    public GUITexture pausesymbol;
	public Texture2D camsymbol;
	public Texture2D startBtn;

	private Vector3 pausePos = new Vector3(0.21f,0.3f,1.0f);
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
    /// <summary>
    /// True while the try-again page is up; it blocks the pause tap in MovementControl.
    /// </summary>
    public static bool isTryagainShowing = false;

	GameObject MyLights;
	/// <summary>
	/// When true, FixedUpdate shifts gears by itself and flips the force sign in gear 0; the g key
	/// toggles it.
	/// </summary>
	public bool automatic = true;
	public float shiftDownRPM = 1500.0f;
	public float shiftUpRPM = 2700.0f;

	GameObject showArr;
	GameObject showArr2;
	GameObject showArr3;
	public GameObject truckShadow;

    public static GameObject HelpPop;
    public static bool isRequestToChangeTruck = false;

	public GameObject cameraAnimation;

	GUITexture Help01;
	GUITexture Help02;
	GUITexture Help03;
	GUITexture Help04;
	GUITexture Help05;
	GUITexture Help06;
	GUITexture Gear1;
	GUITexture Gear2;

	public GameObject lRedLight;
	public GameObject rRedLight;
	bool obsOnTruck;

	bool cube1Hit;
	bool cube2Hit;
	bool cube3Hit;

	GUITexture InstructinBGBBlack;
	GUITexture timerBgg;
	public Font myGameFont;
	public GUIStyle myGUIStyle;
	Texture2D startBtnTex;
	/// <summary>
	/// Tutorial step for the camera-button flow; only step 1 lets the camera button work before the
	/// tutorial ends.
	/// </summary>
	public int tCount;
	public int camCnt;

	void Awake(){

		// Set first so the iTween calls below and other scripts can reach this instance through
		// mee.
		mee = this;
		isTryagainShowing = false;
		camview = 1;
		levelname = Application.loadedLevelName;
		// The scene name past its fifth character must be an integer: a name such as 'xxxxx12'
		// gives level 12, and any other form makes int.Parse throw.
		currentlevel = int.Parse(levelname.Substring(5));
		pausesymbol = GameObject.Find ("pause").guiTexture;
		pausesymbol.pixelInset = ScaleController.scaledRect (0, 0, pausesymbol.gameObject.guiTexture.pixelInset.width , pausesymbol.gameObject.guiTexture.pixelInset.height);
		cameraAnimation = GameObject.Find ("cameraAnimation");
		cameraAnimation.gameObject.SetActive(false);

        pausebg = GameObject.Find("PauseScreen");
		pausebg.SetActive(false);
        isRequestToChangeTruck = true;
        tryAgainBg = GameObject.Find("tryagainPageNew").gameObject;
        BlackBG = GameObject.Find("BlackBG").guiTexture;

		BlackBG.pixelInset = new Rect(0,0,Screen.width,Screen.height);

        
        // Zero time and delay make the black overlay transparent at once.
        iTween.FadeTo(JControlledCar.mee.BlackBG.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic"));


        tryAgainBg.gameObject.SetActive(false);
        isTryagainShowing = false;


			// Only level 1 looks up the tutorial overlays; on other levels these fields stay null.
			if (currentlevel == 1) {
					Help01 = GameObject.Find ("Help01").guiTexture;
					SetToScaleController (Help01);
					Help02 = GameObject.Find ("Help02").guiTexture;
					SetToScaleController (Help02);
					Help03 = GameObject.Find ("Help03").guiTexture;
					SetToScaleController (Help03);
					Help04 = GameObject.Find ("Help04").guiTexture;
					SetToScaleController (Help04);
					Help05 = GameObject.Find ("Help05").guiTexture;
					SetToScaleController (Help05);
					Help06 = GameObject.Find ("Help06").guiTexture;
					SetToScaleController (Help06);
					Gear1 = GameObject.Find ("Gear1").guiTexture;
					SetToScaleController (Gear1);
					Help01.gameObject.SetActive (false);
					Help02.gameObject.SetActive (false);
					Help03.gameObject.SetActive (false);
					Help04.gameObject.SetActive (false);
					Help05.gameObject.SetActive (false);
					Help06.gameObject.SetActive (false);
					Gear1.gameObject.SetActive (false);

					tCount = 1;
			}
			
		ispark = false;
		disableLoadDrag = false;
		
		showArr = GameObject.Find("arw01ToBeHide");
		showArr2 = GameObject.Find("arw02ToBeHide");
		showArr3 = GameObject.Find("arw03ToBeHide");
		MyLights = GameObject.Find ("TruckLights");
		// Truck lights are on only for levels 3 and 4.
		if (currentlevel == 3 || currentlevel == 4) {
			MyLights.gameObject.SetActive(true);
		} else {
			MyLights.gameObject.SetActive(false);
		}


        if (currentlevel == 1)
        {
            HelpPop = GameObject.Find("helpPop");
            // The popup is sized from the screen width alone: width over 2.5 wide and width over
            // 3.5 high.
            HelpPop.guiTexture.pixelInset = new Rect(0, 0, Screen.width / 2.5f, Screen.width / 3.5f);
        }

        startBtnTex = Resources.Load("startBtn") as Texture2D;
        timerBgg = GameObject.Find("timerBG").guiTexture;

		instructions = GameObject.Find("instructionsPG").guiTexture;

        if (currentlevel == 1)
        {
            instructions = GameObject.Find("instructionsPG").guiTexture;

            InstructinBGBBlack = GameObject.Find("InstructinBGBBlack").guiTexture;
            InstructinBGBBlack.gameObject.SetActive(false);
            instructions.gameObject.SetActive(false);
            buttoncalculations(instructions.gameObject.guiTexture.pixelInset.width, instructions.gameObject.guiTexture.pixelInset.height, 1280, 480);
            // This reduces to Screen.width times the texture's width and height over 1280, so the
            // aspect ratio is kept.
            instructions.pixelInset = new Rect(0, 0, (Screen.width) / ydashval, (Screen.width) / zval);

            buttoncalculations(InstructinBGBBlack.gameObject.guiTexture.pixelInset.width, InstructinBGBBlack.gameObject.guiTexture.pixelInset.height, 1280, 480);
            InstructinBGBBlack.pixelInset = new Rect(0, 0, Screen.width, Screen.width);

        }

		start = GameObject.Find("start").guiTexture;
		start.gameObject.SetActive(false);
		buttoncalculations(start.gameObject.guiTexture.pixelInset.width,start.gameObject.guiTexture.pixelInset.height,1280,480);
		start.pixelInset = new Rect (0, 0, (Screen.width)/ydashval, (Screen.width)/zval);



		timerBgg.pixelInset = ScaleController.scaledRect (0, 0, timerBgg.gameObject.guiTexture.pixelInset.width , timerBgg.gameObject.guiTexture.pixelInset.height);
		timerBgg.gameObject.SetActive(false);
	}
	void xfun(float buttonwidth,float buttonheight){
		xval = buttonwidth / buttonheight;
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen){
		xdashval = buttonwidth * minscreen / pageres;
	}
	void ydashfun(float minscreen, float xdashval){
		ydashval = minscreen / xdashval;
	}
	void zfun(){
		zval = xval * ydashval;
	}
	/// <summary>
	/// Chains the four helpers, leaving ydashval = pageres / buttonwidth and zval = pageres /
	/// buttonheight, because minscreen cancels out. Dividing Screen.width by them scales a texture
	/// drawn for a 1280-wide page to the screen: 640 by 240 on a 1920-wide screen gives ydashval 2
	/// and zval 5.33, so 960 by 360.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}

	/// <summary>
	/// Replaces the inset with ScaleController's scaled rectangle for the texture's current width
	/// and height, anchored at 0,0.
	/// </summary>
	void SetToScaleController(GUITexture guiObject){
		guiObject.pixelInset = ScaleController.scaledRect (0, 0, guiObject.gameObject.guiTexture.pixelInset.width  , guiObject.gameObject.guiTexture.pixelInset.height);
	}

	/// <summary>
	/// Moves the level-1 tutorial to step aIndex: each step replaces the previous help image, steps
	/// 5 and 6 also show the gear hint, and step 7 ends the tutorial.
	/// </summary>
	public void SetToAnimation(int aIndex){

		//It is already in main Tutorial screen or normal play;
		if (IsTutorialComplete ()) {
			return;
		}


		switch (aIndex) {
		case 1:
		{
			Help01.gameObject.SetActive(true);
			break;
		}
		case 2:
		{
			Help01.gameObject.SetActive(false);
			Help02.gameObject.SetActive(true);
			break;
		}
		case 3:
		{
			// A saved Tcount of 4 leaves step 2 showing; at 3 or more, both images are hidden.
			if(PlayerPrefs.GetInt("Tcount") == 4){
				return;
			}

			if(PlayerPrefs.GetInt("Tcount") <3){
				Help02.gameObject.SetActive(false);
				Help03.gameObject.SetActive(true);
			}else{	
				Help02.gameObject.SetActive(false);
				Help03.gameObject.SetActive(false);
			}
			break;
		}
		case 4:
		{
			// A saved Tcount of 5 keeps step 3 on screen.
			if(PlayerPrefs.GetInt("Tcount") == 5){
				return;
			}
			Help03.gameObject.SetActive(false);
			Help04.gameObject.SetActive(true);
			break;
		}
		case 5:
		{
			Help01.gameObject.SetActive(false);
			Help02.gameObject.SetActive(false);
			Help03.gameObject.SetActive(false);
			Help04.gameObject.SetActive(false);
			Help05.gameObject.SetActive(true);
			Gear1.gameObject.SetActive(true);

			break;
		}
		case 6:
		{
			Help01.gameObject.SetActive(false);
			Help02.gameObject.SetActive(false);
			Help03.gameObject.SetActive(false);
			Help04.gameObject.SetActive(false);
			Help05.gameObject.SetActive(false);
			Help06.gameObject.SetActive(true);
			Gear1.gameObject.SetActive(true);

			break;
		}
		case 7:
		{
			Help01.gameObject.SetActive(false);
			Help02.gameObject.SetActive(false);
			Help03.gameObject.SetActive(false);
			Help04.gameObject.SetActive(false);
			Help05.gameObject.SetActive(false);
			Help06.gameObject.SetActive(false);
			Gear1.gameObject.SetActive(false);
			// Ending the tutorial reruns the start-button flow; the steering script and play
			// buttons stay off until start is tapped.
			StartCoroutine(watiforstart());
			GameObject.Find("Main Camera").GetComponent<steerworking>().enabled = false;

			PauseController.SharedInstance.NewPlayareabtns.SetActive(false);
			PauseController.SharedInstance.timerBG.SetActive(false);
			started = true;
			// Storing tutorialIndex 1 makes IsTutorialComplete true, so later calls return at
			// once.
			PlayerPrefs.SetInt("tutorialIndex",1);
			break;
		}
		}

	}

	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("page up"))
			ShiftUp();
		if (Input.GetKeyDown("page down"))
			ShiftDown();
		
		if (Input.GetKeyDown("g"))
			automatic = !automatic;
		// t cycles the drive wheels from Front to All to Back and back to Front, then zeroes motor
		// and brake torque on every wheel so none keeps torque from the old layout.
		if (Input.GetKeyDown("t")) {
			switch (wheelDrive) {
			case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;
			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;
			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;
			}
			foreach (WheelData wd in wheels) {
				WheelCollider col = wd.col;
				col.motorTorque = 0;
				col.brakeTorque = 0;
			}
		}

		// Looked up by name every frame; the scene must contain Driverposition, or this throws.
		driver = GameObject.Find ("Driverposition");
		drivepos =  driver.transform.position;
		driverrotation = transform.rotation;
	}
	
	void FixedUpdate () 
	{
			// Inputs come from statics that other scripts set: accelerate and brake buttons, wheel
			// angle, gear swipe and park state.
			isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;

            isreverse = changetexture.swipegear;

		ispark = changetexture.park;
		timeseconds = -newsmoothfollow.roundedRestSeconds;


		Vector2 p;
		// f is the drive force handed to HandleMotor: -4 forward, 3.5 in reverse, 0 when idle or
		// braking.
		float f = 0;
		if (isbrake == false && (isaccelarate || isaccelarate))
		{
			if(isreverse == true)
			{
                rigidbody.drag = 0.7f;
				f = 3.5f;
			}
			
			else if(isreverse == false)
			{
                rigidbody.drag = 0.7f;
                f =  -4.0f;
			} 
		} 
		else if (isbrake == true && f >= 0f) 
		{
				// Since f starts at 0, braking leaves it at 0 and only raises drag to 5, against
				// 0.7 while driving.
				float decVal = f / 4;
				f -= decVal;
				rigidbody.drag = 5.0f;
		}

		// Brake lights follow the raw brake input and are switched only when the right light's
		// state differs.
		if(multitouch.deAccelG == true)
		{
				if(!rRedLight.renderer.enabled)
				{
					lRedLight.renderer.enabled = true;
                            rRedLight.renderer.enabled = true;
				}
		}
		else
		{
			if(rRedLight.renderer.enabled)
			{
				lRedLight.renderer.enabled = false;
				rRedLight.renderer.enabled = false;
			}
		}

	 // The wheel angle is clamped to ±100 and scaled so 95 maps to 1 with the sign flipped: 47.5
	 // gives -0.5, and 100 gives about -1.05.
	 p.x = -(Mathf.Clamp(steeringangle,-100,100)/95f);


		// Without the on-screen wheel, tilt steering replaces it: with a 0.02 s step the factor is
		// 3, so a tilt x of 0.2 gives 0.6.
		if(checkForActive == null || checkForActive.active)
		{
			if (multitouch.isSteeringControl == false)
			{
				p.x = Input.acceleration.x * (Time.deltaTime * 150f);
			}
				

		} 

        // All shifting here happens only in automatic mode: gear 1 with a negative force shifts
        // down, gear 0 with a positive force shifts up, and otherwise the RPM limits decide.
        if (automatic)
            if (CurrentGear == 1 && f < 0f)
                ShiftDown();
        else if (CurrentGear == 0 && f > 0f)
            ShiftUp();
        else
        {
            if (MotorRPM > shiftUpRPM && f > 0f)
            	ShiftUp();
            else if (MotorRPM < shiftDownRPM && CurrentGear > 1)
            {
                ShiftDown();
            }
        }
        // In gear 0 the force sign is reversed before it reaches HandleMotor.
        if (automatic && CurrentGear == 0)
            f = -f;

            HandleMotor(p.x, f);

            // Taps are checked here, in the physics step, against the pause and start textures.
            if (Input.GetMouseButtonDown(0))
            {
                MovementControl(Input.mousePosition);
            }

            
        // While start is pending, the body is made kinematic every step; a start tap clears
        // showStart and releases it.
        if (showStart)
        {
            rigidbody.isKinematic = true;
        }
	}

    private void OnCollisionEnter(Collision col)
    {
        // Obstacles match by name or tag; the hit object must carry wpobstacle, whose speed is set
        // to 0 to stop it.
        if (col.gameObject.name == "obstacle" || col.gameObject.tag == "obstacle")
        {

            SoundManager.SharedInstance.playButtonSound(5);
			GameObject.Find("Main Camera").GetComponent<steerworking>().enabled = false;
			PauseController.SharedInstance.NewPlayareabtns.SetActive(false);
            // Dims the black overlay to 0.6 alpha, then SetToFade clears it over one second.
            iTween.FadeTo(JControlledCar.mee.BlackBG.gameObject, iTween.Hash("alpha", 0.6f, "time", 0.2, "delay", 0.1, "easetype", "easeOutQuint", "onComplete", "SetToFade", "onCompleteTarget", gameObject));
            cameraAnimation.gameObject.SetActive(true);
            col.gameObject.GetComponent<wpobstacle>().speed = 0;
            // The 7-second delay lets the crash camera animation play before the fail screen. A
            // crash while it runs brings no second fail screen.
            if (!IsInvoking("LevelFail"))
                Invoke("LevelFail", 7);
            
        }

        // Parked cars bring the same delayed fail, without stopping the other car.
        if (col.gameObject.tag == "ParkingCar")
        {
            SoundManager.SharedInstance.playButtonSound(5);
            GameObject.Find("Main Camera").GetComponent<steerworking>().enabled = false;
            PauseController.SharedInstance.NewPlayareabtns.SetActive(false);
            iTween.FadeTo(JControlledCar.mee.BlackBG.gameObject, iTween.Hash("alpha", 0.6f, "time", 0.2, "delay", 0.1, "easetype", "easeOutQuint", "onComplete", "SetToFade", "onCompleteTarget", gameObject));
            cameraAnimation.gameObject.SetActive(true);
            if (!IsInvoking("LevelFail"))
                Invoke("LevelFail", 7);

            Debug.Log("LEVEL FAil");

        }


		// Level 12 is the last: reaching its destination loads the win scene instead of the
		// level-complete scene.
		if(col.gameObject.name == "Destination"  && currentlevel != 12)
		{
			levelcomplete = true;
			Application.LoadLevel ("NewLevelcomplete");
		}
        else if (col.gameObject.name == "Destination" && currentlevel == 12)
        {

            Application.LoadLevel("NewGameWin");
        }

	}


    void SetToFade()
    {
        iTween.FadeTo(JControlledCar.mee.BlackBG.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.1, "easetype", "easeincubic"));
    }

	/// <summary>
	/// Runs 7 seconds after a crash: swaps the car's sound for the fail clip on the main camera,
	/// shows the try-again page, hides the controls and turns off the camera button through
	/// disableLoadDrag.
	/// </summary>
	public void LevelFail()
	{
        cameraAnimation.gameObject.SetActive(false);
		levelfail = true;
        GetComponent<AudioSource>().enabled = false;
		
        Camera.main.GetComponent<AudioSource>().clip = SoundManager.SharedInstance.aClip[3];
        Camera.main.GetComponent<AudioSource>().Play();
		disableLoadDrag = false;
        tryAgainBg.gameObject.SetActive(true);
        isTryagainShowing = true;
        multitouch.controls.SetActive(false);
        // Time is frozen only in levelfailAdd, one second later; Invoke runs on scaled time, so
        // freezing first would keep it from firing.
        Invoke("levelfailAdd", 1);

	}

    void levelfailAdd()
    {
        // The fail page action runs only if a gameConfigs instance exists; the freeze happens
        // either way.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
        }
        Time.timeScale = 0;
    }

    /// <summary>
    /// Entering Cube1 to Cube3 sets their hit flags; trigger7 to trigger9 reveal the matching arrow
    /// objects found in Awake.
    /// </summary>
    private void OnTriggerEnter(Collider col)
        {

            if (col.gameObject.name == "Cube1")
            {
                cube1Hit = true;
                print("tempCount" + tempCount);
            }
            if (col.gameObject.name == "Cube2")
            {
                cube2Hit = true;
                print("tempCount" + tempCount);
            }
            if (col.gameObject.name == "Cube3")
            {
                cube3Hit = true;
                print("tempCount" + tempCount);
            }
            if (col.gameObject.name == "trigger7")
            {
                showArr.gameObject.SetActive(true);

            }
            if (col.gameObject.name == "trigger8")
            {
                showArr2.gameObject.SetActive(true);

            }
            if (col.gameObject.name == "trigger9")
            {
                showArr3.gameObject.SetActive(true);

            }
        }

    /// <summary>
    /// Shows the camera button in OnGUI; set true when play starts and false on a level fail.
    /// </summary>
    public static bool disableLoadDrag = false;
	public static JControlledCar mee;
	
    public GUITexture BlackBG;
	int tempCount = 0;



    public void checkLoads()
    {
        StartCoroutine(watiforstart());
    }

	/// <summary>
	/// Keeps the start button inert for 0.2 s, then either starts the first tutorial run or shows
	/// the start button. WaitForSeconds uses scaled time, so the delay does not end while
	/// Time.timeScale is 0.
	/// </summary>
	IEnumerator watiforstart()
	{
			
			showStart = false;
			yield return new WaitForSeconds(0.2f);
			showStart = true;

		// On the first run of level 1, this resets to tutorial step 1 and repeats the start-tap
		// steps from MovementControl without a tap.
		if (PlayerPrefs.GetInt ("tutorialIndex") == 0 && currentlevel == 1) {
			Help01.gameObject.SetActive(true);
			Help02.gameObject.SetActive(false);
			Help03.gameObject.SetActive(false);
			Help04.gameObject.SetActive(false);
			Help05.gameObject.SetActive(false);
			Help06.gameObject.SetActive(false);
			Gear1.gameObject.SetActive(false);
			tCount = 1;
		
			multitouch.controls.SetActive(true);
			rigidbody.isKinematic = false;
			disableLoadDrag = true;
			
			showStart = false;
			camview = 3;
            isRequestToChangeTruck = false;
			moveCarNow.startnow1 = true;
			
			newsmoothfollow.ResetTimer();
			start.gameObject.SetActive(false);
			timerBgg.gameObject.SetActive(true);
			GameObject.Find("Main Camera").GetComponent<steerworking>().enabled = true;
			instructions.gameObject.SetActive(false);
			InstructinBGBBlack.gameObject.SetActive(false);
		}
		// After the tutorial, the start button waits for a tap; level 1 also shows its instruction
		// page.
		if(PlayerPrefs.GetInt ("tutorialIndex") == 1) {
				start.gameObject.SetActive(true);

		}
		if (currentlevel == 1 && PlayerPrefs.GetInt ("tutorialIndex") == 1) {
			instructions.gameObject.SetActive(true);
			InstructinBGBBlack.gameObject.SetActive(true);
		}

	}

	
	/// <summary>
	/// True while start may be tapped; FixedUpdate keeps the body kinematic while it is set.
	/// </summary>
	bool showStart = false;

	/// <summary>
	/// Set only once the tutorial is complete, by a start tap or by tutorial step 7.
	/// </summary>
	public static bool started = false;
	
	/// <summary>
	/// Handles a tap at a screen position: the pause texture pauses the game, and the start texture
	/// begins play.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		if (camview != 1) {
			// Pausing needs a view other than 1, no try-again page and no truck showcase; it
			// freezes time and mutes all audio.
			if(pausesymbol.GetScreenRect().Contains(position) ==  true && isTryagainShowing == false && !newsmoothfollow.isTruckShow)
			{
					pausebg.SetActive(true);
				PauseController.SharedInstance.IsPauseEnabled ();
					Time.timeScale = 0.0f;
				if (AudioListener.volume != 0.0f)
				{
					

					 AudioListener.volume = 0.0f;

				}
			}
		}
		// Start counts only after the 0.2 s delay, while the button is visible and the try-again
		// page is hidden.
		if(start.GetScreenRect().Contains(position) == true && showStart == true && start.gameObject.activeInHierarchy == true && tryAgainBg.gameObject.activeInHierarchy == false)
		{
			
			
			multitouch.controls.SetActive(true);
			rigidbody.isKinematic = false;
			disableLoadDrag = true;
			showStart = false;
			if(PlayerPrefs.GetInt ("tutorialIndex") == 1){
				started = true;
			}
			camview = 3;
            isRequestToChangeTruck = false;
			moveCarNow.startnow1 = true;
			newsmoothfollow.ResetTimer();
			start.gameObject.SetActive(false);
			timerBgg.gameObject.SetActive(true);
			GameObject.Find("Main Camera").GetComponent<steerworking>().enabled = true;

				if (currentlevel == 1)
				{
						// Unless helpIndex is already 1, helpScreeShow sets it to 2 after 1.5 s.
						if(newsmoothfollow.helpIndex != 1){
							StartCoroutine(helpScreeShow());
						}
					instructions.gameObject.SetActive(false);
					InstructinBGBBlack.gameObject.SetActive(false);
				}
            Debug.Log("camview START>> " + camview);
	}	
	}
	
	IEnumerator helpScreeShow()
	{
		yield return new WaitForSeconds(1.5f);
		newsmoothfollow.helpIndex = 2;
	}
	
	
	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}


	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads as incomplete; any
	/// nonzero index counts as complete.
	/// </summary>
	public bool IsTutorialComplete(){
		if (PlayerPrefs.GetInt ("tutorialIndex") == 0) {
			return false;
		} else {
			return true;
		}
	}

    private void OnGUI()
    {

        GUIStyle cambtnStyle = new GUIStyle();
        cambtnStyle.padding = new RectOffset(0, 0, 0, 0);
        myGUIStyle.font = myGameFont;
		// Draws the camera button at the top left, one 9.75th of the screen width by one 12th of
		// the screen height.
		if (disableLoadDrag == true) {
			if (GUI.Button (new Rect (0, 0, Screen.width / 9.75f, Screen.height / 12f), camsymbol, cambtnStyle)) {

				// During the tutorial, only step 1 lets the button work; once it moves to step 2,
				// the view stays fixed until the tutorial ends.
				if(IsTutorialComplete() || tCount == 1){


					if (camview == 2 && tCount == 1 && !IsTutorialComplete()) {
						// Switching away from view 2 at tutorial step 1 advances it to step 2 and
						// saves Tcount 1.
						tCount = 2;
						SetToAnimation (tCount);
						PlayerPrefs.SetInt ("Tcount", 1);
					}

					// Views cycle 2, 3, 4, 2; view 1 comes only before play starts.
					if (camview < 4) {
							++camview;

							Debug.Log ("camview >> " + camview);
					} else {
						camview = 2;
					}


				}
			}
		}
    }

    GUITexture start;
	public static float totalScoreNsr =0f;

	GUITexture instructions;

    private GUIStyle startBtnStyle;
}
