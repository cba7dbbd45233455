public class ChallengeDialog : Dialog
{
	public static ChallengeDialog	Instance	= null;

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
