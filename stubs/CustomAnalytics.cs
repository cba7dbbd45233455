// Stand-in for the analytics service: logs the event it would send.
using UnityEngine;

public static class CustomAnalytics
{
	public static void Log(string name) => Debug.Log("Analytics " + name);
}
