using UnityEngine;

/// <summary>
/// The level pages of the level screen, 0 to 11, one level a page. A sideways drag of more than
/// 80 px turns the page; a tap on the card of an unlocked level starts it.
/// </summary>
public class SwipeControl : MonoBehaviour
{
	public int currentValue;
	public GUIStyle cardStyle;
	Vector2 dragStart;
	bool swiped;

	private static SwipeControl _instance = null;
	public static SwipeControl SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(SwipeControl)) as SwipeControl;
			}
			return _instance;
		}
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			dragStart = Input.mousePosition;
		}
		// A drag to the left shows the next level, to the right the previous one.
		swiped = Input.GetMouseButtonUp(0) && Mathf.Abs(Input.mousePosition.x - dragStart.x) > 80;
		if (swiped)
		{
			currentValue = Mathf.Clamp(currentValue + (Input.mousePosition.x < dragStart.x ? 1 : -1), 0, 11);
		}
	}

	void OnGUI()
	{
		Loading.setGUIScale();
		int level = currentValue + 1;
		bool locked = level > LevelController.SharedInstance.totalUnlocked;
		if (GUI.Button(new Rect(490, 250, 300, 300), locked ? "Level " + level + " (locked)" : "Level " + level, cardStyle) && !swiped && !locked)
		{
			LevelController.SharedInstance.loadGame(level);
		}
	}
}
