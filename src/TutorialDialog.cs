using UnityEngine;

/// <summary>
/// Shows the tutorial step that Profile.Data.Tutorial names, one step object each, and moves it on.
/// </summary>
public class TutorialDialog : Dialog
{
	public static TutorialDialog	Instance	= null;

	public GameObject[]				Tutorials;

	protected override void Awake()
	{
		base.Awake();
		Instance	= this;
	}

	private void Start()
	{
		Hide();
	}

	public static bool CanShowTutorial()
	{
		return !Instance.IsVisible;
	}

	public override void Show()
	{
		base.Show();

		for(int i = 0; i < Tutorials.Length; i++)
		{
			Tutorials[i].SetActive(i == (int)Profile.Data.Tutorial);
		}
		Profile.Data.Tutorial++;
	}
}
