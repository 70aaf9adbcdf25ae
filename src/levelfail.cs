using UnityEngine;
using System;

public class levelfail : MonoBehaviour
{
    private GUITexture background;
    private GUITexture brsh;
    private GUITexture lboard;
    private GUITexture google;
    private GUITexture achiev;
    private GUITexture home;
    private GUITexture retry;
    private GUITexture lvlcomtext;
    private GUITexture lvlcombox;
    private GUITexture next;
    private GUITexture title;
    private GUITexture mgames;
    private GUITexture fb;
    private GUITexture lvltext;
    private GUITexture boardGui;

    /// <summary>
    /// Scratch results of buttoncalculations that every call overwrites, so callers read ydashval
    /// and zval right after their own call and before the next one.
    /// </summary>
    float xval = 0;
    float xdashval = 0;
    float ydashval = 0;
    float zval = 0;
    /// <summary>
    /// Copied in Start so that retry can rebuild the scene name of the level that was just failed.
    /// </summary>
    int reloadlevel = 0;
    private bool showAdOnStart;
    /// <summary>
    /// The more-games button only opens more games while this is false.
    /// </summary>
    private bool mgamesclicked;
    /// <summary>
    /// Target positions in viewport units (0 to 1) for the slide-in tweens. Only their x and y
    /// values are ever passed on.
    /// </summary>
    private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1);
    private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
    private Vector3 _homepos = new Vector3(0.804f, 0.43f, 1);
    private Vector3 _retrypos = new Vector3(0.805f, 0.30f, 1);
    private Vector3 _mgamespos = new Vector3(0.784f, 0.19f, 1);
    private Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);
    private Vector3 _fbpos = new Vector3(0.15f, 0.01f, 1);
    private Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.4f, 1);
    private Vector3 _lvltxtpos = new Vector3(0.06f, 0.835f, 1);
    private Vector3 _lboardpos = new Vector3(0.01f, 0f, 1);
    private Vector3 _googlepos = new Vector3(0.632f, 0.04f, 1);
    private Vector3 _achpos = new Vector3(0.1f, 0f, 1);
    private Vector3 _brshpos = new Vector3(0.2f, 0.2f, 1);
    private Vector3 _boardpos = new Vector3(0.264f, 0.344f, 1);

    /// <summary>
    /// Static, so it keeps its value across scene loads. Start sets it to Time.time each time this
    /// screen opens.
    /// </summary>
    static float adshowenAt = -60;
    void Awake()
    {
    }

    void foradd()
    {
        Debug.Log("in add disply");

        // foradd itself runs 1 s after Start, so the ad actions fire about 1.2 s after the screen
        // opens.
        Invoke("adsdisply", 0.2f);
    }

    void adsdisply()
    {
        Debug.Log("in add disply");
        // Skips the ad actions when gameConfigs.mee is not set.
        if (gameConfigs.mee)
        gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
    }

    // Use this for initialization
    void Start()
    {
        reloadlevel = JControlledCar.currentlevel;
        // Clears the car's started flag while the fail screen is up.
        JControlledCar.started = false;

        //Title

        title = GameObject.Find("title").guiTexture;
        // Sizes each button from its own current pixel inset before overwriting it, so the read
        // has to come first. For example, a 256×128 inset on a 1920-pixel-wide screen gives xval
        // 2, xdashval 96, ydashval 5 and zval 10, which makes a new inset of 384×192.
        buttoncalculations(title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height, 1280, 480);
        title.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        
        //board
        boardGui = GameObject.Find("board").guiTexture;
        buttoncalculations(boardGui.gameObject.guiTexture.pixelInset.width, boardGui.gameObject.guiTexture.pixelInset.height, 1280, 480);
        boardGui.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        home = GameObject.Find("home").guiTexture;
        buttoncalculations(home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280, 480);
        home.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        retry = GameObject.Find("replay").guiTexture;
        buttoncalculations(retry.gameObject.guiTexture.pixelInset.width, retry.gameObject.guiTexture.pixelInset.height, 1280, 480);
        retry.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

        mgames = GameObject.Find("mgames").guiTexture;
        buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280, 480);
        mgames.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);


        background = GameObject.Find("BG").guiTexture;
        // The background fills the whole screen. The elements below are sized as plain fractions
        // of screen width and height, so unlike the buttons they stretch with the aspect ratio; on
        // a 1920×1080 screen, facebook becomes 384×135.
        background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        
        //brshgui
        brsh = GameObject.Find("completetext").guiTexture;
        brsh.pixelInset = new Rect(0, 0, Screen.width / 1.75f, Screen.height / 2);

        fb = GameObject.Find("facebook").guiTexture;
        fb.pixelInset = new Rect(0, 0, Screen.width / 5, Screen.height / 8);

        lvlcombox = GameObject.Find("innerbox").guiTexture;
        lvlcombox.pixelInset = new Rect(0, 0, Screen.width / 1.35f, Screen.height / 1.1f);

        lvlcomtext = GameObject.Find("lvltext").guiTexture;
        lvlcomtext.pixelInset = new Rect(0, 0, Screen.width / 5f, Screen.height / 8);

        lvltext = GameObject.Find("leveltext").guiTexture;
        // Both sides use Screen.width, so this banner keeps a fixed 9:1 shape.
        lvltext.pixelInset = new Rect(0, 0, Screen.width / 2, Screen.width / 18);

        lboard = GameObject.Find("lBorad").guiTexture;
        lboard.pixelInset = new Rect(0, 0, Screen.width / 13, Screen.height / 7.5f);

        google = GameObject.Find("google").guiTexture;
        google.pixelInset = new Rect(0, 0, Screen.width/5, Screen.height/12);

        achiev = GameObject.Find("Achievements").guiTexture;
        achiev.pixelInset = new Rect(0, 0, Screen.width / 13, Screen.height / 7.5f);

        // Staggered reveal: the background fades from 0 s, the title at 0.2 s, the board at 0.6 s,
        // the buttons at 0.8, 0.9 and 1.0 s, and the remaining panels at 1.0 s.
        iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInCubic));

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 0.3f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutQuint));
        // Scaling the transform to zero leaves the pixel inset set above as the only thing that
        // sets the GUITexture's size.
        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutQuint));

        iTween.FadeTo(boardGui.gameObject, iTween.Hash("alpha", 1, "time", 0.3f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutQuint));
        // When the board's scale tween ends, it calls ShakeComplete on this object.
        iTween.ScaleTo(boardGui.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutQuint, "onComplete", "ShakeComplete", "onCompleteTarget", this.gameObject));

        iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "time", 0.5f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutQuint));
        iTween.MoveTo(retry.gameObject, iTween.Hash("x", _retrypos.x, "y", _retrypos.y, "time", 0.5f, "delay", 0.9f, "easetype", iTween.EaseType.easeOutQuint));
        iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint,"onCompleteTarget",this.gameObject));

        // Only y is given, so these panels slide vertically and keep their x position.
        iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));

        iTween.MoveTo(fb.gameObject, iTween.Hash("y", _fbpos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));

        iTween.MoveTo(lvlcomtext.gameObject, iTween.Hash("y", _lvlcomtxtpos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));

        iTween.MoveTo(lvltext.gameObject, iTween.Hash("y", _lvltxtpos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));

        iTween.MoveTo(lboard.gameObject, iTween.Hash("y", _lboardpos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));
        
        iTween.MoveTo(google.gameObject, iTween.Hash("y", _googlepos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));
        
        iTween.MoveTo(achiev.gameObject, iTween.Hash("y", _achpos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));

        iTween.MoveTo(brsh.gameObject, iTween.Hash("y", _brshpos.y, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutQuint));




        showAdOnStart = true;
        adshowenAt = Time.time;
        // Sets off the ad chain: foradd, then adsdisply.
        Invoke("foradd", 1);
    }

    void ShakeComplete()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Only the frame in which the left button goes down is handled, so holding the button does
        // not fire again.
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
    }



    void OnGUI()
    {
    }

    void xfun(float buttonwidth, float buttonheight)
    {
        // Aspect ratio of the button, width over height.
        xval = buttonwidth / buttonheight;
    }

    void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        // Button width rescaled from the 1280 reference onto the 480 reference.
        xdashval = buttonwidth * minscreen / pageres;
    }

    void ydashfun(float minscreen, float xdashval)
    {
        // Reduces to pageres / buttonwidth, because minscreen cancels out. Screen.width divided by
        // this is the button width scaled by Screen.width / 1280.
        ydashval = minscreen / xdashval;
    }

    void zfun()
    {
        // Reduces to pageres / buttonheight, so the height scales by the same Screen.width / 1280
        // factor and the aspect ratio is kept.
        zval = xval * ydashval;
    }

    /// <summary>
    /// The steps must run in this order: zfun needs xval and ydashval, and ydashfun needs the
    /// xdashval just computed.
    /// </summary>
    void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }

    void MovementControl(Vector2 position)
    {
        // Each button is tested with its own if rather than else-if, so a click that falls inside
        // overlapping rects runs every matching action.
        if (home.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Menu");
        }
        if (retry.GetScreenRect().Contains(position))
        {
            // Passes the target scene to the Loading scene through a static field; level 3, for
            // example, becomes "LEVEL3".
            Loading.levelName = "LEVEL" + reloadlevel;
            Application.LoadLevel("Loading");
        }
        if (mgames.GetScreenRect().Contains(position))
        {
            if (!mgamesclicked)
                GameConfigs2015.moreGames();
        }
    }

    void SetToActiveButton(GameObject gObject, string loadLevel, int cIndex)
    {
        // Stores the target scene and action index so that RequestToLoadLevel can read them when
        // the tween finishes.
        loadLevelName = loadLevel;
        currentIndex = cIndex;
        // A press bounce: the button shrinks slightly at 0.1 s and returns to zero scale at 0.2 s,
        // and the second tween's completion calls RequestToLoadLevel.
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", -0.02, "y", -0.02, "time", 0.1f, "delay", 0.1f, "easetype", iTween.EaseType.easeInOutQuart));
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "delay", 0.2f, "easetype", iTween.EaseType.easeInOutQuart, "onComplete", "RequestToLoadLevel", "onCompleteTarget", this.gameObject));
    }

    void RequestToLoadLevel()
    {

        // Index 0 loads the stored scene, index 1 only logs a message, and any other index does
        // nothing.
        switch (currentIndex)
        {
            case 0:
                Application.LoadLevel(loadLevelName);
                break;
            case 1:
                Debug.Log("More GAmes");
                break;
        }

    }

    int currentIndex = 0;
    string loadLevelName;
}
