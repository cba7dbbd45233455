public class AboutBoosterDialog : Dialog
{
	public static AboutBoosterDialog	Instance	= null;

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
