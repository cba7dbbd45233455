/// <summary>
/// The VIP subscription offer. There is no billing here: the dialog only shows the offer.
/// </summary>
public class VipSubscriptionDialog : Dialog
{
	public static VipSubscriptionDialog	Instance	= null;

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
