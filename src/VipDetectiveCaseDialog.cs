public class VipDetectiveCaseDialog : Dialog
{
	public static VipDetectiveCaseDialog	Instance	= null;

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
