using TMPro;

/// <summary>
/// Shows the prize the wheel stopped on; closing it raises HidedEvent.
/// </summary>
public class FortuneAwardDialog : Dialog
{
	public static FortuneAwardDialog	Instance	= null;

	public TextMeshProUGUI				Caption;
	public TextMeshProUGUI				Amount;

	protected override void Awake()
	{
		base.Awake();
		Instance	= this;
	}

	private void Start()
	{
		Hide();
	}

	public void Show(string name, int amount)
	{
		Show();

		Caption.text	= name;
		Amount.text		= amount.ToString();
	}

	public void OnClose()
	{
		CloseDialog();
	}

	protected override void CloseDialog()
	{
		Sound.Play(SoundName.Click);

		Hide();

		if(HidedEvent != null)
		{
			HidedEvent();
		}
	}
}
