using UnityEngine;

/// <summary>
/// Blocks input while dialogs animate, showing the loader overlay unless asked not to.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager	Instance	= null;

	public bool				IsBlocked	{ get; private set; }

	private void Awake()
	{
		Instance	= this;
	}

	public void Block(bool showLoader = true)
	{
		IsBlocked	= true;

		if(showLoader)
		{
			LoaderDialog.Instance.Show();
		}
	}

	public void Unblock()
	{
		IsBlocked	= false;

		LoaderDialog.Instance.Hide();
	}
}
