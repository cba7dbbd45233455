public class SaleDialog : Dialog
{
	public static SaleDialog	Instance	= null;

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
