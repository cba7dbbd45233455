using UnityEngine;

public class HelperManager : MonoBehaviour
{
	public static HelperManager	Instance	= null;

	public System.Action		AppResumedEvent;

	private void Awake()
	{
		Instance	= this;
	}

	private void OnApplicationPause(bool paused)
	{
		if(!paused && AppResumedEvent != null)
		{
			AppResumedEvent();
		}
	}
}
