using UnityEngine;

public static class UIOptions
{
	public static Color	WheelBlue	= new Color(0.25f, 0.5f, 1f);
	public static Color	WheelBrown	= new Color(0.6f, 0.4f, 0.2f);
}
