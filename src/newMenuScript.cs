/*
 * Runs the main menu scene. On start it seeds saved progress in PlayerPrefs, sizes each GUITexture
 * through ScaleController, animates the buttons into place with iTween and shows the saved coin
 * total. Each mouse-button release is hit-tested against the button rectangles. A hit starts a
 * short press tween through SetToActiveButton, which stores a scene name and a mode index in
 * fields that RequestToLoadLevel reads when the tween finishes. Mode 0 loads the stored scene;
 * mode 1 loads nothing, and any action for that button runs directly in the click handler. The
 * RemoveAds button pulses because scaleIn and scaleOut keep scheduling each other.
 */
using System;
using UnityEngine;
public class newMenuScript : MonoBehaviour
{
    private GUITexture background;
    private GUITexture Achievement;
    private GUITexture TopSTRIP;
    private GUITexture BOTTOM_BG;
    private GUITexture GoogleSignIn;
    private GUITexture GoogleSignOut;
    private GUITexture Rateus;
    private GUITexture RemoveAds;
    private GUITexture Leaderboard;
    private GUITexture Moregames;
    private GUITexture Settings;
    private GUITexture BTN_STORE;
    private GUITexture Title;
    private GUITexture PLAY;
    public bool isResetDataBase;
    private GameObject ExitpopUp;
    private GUIText TOTAL_COINS;
    /// <summary>
    /// Static, so it is shared across instances and survives scene loads. Start fills it from the
    /// TotalCoins PlayerPrefs key and shows it in TOTAL_COINS.
    /// </summary>
    public static int TotalCoins;
    /// <summary>
    /// Set to "NewMenu" when the store button is hit, before the Store scene loads. Being static,
    /// it is still readable after the scene change.
    /// </summary>
    public static string currentPage;
    private int count;
    private bool isTapToPlay;
    /// <summary>
    /// Mode chosen by the last button hit. 0 makes RequestToLoadLevel load loadLevelName; 1 makes
    /// it do nothing.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Scene name stored by SetToActiveButton for RequestToLoadLevel. It stays empty until a button
    /// is hit.
    /// </summary>
    private string loadLevelName = string.Empty;
    void Awake()
    {
        
    }


