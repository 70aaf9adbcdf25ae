/*
 * Switches between fullscreen at the desktop resolution and a window, using a small textured
 * button at the top left.
 */
using UnityEngine;

public class JSwitchFS : MonoBehaviour
{
	public Texture2D	toFS;
	public Texture2D	toWin;
	
	int winx = 0;
	int winy = 0;
	int fsx = 0;
	int fsy = 0;
	int refresh = 0;
	
	void Start()
	{
		Resolution r = Screen.currentResolution;
		
		fsx = r.width;
		fsy = r.height;
		refresh = r.refreshRate;
		
		winx = Screen.width;
		winy = Screen.height;
		
		if (Screen.fullScreen)
		{
			// When started fullscreen, the window size is derived: a width of 660 gives 652 and
			// 680 or more gives 640; a height of 500 gives 460 and 520 or more gives 480.
			winx = winx < 680 ?  winx - 8 : 640;
			winy = winy < 520 ? winy - 40 : 480;
		}
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(16,16,34,24), Screen.fullScreen ? toWin : toFS, GUIStyle.none))
		{
			if (Screen.fullScreen)
			{
				Screen.SetResolution(winx, winy, false, refresh);
			}
			else
			{
				Screen.SetResolution(fsx, fsy, true, refresh);
			}
		}
	}
}
