using UnityEngine;

/// <summary>
/// The top bar over the map, with its pop-up panels. The back key doesn't close the bar itself.
/// </summary>
public class TopDialog : DialogAnimated
{
	public static TopDialog	Instance	= null;

	public Dialog[]			Panels;

	protected override void Awake()
	{
		base.Awake();
		Instance	= this;
	}

	public void Show(bool instant)
	{
		if(instant)
		{
			gameObject.SetActive(true);
		}
		else
		{
			Show();
		}
	}

	protected override void CloseDialog()
	{
	}
}