    void Start()
    {

        if(gameConfigs.mee)
        {
            // Skipped when gameConfigs.mee is null or destroyed, because the test uses Unity's
            // object truth check.
            gameConfigs.mee.runActions(gameConfigs.MENU_page);
        }   
        // Wipes every saved key, but only inside the editor and only when the isResetDataBase
        // inspector flag is ticked. The first-run blocks below then run again.
        if (Application.isEditor && isResetDataBase)
        {
            PlayerPrefs.DeleteAll();
        }
        // GetInt returns 0 for a missing key, so this block runs on a fresh install. For example,
        // a stored 0 coins becomes 100, and isFirstTime is then set to 1 so the bonus is not
        // granted again.
        if (PlayerPrefs.GetInt("isFirstTime") == 0)
        {
            TotalCoins = PlayerPrefs.GetInt("TotalCoins");
            TotalCoins += 100;
            PlayerPrefs.SetInt("TotalCoins", TotalCoins);
            PlayerPrefs.SetInt("isFirstTime", 1);

        }
        
        // Uses the same missing-key-returns-0 test. Writing -1 afterwards marks the level defaults
        // as already written.
        if (PlayerPrefs.GetInt("SetPlayerPref") == 0)
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
            PlayerPrefs.SetInt(gameEnum.LevelsPurchased, -1);
            PlayerPrefs.SetInt("SetPlayerPref", -1);

        }
        // Resets flags held in statics by the gameplay and level-complete scripts, because statics
        // keep their values across the scene change back to the menu.
        JControlledCar.started = false;
        newLevelComplete.cameFromLevelCompeter = false;
        // Each lookup needs a scene object with exactly this name that carries a GUITexture;
        // otherwise Find returns null and the following line throws.
        BOTTOM_BG = GameObject.Find("BOTTOM_BG").guiTexture;
        SetToScaleController(BOTTOM_BG);
        Achievement = GameObject.Find("Achievement").guiTexture;
        SetToScaleController(Achievement);
        TopSTRIP = GameObject.Find("TopSTRIP").guiTexture;
        SetToScaleController(TopSTRIP);
        GoogleSignIn = GameObject.Find("GoogleSignIn").guiTexture;
        SetToScaleController(GoogleSignIn);
        Leaderboard = GameObject.Find("Leaderboard").guiTexture;
        SetToScaleController(Leaderboard);
        Settings = GameObject.Find("Settings").guiTexture;
        SetToScaleController(Settings);
        BTN_STORE = GameObject.Find("BTN_STORE").guiTexture;
        SetToScaleController(BTN_STORE);
        background = GameObject.Find("BG").guiTexture;
        SetToScaleController(background);
        Moregames = GameObject.Find("Moregames").guiTexture;
        SetToScaleController(Moregames);
        PLAY = GameObject.Find("PLAY").guiTexture;
        SetToScaleController(PLAY);
        Title = GameObject.Find("Title").guiTexture;
        SetToScaleController(Title);
        Rateus = GameObject.Find("Rateus").guiTexture;
        SetToScaleController(Rateus);
        RemoveAds = GameObject.Find("RemoveAds").guiTexture;
        SetToScaleController(RemoveAds);
        TOTAL_COINS = GameObject.Find("TOTAL_COINS").guiText;
        // Font size follows screen width. On a 1280-pixel-wide screen, 0.025 × 1280 = 32.
        TOTAL_COINS.fontSize = Mathf.RoundToInt(0.025f * Screen.width);
        // GUITexture positions are in viewport units from 0 to 1, so every iTween target here is a
        // fraction of the screen. The title bounces to x 0.03, y 0.47 over 0.8 s.
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.03, "y", 0.47f, "z", 0f, "time", 0.8f, "delay", 0, "easeType", "easeOutBounce"));





        // PLAY fades to full alpha after 0.5 s. The buttons below slide along one axis to their
        // resting spot, starting after 0.3 s.
        iTween.FadeTo(PLAY.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.5f, "easetype", "easeincubic"));

        iTween.MoveTo(Settings.gameObject, iTween.Hash("y", 0.018f, "time", 1, "delay", 0.3f, "easetype", "easeOutQuint"));
        iTween.MoveTo(Moregames.gameObject, iTween.Hash("y", 0.017f, "time", 1, "delay", 0.3f, "easetype", "easeOutQuint"));
        iTween.MoveTo(RemoveAds.gameObject, iTween.Hash("y", 0.012f, "time", 1, "delay", 0.3f, "easetype", "easeOutQuint"));
        iTween.MoveTo(Rateus.gameObject, iTween.Hash("x", 0.86f, "time", 1, "delay", 0.3f, "easetype", "easeOutQuint"));
        iTween.MoveTo(BTN_STORE.gameObject, iTween.Hash("y", 0.915f, "time", 1, "delay", 0.3f, "easetype", "easeOutQuint"));
        // Writes a default only when the key does not exist yet, so saved unlocks, scores and
        // flags are kept.
        if (!PlayerPrefs.HasKey(GameEnums.Truck2unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck2unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(GameEnums.Truck3unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck3unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(GameEnums.Truck4unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck4unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(GameEnums.Truck5unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck5unlocked, "false");
        }
        if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs))
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 1);
        }

        if (!PlayerPrefs.HasKey(GameEnums.Score))
        {
            PlayerPrefs.SetInt(GameEnums.Score, 0);
        }


        if (!PlayerPrefs.HasKey(GameEnums.gplusclicked))
        {
            PlayerPrefs.SetString(GameEnums.gplusclicked, "false");
        }

        if (!PlayerPrefs.HasKey(GameEnums.Truck2unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck2unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(GameEnums.Truck3unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck3unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(GameEnums.Truck4unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck4unlocked, "false");
        }

        if (!PlayerPrefs.HasKey(GameEnums.Truck5unlocked))
        {
            PlayerPrefs.SetString(GameEnums.Truck5unlocked, "false");
        }
        if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs))
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 1);
        }

        if (!PlayerPrefs.HasKey(GameEnums.Score))
        {
            PlayerPrefs.SetInt(GameEnums.Score, 0);
        }


        if (!PlayerPrefs.HasKey(GameEnums.gplusclicked))
        {
            PlayerPrefs.SetString(GameEnums.gplusclicked, "false");
        }



        // Read after the first-run bonus above, so the label includes the 100 added coins.
        TotalCoins = PlayerPrefs.GetInt("TotalCoins");
        TOTAL_COINS.text = TotalCoins.ToString();
        scaleIn();

    }

    /// <summary>
    /// Schedules scaleOut 0.4 s later and tweens RemoveAds to scale 0 after a 1.5 s delay, over 0.8
    /// s. scaleOut does the reverse toward 0.01, so the two keep alternating for as long as this
    /// component runs.
    /// </summary>
    private void scaleIn()
    {
        Invoke("scaleOut", 0.4f);
        iTween.ScaleTo(RemoveAds.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.8f, "delay", 1.5f));
    }

    private void scaleOut()
    {
        Invoke("scaleIn", 0.4f);
        iTween.ScaleTo(RemoveAds.gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.8f, "delay", 1.5f));
    }

    /// <summary>
    /// Replaces the inset with ScaleController's scaled version of the texture's authored width and
    /// height. The offset is 0,0, so the transform position alone places the texture.
    /// </summary>
    private void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }

    public void EnableToTouch()
    {
        isTapToPlay = true;
    }


    // Update is called once per frame
    void Update()
    {
        // Acts on release rather than press. MovementControl covers sign-in, store, rate and play,
        // and the block below covers settings, more games and remove-ads.
        if (Input.GetMouseButtonUp(0))
        {
            MovementControl(Input.mousePosition);
            count++;
            if (count > 1)
            {
                count = 0;
            }
            // The buttons in this block ignore taps while the more-games view reports it is
            // showing; the ones in MovementControl do not check this flag.
            if (!WebViewTest.ismoreGamesShowing)
            {
                if (Settings.GetScreenRect().Contains(Input.mousePosition))
                {
                    SetToActiveButton(Settings.gameObject, "Setting", 0);
                }

                if (Moregames.GetScreenRect().Contains(Input.mousePosition))
                {
                    SetToActiveButton(Moregames.gameObject, string.Empty, 1);
                    GameConfigs2015.moreGames();
                }
                if (RemoveAds.GetScreenRect().Contains(Input.mousePosition))
                {

                    SetToActiveButton(RemoveAds.gameObject, string.Empty, 1);
                    // Requests purchase of the first SKU in the in-app product list. Mode 1 means
                    // no scene load follows the tween.
                    GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
                }
            }
        }
    }
    void DelayTap()
    {
        Vector2 mPosition = Input.mousePosition;

    }
    /// <summary>
    /// Tests each button independently instead of stopping at the first hit, so a point inside
    /// overlapping rectangles triggers all of them.
    /// </summary>
    void MovementControl(Vector2 mPosition)
    {
        if (GoogleSignIn.GetScreenRect().Contains(mPosition))
        {
            SetToActiveButton(GoogleSignIn.gameObject, string.Empty, 1);
        }
        if (BTN_STORE.GetScreenRect().Contains(mPosition))
        {
            currentPage = "NewMenu";
            SetToActiveButton(BTN_STORE.gameObject, "Store", 0);
        }
        if (Rateus.GetScreenRect().Contains(mPosition))
        {
            SetToActiveButton(Rateus.gameObject, string.Empty, 1);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckgame&hl=en");
        }

        if (PLAY.GetScreenRect().Contains(mPosition))
        {
            SetToActiveButton(PLAY.gameObject, "Loading", 0);
            // Tells the Loading scene which scene to open next. It is set now, before the press
            // tween ends and RequestToLoadLevel loads Loading.
            Loading.levelName = "TruckSelection";
        }
    }
    void OnGUI()
    {
    }

    /// <summary>
    /// Unity calls this only for a clicked object that has a collider or GUIElement. It compares
    /// this object's own name, so it acts only when the script sits on an object named PLAY or
    /// Moregames.
    /// </summary>
    void OnMouseDown()
    {
        if (name == "PLAY")
        {
            Debug.Log("on PLAY");
            Application.LoadLevel("Loading");
        }

        if (name == "Moregames")
        {
            Debug.Log("on Moregames");
            GameConfigs2015.moreGames();
        }
    }

    /// <summary>
    /// Starts two ScaleTo tweens on the same object. The first moves the scale to -0.02 after 0.1
    /// s; the second returns it to 0 after 0.2 s and then calls RequestToLoadLevel on this menu's
    /// object. The scene change therefore waits about 0.3 s, and a second tap in that window
    /// overwrites loadLevelName and currentIndex.
    /// </summary>
    private void SetToActiveButton(GameObject gObject, string loadLevel, int cIndex)
    {
        loadLevelName = loadLevel;
        currentIndex = cIndex;

        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", -0.02, "y", -0.02, "time", 0.1, "delay", 0.1, "easetype", "easeInOutQuart"));
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0.2, "easetype", "easeInOutQuart", "onComplete", "RequestToLoadLevel", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Called by iTween's onComplete. Any index other than 0 loads nothing.
    /// </summary>
    private void RequestToLoadLevel()
    {
        switch (currentIndex)
        {
            case 0:
                Application.LoadLevel(loadLevelName);
                break;

            case 1:
                break;
        }
    }
}
