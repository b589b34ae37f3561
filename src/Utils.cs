/*
 * Scales a coordinate from an 800×480 reference layout to the current screen. getX and percX
 * compute the same value, as do getY and percY; for example, getX(400) on a 1280-wide screen gives
 * 640.
 */
using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		float percent = valX / 800f * 100f;
		return percent / 100f * Screen.width;
	}

	public static float getY(float valY)
	{
		float percent = valY / 480f * 100f;
		return percent / 100f * Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX)
	{
		float percent = valX / 800f * 100f;
		return percent / 100f * Screen.width;
	}

	public static float percY(float valY)
	{
		float percent = valY / 480f * 100f;
		return percent / 100f * Screen.height;
	}
}
