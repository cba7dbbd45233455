using UnityEngine;

/// <summary>
/// Plays the looping clip of its Animation, and the show animation forward or backward over Duration.
/// </summary>
public class SimpleAnimationComponent : MonoBehaviour
{
	public Animation		Anim;
	public float			Duration			= 0.3f;

	public System.Action	ForwardEndedEvent;
	public System.Action	BackwardEndedEvent;

	private float			_TimeLeft;
	private bool			_Forward;

	public void SetAnimation(string name)
	{
		Anim.clip	= name;
	}

	public void PlayForward()
	{
		_Forward	= true;
		_TimeLeft	= Duration;
	}

	public void PlayBackward()
	{
		_Forward	= false;
		_TimeLeft	= Duration;
	}

	private void Update()
	{
		if(_TimeLeft <= 0)
		{
			return;
		}

		_TimeLeft				-= Time.deltaTime;
		System.Action ended		= _Forward ? ForwardEndedEvent : BackwardEndedEvent;
		if(_TimeLeft <= 0 && ended != null)
		{
			ended();
		}
	}
}
