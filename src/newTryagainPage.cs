/*
 * Runs the try-again panel shown after a failed level. Start finds its GUITextures, stretches the
 * blur board over the whole screen and scales the others through ScaleController. Each mouse press
 * is hit-tested against the panel buttons, and a hit counts only while
 * JControlledCar.isTryagainShowing is set. Retry and home reset shared JControlledCar flags,
 * restore time scale and audio volume, hide the try-again background and load a scene; the
 * more-games button opens the more-games view. OnGUI draws a warning when the truck has been
 * flagged as unsuitable.
 */
using System;
using UnityEngine;
public class newTryagainPage : MonoBehaviour
{

    private GUITexture newTryagainBtn;
    private GUITexture newTryagainHomeBtn;
    private GUITexture newTryagainblurBoard;
    private GUITexture newTryagainMGamesBtn;
    private GUITexture newTryagainAgainBoard;
    private GUITexture CAR_CRASHED;
    public string levelName;
    public GUIStyle lableStyle;
    private int currentIndex;
    private string loadLevelName;
    void Awake()
    {
    }
    void OnEnable()
    {
    }
    void Start()
    {
        // Name of the scene that holds this panel, taken when the panel starts.
        levelName = Application.loadedLevelName;
        Debug.Log("levelname=====" + Application.loadedLevelName);
        newTryagainblurBoard = GameObject.Find("newTryagainblurBoard").guiTexture;
        // Sized to the full screen in pixels, unlike the buttons, which keep their authored size
        // scaled by ScaleController.
        newTryagainblurBoard.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        newTryagainBtn = GameObject.Find("newTryagainBtn").guiTexture;
        newTryagainBtn.pixelInset = ScaleController.scaledRect(0, 0, newTryagainBtn.gameObject.guiTexture.pixelInset.width, newTryagainBtn.gameObject.guiTexture.pixelInset.height);
        newTryagainHomeBtn = GameObject.Find("newTryagainHomeBtn").guiTexture;
        newTryagainHomeBtn.pixelInset = ScaleController.scaledRect(0, 0, newTryagainHomeBtn.gameObject.guiTexture.pixelInset.width, newTryagainHomeBtn.gameObject.guiTexture.pixelInset.height);

        newTryagainMGamesBtn = GameObject.Find("newTryagainMGamesBtn").guiTexture;
        newTryagainMGamesBtn.pixelInset = ScaleController.scaledRect(0, 0, newTryagainMGamesBtn.gameObject.guiTexture.pixelInset.width, newTryagainMGamesBtn.gameObject.guiTexture.pixelInset.height);
        
        newTryagainAgainBoard = GameObject.Find("newTryagainAgainBoard").guiTexture;
        newTryagainAgainBoard.pixelInset = ScaleController.scaledRect(0, 0, newTryagainAgainBoard.gameObject.guiTexture.pixelInset.width, newTryagainAgainBoard.gameObject.guiTexture.pixelInset.height);

        CAR_CRASHED = GameObject.Find("CAR_CRASHED").guiTexture;
        CAR_CRASHED.pixelInset = ScaleController.scaledRect(0, 0, CAR_CRASHED.gameObject.guiTexture.pixelInset.width, CAR_CRASHED.gameObject.guiTexture.pixelInset.height);

    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }

    }

    void OnGUI()
    {
        // Calls Loading.setGUIScale before drawing, and the label uses fixed coordinates 1280 wide
        // at y 730. A lower GUI.depth draws on top, so -1 places it over depth-0 OnGUI output.
        Loading.setGUIScale();
        GUI.depth = -1;
        if (JControlledCar.isRequestToChangeTruck)
        {
            GUI.Label(new Rect(0, 730, 1280, 0), "Truck not suitable for this level", lableStyle);
        }
    }

    private void MovementControl(Vector2 position)
    {
        // Each branch also requires isTryagainShowing, so taps are ignored while the panel is
        // hidden.
        if (newTryagainMGamesBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing)
        {
            GameConfigs2015.moreGames();
            SetToActiveButton(newTryagainMGamesBtn.gameObject, string.Empty, 1);
            Debug.Log("more game pressed");

            JControlledCar.levelfail = false;
        }

        if (newTryagainBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing)
        {
            // Tested as a Unity object, so a missing or destroyed instance is skipped.
            if(selectedBikeData.mee)
            {
                selectedBikeData.mee.cameFromTruckSel = false;
            }

            JControlledCar.started = false;
            JControlledCar.levelfail = false;
            SetToActiveButton(newTryagainBtn.gameObject, "TruckSelection", 0);

            // The statements after this still run in the current frame.
            Application.LoadLevel("TruckSelection");

            // Restores normal time in case the failure paused it. Volume is then set from
            // LevelController.isPause: 0 when it is set, 1 otherwise.
            Time.timeScale = 1;
            if (LevelController.isPause)
            {
                AudioListener.volume = 0;
            }
            else
            {
                AudioListener.volume = 1;
            }

            // Hides the background held by the car instance, then clears the flag so further taps
            // do nothing.
            JControlledCar.mee.tryAgainBg.gameObject.SetActive(false);
            JControlledCar.isTryagainShowing = false;
        }

        if (newTryagainHomeBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing)
        {
            Time.timeScale = 1;
            JControlledCar.levelfail = false;

            SetToActiveButton(newTryagainHomeBtn.gameObject, "NewMenu", 0);
            Application.LoadLevel("NewMenu");

            if (LevelController.isPause)
            {
                AudioListener.volume = 0;
            }
            else
            {
                AudioListener.volume = 1;
            }



            JControlledCar.mee.tryAgainBg.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Plays the same press animation as the menu: shrink, restore, then RequestToLoadLevel on this
    /// object. In mode 0 that call loads the stored scene.
    /// </summary>
    private void SetToActiveButton(GameObject gObject, string loadLevel, int cIndex)
    {
        loadLevelName = loadLevel;
        currentIndex = cIndex;

        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", -0.02, "y", -0.02, "time", 0.1, "delay", 0.1, "easetype", "easeInOutQuart"));
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0.2, "easetype", "easeInOutQuart", "onComplete", "RequestToLoadLevel", "onCompleteTarget", gameObject));
    }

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
