using UnityEngine;

/// <summary>
/// Scales coordinates from an 800x480 reference to the real screen, e.g. getX(400) on a 1600 px
/// wide screen gives 800.
/// </summary>
public class Utils
{
	public static float getX(float valX)
	{
		float num = valX / 800f * 100f;
		return num / 100f * (float)Screen.width;
	}

	public static float getY(float valY)
	{
		float num = valY / 480f * 100f;
		return num / 100f * (float)Screen.height;
	}

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX)
	{
		float num = valX / 800f * 100f;
		return num / 100f * (float)Screen.width;
	}

	public static float percY(float valY)
	{
		float num = valY / 480f * 100f;
		return num / 100f * (float)Screen.height;
	}
}
