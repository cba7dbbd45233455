using UnityEngine;

/// <summary>
/// Base of every dialog: shown by activating its object; while it is visible, the back key closes it.
/// </summary>
public class Dialog : MonoBehaviour
{
	public System.Action	HidedEvent;

	public bool IsVisible
	{
		get
		{
			return gameObject.activeSelf;
		}
	}

	protected virtual void Awake()
	{
	}

	public virtual void Show()
	{
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	protected virtual void CloseDialog()
	{
		Hide();
	}

	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			CloseDialog();
		}
	}
}
