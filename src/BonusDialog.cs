public class BonusDialog : Dialog
{
	public static BonusDialog	Instance	= null;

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
