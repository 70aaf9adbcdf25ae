using UnityEngine;

/// <summary>
/// The static form of the buttoncalculations helper that each screen carries. After a call,
/// Screen.width / ydashval and Screen.width / zval are the button's width and height scaled from
/// the pageres-wide reference.
/// </summary>
public static class guiControl
{
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float zval;

	static void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}

	static void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}

	static void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	static void zfun()
	{
		zval = xval * ydashval;
	}

	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
