public class OptionsDialog : Dialog
{
	public static OptionsDialog	Instance	= null;

	protected override void Awake()
	{
		base.Awake();
		Instance	= this;
	}

	private void Start()
	{
		Hide();
	}
}
