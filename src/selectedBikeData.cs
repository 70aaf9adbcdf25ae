/*
 * Runs a vehicle-select screen. Start caches the five vehicle objects and sizes their labels.
 * Update raycasts each left click into the scene; if the hit collider belongs to the first
 * vehicle, or to another whose PlayerPrefs unlock flag is 1, its name goes into the static
 * selectedbike and the next scene is loaded. Every frame Update also tweens the vehicle chosen by
 * SelectCar.clickCount to x 38, sends the others to x 165 and re-sizes the label fonts.
 */
using System.Collections;
using UnityEngine;
public class selectedBikeData : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen name survives the scene load started in goToOtherLevel. It holds a
    /// scene object name such as "truck1".
    /// </summary>
    public static string selectedbike;
    GameObject newtruck1;
    GameObject newtruck2;
    GameObject newtruck3;
    GameObject newtruck4;
    GameObject newtruck5;
    static GameObject fbShareButton;
    /// <summary>
    /// These four fields hold intermediate results of buttoncalculations, each written by one
    /// helper in the order that method calls them.
    /// </summary>
    float xval;
    float xdashval;
    float ydashval;
    float zval;
    public bool cameFromTruckSel;
    int bikesUnlocked;
    public static bool cameFromLevelCompeter;
    public static selectedBikeData mee;
    /// <summary>
    /// The ray and hit are reused for every click instead of being allocated per frame.
    /// </summary>
    RaycastHit hit=new RaycastHit();
    Ray ray=new Ray();
    void Start()
    {
        newtruck1=GameObject.Find("truck1");
        newtruck2=GameObject.Find("truck2");
        newtruck3=GameObject.Find("truck3");
        newtruck4=GameObject.Find("truck4");
        newtruck5=GameObject.Find("truck5");
		
        // Static reference to the most recently started instance; a later Start overwrites it.
        mee=this;
        checkBikesLockStatus();

    }
    void xfun(float buttonwidth,float buttonheight)
    {
        xval=buttonwidth/buttonheight;
    }
    void xdashfun(float buttonwidth,float pageres ,float minscreen )
    {
        xdashval=buttonwidth*minscreen/pageres;
    }
    void ydashfun(float minscreen,float xdashval)
    {
        ydashval=minscreen/xdashval;
    }
    void zfun()
    {
        zval=xval*ydashval;
    }
    /// <summary>
    /// The call order matters: ydashfun reads the xdashval just written, and zfun reads xval and
    /// ydashval. Example: width 200, height 100, pageres 1000 and minscreen 500 give xval 2,
    /// xdashval 100, ydashval 5 and zval 10.
    /// </summary>
    void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
    {
        xfun(buttonwidth,buttonheight);
        xdashfun(buttonwidth,pageres,minscreen);
        ydashfun(minscreen,xdashval);
        zfun();
		}

    void Update()
    {                
        if(Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only colliders within 100 units of the camera count, and a miss leaves
            // cameFromTruckSel unchanged.
            if (Physics.Raycast(ray, out hit, 100f))
            {
                // Set on any hit, even on an object that is not a vehicle collider or on a locked
                // vehicle.
                cameFromTruckSel=true;
                // The first vehicle has no unlock check. The others need their PlayerPrefs key set
                // to 1, and GetInt returns 0 for a missing key, so they stay locked until that key
                // is written.
                if (hit.transform.name == "truck1Collider"){
                    selectedbike="truck1";
                    goToOtherLevel();
                    Debug.Log("in if");
                }
                if (hit.transform.name == "truck2Collider" && PlayerPrefs.GetInt("Car2") == 1){
                    selectedbike = "truck2";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck3Collider" && PlayerPrefs.GetInt("Car3") == 1){
                    selectedbike = "truck3";
                    goToOtherLevel();

                }
                if (hit.transform.name == "truck4Collider" && PlayerPrefs.GetInt("Car4") == 1){
                    selectedbike = "truck4";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck5Collider" && PlayerPrefs.GetInt("Car5") == 1){
                    selectedbike = "truck5";
                    goToOtherLevel();
                }
            }
        }

        // This runs every frame, not only when the count changes, so new MoveTo tweens are issued
        // each frame. For example, clickCount 2 sends truck3 to x 38 and the rest to x 165 over 2
        // seconds. Values outside 0 to 4 issue no tweens.
        if(SelectCar.clickCount==0)
        {
            iTween.MoveTo(newtruck2, iTween.Hash("x",165,"time",2));           
            iTween.MoveTo(newtruck3, iTween.Hash("x",165,"time",2));
            iTween.MoveTo(newtruck4, iTween.Hash("x",165,"time",2));
            iTween.MoveTo(newtruck5, iTween.Hash("x",165,"time",2));
            iTween.MoveTo(newtruck1, iTween.Hash("x",38,"time",2));
            checkBikesLockStatus();
        }
        else if(SelectCar.clickCount==1)
        {
            iTween.MoveTo(newtruck1, iTween.Hash("x", 165, "time", 2));

            iTween.MoveTo(newtruck3, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck4, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck5, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck2, iTween.Hash("x", 38, "time", 2));
            checkBikesLockStatus();
        }
        else if(SelectCar.clickCount==2)
        {
            iTween.MoveTo(newtruck1, iTween.Hash("x", 165, "time", 2));

            iTween.MoveTo(newtruck2, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck4, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck5, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck3, iTween.Hash("x", 38, "time", 2));
			checkBikesLockStatus();
        }
        else if(SelectCar.clickCount==3)
        {
            iTween.MoveTo(newtruck1, iTween.Hash("x", 165, "time", 2));

            iTween.MoveTo(newtruck2, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck3, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck5, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck4, iTween.Hash("x", 38, "time", 2));
			checkBikesLockStatus();
        }
        else if(SelectCar.clickCount==4)
        {
            iTween.MoveTo(newtruck1, iTween.Hash("x", 165, "time", 2));

            iTween.MoveTo(newtruck2, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck3, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck4, iTween.Hash("x", 165, "time", 2));
            iTween.MoveTo(newtruck5, iTween.Hash("x", 38, "time", 2));
			checkBikesLockStatus();
        }
    }
    /// <summary>
    /// Waits 2 seconds, then stores the string "true" under the key GameEnums.Truck2unlocked and
    /// hides fbShareButton.
    /// </summary>
    IEnumerator waitforgpclicked()
    {
        yield return new WaitForSeconds(2);

        PlayerPrefs.SetString(GameEnums.Truck2unlocked, "true");
        fbShareButton.gameObject.SetActive(false);
    }
    void goToOtherLevel()
    {
        // When arriving from a completed level, this loads that level directly (nextlevel 3 loads
        // "LEVEL3") and clears the flag, so the next selection goes through the "Loading" scene
        // with Loading.levelName set to "newSelectLevel".
        if (newLevelComplete.cameFromLevelCompeter)
        {
            Application.LoadLevel("LEVEL" + newLevelComplete.nextlevel);
            newLevelComplete.cameFromLevelCompeter = false;
        }
        else
        {
            Loading.levelName = "newSelectLevel";
            Application.LoadLevel("Loading");
        }
        Debug.Log("Truck Selected :" + selectedbike);
    }

    /// <summary>
    /// Despite its name, this only scales the five labels' fonts to 3.5% of screen width; a 1280 px
    /// screen gives round(44.8) = 45. It calls GameObject.Find on every call, and Update calls it
    /// every frame.
    /// </summary>
    public void checkBikesLockStatus()
    {
        GameObject text1 = GameObject.Find("text1");
        GameObject text2 = GameObject.Find("text2");
        GameObject text3 = GameObject.Find("text3");
        GameObject text4 = GameObject.Find("text4");
        GameObject text5 = GameObject.Find("text5");


        text1.gameObject.guiText.fontSize = Mathf.RoundToInt(0.035f * Screen.width);
        text2.gameObject.guiText.fontSize = Mathf.RoundToInt(0.035f * Screen.width);
        text3.gameObject.guiText.fontSize = Mathf.RoundToInt(0.035f * Screen.width);
        text4.gameObject.guiText.fontSize = Mathf.RoundToInt(0.035f * Screen.width);
        text5.gameObject.guiText.fontSize = Mathf.RoundToInt(0.035f * Screen.width);

    }

}
