// The scene table: for each scene, the scripts and the inspector values they need. What the
// scripts find by name is left out: GameObject.Find makes it blank (Engine.Placeholder).
using UnityEngine;

/// <summary>
/// Binds each scene name to a builder that creates the scene's objects and fills the inspector
/// fields its scripts read.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("NewMenu", NewMenu, "Menu");
		Engine.AddScene("Loading", Loading);
		Engine.AddScene("TruckSelection", TruckSelection);
		Engine.AddScene("newSelectLevel", SelectLevel, "world1", "world2", "world3");
		Engine.AddScene("Store", Store);
		Engine.AddScene("Setting", Setting);
		// Level1 to Level12 share one builder, so every level has the same layout.
		for (int i = 1; i <= 12; i++)
			Engine.AddScene("Level" + i, Level);
		Engine.AddScene("NewLevelcomplete", LevelComplete);
		Engine.AddScene("NewGameWin", GameWin);
		// LevelFail and WorldSelection each need only one object with their script.
		Engine.AddScene("LevelFail", () => new GameObject("LevelFail").AddComponent<levelfail>());
		Engine.AddScene("WorldSelection", () => new GameObject("WorldSelection").AddComponent<worldselection>());
	}

	/// <summary>
	/// A 0x0 texture whose only content is its name, which is what PrintScreen shows for it.
	/// </summary>
	static Texture2D Blank(string name)
	{
		Texture2D blank = new Texture2D(0, 0);
		blank.name = name;
		return blank;
	}

	/// <summary>
	/// The position is local to the parent, so parts move with the truck.
	/// </summary>
	static GameObject Part(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject part = new GameObject(name);
		part.transform.parent = parent.transform;
		part.transform.localPosition = localPosition;
		return part;
	}

	/// <summary>
	/// The size goes into localScale, and the trigger flag decides between trigger and solid
	/// contact.
	/// </summary>
	static GameObject Solid(string name, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = size;
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	static void NewMenu()
	{
		// The menu scripts all sit on one object named "Menu".
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<newMenuScript>();
		menu.AddComponent<OBMENOInApps>();
		menu.AddComponent<Achievments>();
		menu.AddComponent<GSConfig>();
		menu.AddComponent<JSwitchFS>();
		GameObject music = new GameObject("BGSound");
		music.AddComponent<AudioSource>();
		music.AddComponent<BGSoundController>();
		new GameObject("gameConfigs").AddComponent<gameConfigs>();
		new GameObject("menuCar").AddComponent<RotateMainMenuCar>();
	}

	static void Loading()
	{
		// Loading.OnGUI draws LoadingBar[1] as the fill inside a growing group and LoadingBar[0]
		// as the frame over it, so the order of this array matters. Start resizes LoadingBG's
		// pixelInset, so the field must be set.
		Loading loading = new GameObject("Loading").AddComponent<Loading>();
		loading.LoadingBG = Engine.Placeholder("LoadingBG").guiTexture;
		loading.LoadingBar = new Texture[] { Blank("LoadingBarFrame"), Blank("LoadingBarFill") };
		loadRotater spinner = new GameObject("spinner").AddComponent<loadRotater>();
		spinner.bg = Engine.Placeholder("bg");
		spinner.loadingTxt = new GameObject("loadingTxt").AddComponent<TextMesh>();
	}

	static void TruckSelection()
	{
		GameObject screen = new GameObject("TruckSelection");
		screen.AddComponent<selectedBikeData>();
		screen.AddComponent<SelectCar>();
		// The camera sits at z -10, behind the trucks at z 0. The trucks are placed at x 160, 400,
		// 640, 880 and 1120 and y 400, each 200 wide, so all five fit across 1280 pixels.
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<RotateCameraUpgrade>().speed = 6;
		// The stand-in camera sees one world unit a pixel, so each truck is tapped at its x and y.
		for (int i = 1; i <= 5; i++)
			Solid("truck" + i + "Collider", new Vector3(160 + (i - 1) * 240, 400, 0), new Vector3(200, 200, 10), false);
	}

	static void SelectLevel()
	{
		// LevelController, SwipeControl and LeanTweenManager share one object; SwipeControl reads
		// LevelController.SharedInstance, and LevelController calls LeanTweenManager.
		GameObject screen = new GameObject("LevelController");
		screen.AddComponent<AudioSource>();
		screen.AddComponent<LevelController>();
		screen.AddComponent<SwipeControl>();
		screen.AddComponent<LeanTweenManager>();
		screen.AddComponent<OBMENOInApps>();
	}

	static void Store()
	{
		GameObject screen = new GameObject("Store");
		screen.AddComponent<Store>();
		screen.AddComponent<OBMENOInApps>();
	}

	static void Setting()
	{
		new GameObject("Setting").AddComponent<settings>();
		// settings.cs slides these buttons in y only; their x is the scene's, the x of its
		// _resetButtonPos, _mutePos, _homeBtnPos and _mGamesPos.
		string[] buttons = { "reset", "mute", "home", "Mgames" };
		// The buttons get x 0.28, 0.40, 0.52 and 0.64, while y keeps whatever the placeholder has.
		for (int i = 0; i < buttons.Length; i++)
		{
			Transform button = Engine.Placeholder(buttons[i]).transform;
			button.position = new Vector3(0.28f + i * 0.12f, button.position.y, 0);
		}
		// Finds the "mute" placeholder made in the loop above.
		SoundOnOff mute = GameObject.Find("mute").AddComponent<SoundOnOff>();
		mute.onTexture = Blank("SoundOn");
		mute.OffTexture = Blank("SoundOff");
	}

	/// <summary>
	/// Builds one level: the truck with its wheels and trigger, the dashboard needles, the follow
	/// camera, the controllers, six traffic cars with their triggers, and the props.
	/// </summary>
	static void Level()
	{
		// Made first, so they take the grid cells under the camera button, which nothing taps.
		GameObject gear = Engine.Placeholder("gear");
		GameObject gearset = Engine.Placeholder("gearset");

		GameObject truck = new GameObject("truck");
		// The truck is 2 wide, 1 high and 4 long, the same size as the traffic and the parked car.
		truck.transform.localScale = new Vector3(2, 1, 4);
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Collider>();
		truck.AddComponent<AudioSource>();
		JControlledCar car = truck.AddComponent<JControlledCar>();
		truck.AddComponent<JFlipBack>();
		truck.AddComponent<JRecordRoute>();
		car.lRedLight = Part("lRedLight", truck, new Vector3(-0.4f, 0, 0.5f));
		car.lRedLight.AddComponent<Renderer>();
		car.rRedLight = Part("rRedLight", truck, new Vector3(0.4f, 0, 0.5f));
		car.rRedLight.AddComponent<Renderer>();
		// Wheels 0 and 1 are front wheels and 2 and 3 are back wheels; x alternates -0.5 and 0.5.
		// With JCar's default Back drive, only wheels 2 and 3 get torque, and only 0 and 1 steer.
		car.wheels = new WheelData[4];
		for (int i = 0; i < 4; i++)
		{
			WheelData wd = new WheelData();
			wd.type = i < 2 ? JWheelType.Front : JWheelType.Back;
			wd.col = Part("wheelCollider" + i, truck, new Vector3(i % 2 == 0 ? -0.5f : 0.5f, -0.6f, i < 2 ? -0.4f : 0.4f)).AddComponent<WheelCollider>();
			car.wheels[i] = wd;
			new GameObject("wheel" + i).AddComponent<wheelalign>().corresponding = wd.col;
		}
		// The trigger child tagged "Player". The "enter" command hands this collider to NAME.
		GameObject trigger = Part("COLLIDER", truck, Vector3.zero);
		trigger.tag = "Player";
		trigger.AddComponent<Collider>().isTrigger = true;

		JDisplaySpeed speed = new GameObject("speedNeedle").AddComponent<JDisplaySpeed>();
		speed.car = car;
		// Three odometer dials, one object each.
		speed.dials = new Transform[3];
		for (int i = 0; i < 3; i++)
			speed.dials[i] = new GameObject("odometerDial" + i).transform;
		new GameObject("rpmNeedle").AddComponent<JDisplayRPM>().car = car;
		new GameObject("gearNeedle").AddComponent<JDisplayGear>().car = car;
		new GameObject("gearModeNeedle").AddComponent<JDisplayGearMode>().car = car;
		new GameObject("driveNeedle").AddComponent<JDisplayDrive>().car = car;

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<steerworking>();
		cam.AddComponent<newsmoothfollow>();

		// multitouch's Awake finds "controls", "accelerator" and "brake" by name, so these resolve
		// through GameObject.Find rather than being created here.
		new GameObject("multitouch").AddComponent<multitouch>();
		changetexture gearbox = new GameObject("changetexture").AddComponent<changetexture>();
		gearbox.gear = gear;
		gearbox.gearset = gearset.guiTexture;
		new GameObject("PauseController").AddComponent<PauseController>().NewPlayareabtns = Engine.Placeholder("NewPlayareabtns");
		SoundManager sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
		sounds.gameObject.AddComponent<AudioSource>();
		// Five empty clips fill aClip, so lookups by index 0 to 4 find an entry.
		sounds.aClip = new AudioClip[5];
		for (int i = 0; i < 5; i++)
			sounds.aClip[i] = new AudioClip();
		new GameObject("tryagainPageNew").AddComponent<newTryagainPage>();
		new GameObject("tryagainScreen").AddComponent<tryagainScreen>();

		// Traffic waits at its first waypoint until its trigger (or, for car 1, the start) moves it.
		for (int i = 1; i <= 6; i++)
		{
			// Car i runs from (10i, 0, 40) to (10i, 0, 80); car 3, for example, goes from x 30, z
			// 40 to z 80.
			Transform from = new GameObject("waypoint" + i + "a").transform, to = new GameObject("waypoint" + i + "b").transform;
			from.position = new Vector3(i * 10, 0, 40);
			to.position = new Vector3(i * 10, 0, 80);
			// Each car starts at its first waypoint.
			GameObject traffic = Solid("straightMovingCars" + i, from.position, new Vector3(2, 1, 4), false);
			traffic.tag = "obstacle";
			traffic.AddComponent<wpobstacle>().waypoints = new Transform[] { from, to };
		}
		for (int i = 1; i <= 9; i++)
		{
			// Triggers sit at x -10 and z 20, 40, up to 180; the first six get moveCarNow, one for
			// each traffic car.
			GameObject point = Solid("trigger" + i, new Vector3(-10, 0, i * 20), new Vector3(4, 4, 1), true);
			if (i <= 6)
				point.AddComponent<moveCarNow>();
		}
		for (int i = 1; i <= 3; i++)
			Solid("Cube" + i, new Vector3(-20, 0, i * 30), Vector3.one, true);
		Solid("coin", new Vector3(0, 0, 20), Vector3.one, true).AddComponent<CollectCoins>();
		Solid("parkedCar", new Vector3(10, 0, 20), new Vector3(2, 1, 4), false).tag = "ParkingCar";
		// The destination at z 200 lies past the last trigger at z 180.
		Solid("Destination", new Vector3(0, 0, 200), new Vector3(10, 4, 2), false);
		// The arrows that trigger7 to trigger9 show.
		for (int i = 1; i <= 3; i++)
			Engine.Placeholder("arw0" + i + "ToBeHide").SetActive(false);
	}

	static GameObject[] Effects(string name)
	{
		// Builds NAME1 to NAME3 as placeholders, each hidden until the screen shows it.
		GameObject[] effects = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			effects[i] = Engine.Placeholder(name + (i + 1));
			effects[i].SetActive(false);
		}
		return effects;
	}

	static void LevelComplete()
	{
		newLevelComplete screen = new GameObject("NewLevelcomplete").AddComponent<newLevelComplete>();
		screen.yourTime = Engine.Placeholder("yourTime").guiText;
		screen.bestTime = Engine.Placeholder("bestTime").guiText;
		screen.WinCoins = Engine.Placeholder("WinCoins").guiText;
		// The three star effects start hidden.
		screen.stars = Effects("starEffect");
	}

	static void GameWin()
	{
		newGameWinScript screen = new GameObject("NewGameWin").AddComponent<newGameWinScript>();
		screen.yourTime = Engine.Placeholder("yourTime").guiText;
		screen.bestTime = Engine.Placeholder("bestTime").guiText;
		screen.stars = Effects("starEffect");
	}
}
