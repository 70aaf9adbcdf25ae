using UnityEngine;

/// <summary>
/// The follow camera, on the Main Camera. When the level loads it shows the truck for a moment,
/// then calls JControlledCar.checkLoads, which brings up the start button. It follows the truck
/// from behind and above at the distance of the view in JControlledCar.camview (1 is the intro,
/// 2 to 4 the three views). It also keeps the level timer and the level-1 help popup.
/// </summary>
public class newsmoothfollow : MonoBehaviour
{
	public static bool isTruckShow;
	// Whole seconds since ResetTimer, and their minutes and seconds.
	public static int roundedRestSeconds;
	public static int displayMinutes;
	public static int displaySeconds;
	// While 2, the help popup shows; a tap on it sets 1.
	public static int helpIndex;
	static float timerStart;

	public float truckShowTime = 2.0f;
	public GUIStyle timerStyle;
	float[] distances = { 0.0f, 12.0f, 6.0f, 9.0f, 14.0f };
	float[] heights = { 0.0f, 5.0f, 2.5f, 3.5f, 5.0f };
	GameObject timerBG;

	void Start()
	{
		isTruckShow = true;
		timerBG = GameObject.Find("timerBG");
		Invoke("EndTruckShow", truckShowTime);
	}

	void EndTruckShow()
	{
		isTruckShow = false;
		JControlledCar.mee.checkLoads();
	}

	public static void ResetTimer()
	{
		timerStart = Time.time;
	}

	void Update()
	{
		roundedRestSeconds = (int)(Time.time - timerStart);
		displayMinutes = roundedRestSeconds / 60;
		displaySeconds = roundedRestSeconds % 60;

		if (JControlledCar.HelpPop)
		{
			JControlledCar.HelpPop.SetActive(helpIndex == 2);
			if (helpIndex == 2 && Input.GetMouseButtonDown(0) && JControlledCar.HelpPop.guiTexture.HitTest(Input.mousePosition))
			{
				helpIndex = 1;
			}
		}
	}

	void LateUpdate()
	{
		Transform target = JControlledCar.mee.transform;
		transform.position = target.position - target.forward * distances[JControlledCar.camview] + Vector3.up * heights[JControlledCar.camview];
		transform.rotation = target.rotation;
	}

	void OnGUI()
	{
		if (timerBG.activeInHierarchy)
		{
			// Screen rects count y from the bottom, GUI rects from the top.
			Rect r = timerBG.guiTexture.GetScreenRect();
			GUI.Label(new Rect(r.x, Screen.height - r.yMax, r.width, r.height), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), timerStyle);
		}
	}
}
