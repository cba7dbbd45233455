public class Tutorial_Safe : Dialog
{
	public static Tutorial_Safe	Instance	= null;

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
