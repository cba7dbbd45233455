/*
 * A loader overlay singleton that registers itself before base Awake and starts hidden.
 */
using UnityEngine;

public class LoaderDialog : Dialog
{
	private static LoaderDialog	_Instance;
	public static LoaderDialog	Instance
	{
		get
		{
			return _Instance;
		}
	}

    protected override void Awake()
    {
		_Instance	= this;
		base.Awake();

		Hide();
    }

	private void OnDestroy()
	{
		_Instance	= null;
	}
}
