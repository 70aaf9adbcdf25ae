/*
 * Shows the loading screen and then loads Loading.levelName. Update eases progress toward 1, and
 * OnGUI draws the fill clipped to the progress under the bar's frame in the 1280x800 GUI scale.
 * OnGUI also turns progress into the percentage that, once above 99, makes Update load the scene.
 */
using UnityEngine;
using System;

public class Loading : MonoBehaviour
{
	public GUITexture LoadingBG;
	private float progress = 0.0f;
	private float endProgress = 0.0f;
	public GUIStyle fontStyle;
	
	public Texture[] LoadingBar;
	
	public static int levelnumber;
	public static string levelName;
	private int proStatus;
	public float x, y;
	private static Vector3 Vec3;
	
	void Start()
	{
		proStatus = 0;
		endProgress = 1.0f;
		
		LoadingBG.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		fontStyle.fontSize = 25;
		fontStyle.normal.textColor = Color.white;
	}

	void ChangeScene()
	{
		Application.LoadLevel(Loading.levelName);
	}
	
	void Update()
	{
		// The lerp never reaches 1 exactly, so the load depends on the rounding in OnGUI.
		progress = Mathf.Lerp(progress, endProgress, Time.deltaTime * 0.8f);
		
		if(proStatus > 99)
		{
			ChangeScene();
		}
	}

	
	void OnGUI()
	{
		if(LoadingBar[0] == null)
		{return;}

		setGUIScale();
		
		GUI.BeginGroup(new Rect(276, 560,628*progress,33));
		{GUI.DrawTexture(new Rect(0,0,628,33),LoadingBar[1]);}
		GUI.EndGroup();
		GUI.DrawTexture(new Rect(276, 560,693,37),LoadingBar[0]);
		// Convert.ToInt16 rounds, so a progress of 0.996 already gives 100 and starts the load.
		proStatus = Convert.ToInt16(progress*100);
		
		GUI.Label(new Rect(820,597,100,100)," "+proStatus.ToString("0")+"%", fontStyle);
		
	}
	
	public static void setGUIScale()
	{
		// Rects written for 1280x800 are scaled to the screen; at 640x400, both axes scale by 0.5.
		Vec3 = new Vector3(Screen.width/1280f, Screen.height/800f,1);
		GUI.matrix = Matrix4x4.Scale(Vec3);
	}
}
