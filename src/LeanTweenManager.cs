using System;
using UnityEngine;

/// <summary>
/// Slides the level screen's panels. Item 0 of btnRect is the settings panel, 960x640 in the
/// 1280x800 reference; "HideSettingScreen" slides it off the screen. The fields have initialisers
/// because LevelController calls in from its Awake, which may come before this one's.
/// </summary>
public class LeanTweenManager : MonoBehaviour
{
	[Serializable]
	public class TweenRect
	{
		public Rect rect;

		public TweenRect(Rect rect)
		{
			this.rect = rect;
		}
	}

	public TweenRect[] btnRect = { new TweenRect(new Rect(160, 80, 960, 640)) };
	float targetX = 160;

	private static LeanTweenManager _instance = null;
	public static LeanTweenManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(LeanTweenManager)) as LeanTweenManager;
			}
			return _instance;
		}
	}

	public void setCurrentTween(string tweenName)
	{
		if (tweenName == "HideSettingScreen")
		{
			targetX = -1280;
		}
	}

	void Update()
	{
		btnRect[0].rect.x = Mathf.Lerp(btnRect[0].rect.x, targetX, Time.deltaTime * 10);
	}
}
