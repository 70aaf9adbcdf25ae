/*
 * Lays out and handles a try-again panel. Start sizes each GUITexture from its authored width and
 * height against a reference width of 1280 and places it at fixed fractions of the screen. Mouse
 * presses are hit-tested against the buttons while JControlledCar.isTryagainShowing is set. Retry
 * reloads the current scene and home loads Menu; both reset time scale and audio volume and hide
 * the try-again background.
 */
using System;
using UnityEngine;

public class tryagainScreen : MonoBehaviour
{

    private GUITexture tryagainHomeBtn;
    private GUITexture tryagainText;
    private GUITexture tryagainBtn;
    private GUITexture tryMGamesBtn;
    private GUITexture blurBoardTryagain;
    private GUITexture tryAgainBoard;
    /// <summary>
    /// Scratch results of buttoncalculations, overwritten for each texture in Start just before its
    /// pixelInset is set.
    /// </summary>
    private float xval;
    private float xdashval;
    private float ydashval;
    private float zval;
    public string levelName;
    private bool mgamesclicked;
    public Color selectedOverColor;
    void Start()
    {
        levelName = Application.loadedLevelName;
        tryagainText = GameObject.Find("tryagainText").guiTexture;
        buttoncalculations(tryagainText.gameObject.guiTexture.pixelInset.width, tryagainText.gameObject.guiTexture.pixelInset.height, 1280, 480);

        // Width is Screen.width / ydashval and height is Screen.width / zval. Both scale with
        // screen width, so the texture keeps its aspect ratio, while x and y are fixed fractions
        // of the screen.
        tryagainText.pixelInset = new Rect(Screen.width / 6.8f, Screen.height / 2.1f, Screen.width / ydashval, Screen.width / zval);

        tryagainBtn = GameObject.Find("tryagainBtn").guiTexture;
        buttoncalculations(tryagainBtn.gameObject.guiTexture.pixelInset.width, tryagainBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);

        tryagainBtn.pixelInset = new Rect(Screen.width / 7f, Screen.height / 3.5f, Screen.width / ydashval, Screen.width / zval);

        tryagainHomeBtn = GameObject.Find("tryagainHomeBtn").guiTexture;
        buttoncalculations(tryagainHomeBtn.gameObject.guiTexture.pixelInset.width, tryagainHomeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);

        tryagainHomeBtn.pixelInset = new Rect(Screen.width / 2.93f, Screen.height / 3.5f, Screen.width / ydashval, Screen.width / zval);

        tryMGamesBtn = GameObject.Find("tryMGamesBtn").guiTexture;
        buttoncalculations(tryMGamesBtn.gameObject.guiTexture.pixelInset.width, tryMGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);

        tryMGamesBtn.pixelInset = new Rect(Screen.width / 6.4f, Screen.height / 9f, Screen.width / ydashval, Screen.width / zval);

        tryAgainBoard = GameObject.Find("tryAgainBoard").guiTexture;
        buttoncalculations(tryAgainBoard.gameObject.guiTexture.pixelInset.width, tryAgainBoard.gameObject.guiTexture.pixelInset.height, 1280, 480);

        tryAgainBoard.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

    }

    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }

    }

    private void xfun(float buttonwidth, float buttonheight)
    {
        xval = buttonwidth / buttonheight;

    }
    private void xdashfun(float buttonwidth, float pageres, float minscreen)
    {
        xdashval = buttonwidth * minscreen / pageres;
    }

    private void ydashfun(float minscreen, float xdashval)
    {
        ydashval = minscreen / xdashval;
    }

    private void zfun()
    {
        zval = xval * ydashval;
    }

    /// <summary>
    /// Order matters: ydashfun needs xdashval, and zfun needs xval and ydashval. For a 256×128
    /// texture, xval = 2, xdashval = 256·480/1280 = 96, ydashval = 480/96 = 5 and zval = 10, giving
    /// 256×128 on a 1280-wide screen. minscreen cancels out, so size = Screen.width × authored size
    /// / pageres.
    /// </summary>
    private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
    {
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }


    private void MovementControl(Vector2 position)
    {


        if (tryMGamesBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing)
        {
        }

        if (tryagainBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing)
        {
            // Clears the car's started flag before reloading the scene named in Start, so the
            // level loads afresh.
            JControlledCar.started = false;
            Application.LoadLevel(levelName);
            Time.timeScale = 1;
            // Volume follows LevelController.isPause: 0 when it is set, 1 otherwise.
            if (!LevelController.isPause)
            {
                AudioListener.volume = 1;
            }
            else
            {
                AudioListener.volume = 0;
            }

            JControlledCar.mee.tryAgainBg.gameObject.SetActive(false);
            JControlledCar.isTryagainShowing = false;
        }

        if (tryagainHomeBtn.GetScreenRect().Contains(position) && JControlledCar.isTryagainShowing)
        {
            Time.timeScale = 1;

            // Home goes to the scene named Menu. Time scale is reset first, and volume afterwards
            // follows the pause flag as in the retry branch.
            Application.LoadLevel("Menu");

            if (!LevelController.isPause)
            {
                AudioListener.volume = 1;
            }
            else
            {
                AudioListener.volume = 0;
            }



            JControlledCar.mee.tryAgainBg.gameObject.SetActive(false);
        }
    }
}
