// Stand-in for the ad network: no ad SDK exists here. A rewarded video counts as watched while VideoReady
// holds; a test may set it to false.
using UnityEngine;

public class AdsManager
{
	public static AdsManager	Instance	= new AdsManager();

	public bool					VideoReady	= true;

	public bool IsRewardedVideoReady() => VideoReady;

	public void ShowRewardedVideo(System.Action<bool> callback)
	{
		Debug.Log("Rewarded video, watched: " + VideoReady);
		callback(VideoReady);
	}
}
