using UnityEngine;

/// <summary>
/// Full-screen fade overlay: fades to black and calls back, or fades out and hides.
/// </summary>
public class BlackDialog : Dialog
{
	public static BlackDialog	Instance	= null;

	public CanvasGroup			Group;
	public float				FadeTime	= 0.3f;

	private float				_Target;
	private System.Action		_Callback;

	protected override void Awake()
	{
		base.Awake();
		Instance	= this;
	}

	public void Show(bool instant, System.Action callback)
	{
		base.Show();

		_Target			= 1;
		_Callback		= callback;
		if(instant)
		{
			Group.alpha	= 1;
			Update();
		}
	}

	public void Hide(bool animated = true)
	{
		_Target			= 0;
		if(!animated)
		{
			Group.alpha	= 0;
			base.Hide();
		}
	}

	private void Update()
	{
		Group.alpha		= Mathf.MoveTowards(Group.alpha, _Target, Time.deltaTime / FadeTime);
		if(Group.alpha != _Target)
		{
			return;
		}

		if(_Target == 0)
		{
			base.Hide();
			return;
		}

		System.Action callback	= _Callback;
		_Callback				= null;
		if(callback != null)
		{
			callback();
		}
	}
}
