using UnityEngine;

/// <summary>
/// The arrows of the truck screen. clickCount, 0 to 4, is the truck in front, which
/// selectedBikeData moves forward.
/// </summary>
public class SelectCar : MonoBehaviour
{
	public static int clickCount;
	GUITexture BTN_NEXT;
	GUITexture BTN_PREV;

	void Start()
	{
		BTN_NEXT = GameObject.Find("BTN_NEXT").guiTexture;
		BTN_PREV = GameObject.Find("BTN_PREV").guiTexture;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (BTN_NEXT.HitTest(Input.mousePosition) && clickCount < 4)
			{
				clickCount++;
			}
			if (BTN_PREV.HitTest(Input.mousePosition) && clickCount > 0)
			{
				clickCount--;
			}
		}
	}
}
