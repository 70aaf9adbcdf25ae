using UnityEngine;

/// <summary>
/// Converts a rect authored at 1280x800 to the current screen, x and width by the width, y and
/// height by the height.
/// </summary>
public static class ScaleController
{
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		x = x * Screen.width / 1280f;
		y = y * Screen.height / 800f;
		width = width * Screen.width / 1280f;
		height = height * Screen.height / 800f;
		return new Rect(x, y, width, height);
	}
}
