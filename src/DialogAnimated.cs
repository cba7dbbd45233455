/// <summary>
/// Dialog that opens and closes with its animation; input is blocked while it plays.
/// </summary>
public class DialogAnimated : Dialog
{
	public SimpleAnimationComponent	Anim;

	public override void Show()
	{
		base.Show();

		UIManager.Instance.Block();
		Anim.ForwardEndedEvent	= ForwardEndedHandler;
		Anim.PlayForward();
	}

	protected virtual void ForwardEndedHandler()
	{
		Anim.ForwardEndedEvent	= null;

		UIManager.Instance.Unblock();
	}

	public void Close()
	{
		UIManager.Instance.Block();
		Anim.BackwardEndedEvent	= BackwardEndedHandler;
		Anim.PlayBackward();
	}

	private void BackwardEndedHandler()
	{
		Anim.BackwardEndedEvent	= null;

		Hide();
		UIManager.Instance.Unblock();
	}
}
