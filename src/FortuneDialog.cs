/*
 * A fortune wheel dialog: on Start it fades in over the black overlay, places the reward items
 * around the wheel and shows them in the gold style. OnRotate asks for a rewarded video, and only
 * a successful video calls Rotate. Rotate disables both buttons, hides the arrow and spins the
 * wheel. The landing index selects the config item shown in FortuneAwardDialog. When that dialog
 * hides, ShowGold blocks input and plays the wheel animation forward, restyles the items at its
 * end, then plays it backward and unblocks. Closing fades to black and loads the lobby.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FortuneDialog : Dialog
{
	public Button	RotateButton;
	public Button	CloseButton;

	public Wheel	Wheel;

	public SimpleAnimationComponent ArrowAnim;
	public TextMeshProUGUI			ArrowCaption;
	public CanvasGroup				ArrowCanvasGroup;

	public UIDailyRewardItem[]		Items;

	public SimpleAnimationComponent	TopPanel;

	public Sprite					AdVideo;
	public Sprite[]					ResourceSprite;

	public float	StartAngle		= -18.0f;
	public float	AngleStep		= -36.0f;
	public float	Radius			= 218.0f;

	/// <summary>
	/// Set in Awake and cleared in OnDisable, so Instance is null whenever the dialog object is
	/// disabled.
	/// </summary>
	private static FortuneDialog	_Instance;
	public static FortuneDialog		Instance
	{
		get
		{
			return _Instance;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		_Instance			= this;
	}

	private void OnDisable()
	{
		_Instance	= null;
	}

	private void Start()
	{
		Show();
	}

	public override void Show()
	{
		base.Show();

		BlackDialog.Instance.Show(true, BlackDialogHandler);

		for(int i = 0; i < Items.Length; i++)
		{
			Color color				= (i % 2 == 0) ? Color.white : UIOptions.WheelBlue;
			FortuneItemConfig item	= DataBase.MetagameConfig.GetFortuneConfigItem(i);
			// Item i sits at StartAngle + i * AngleStep, so with the defaults item 0 is at -18,
			// item 1 at -54 and item 2 at -90 degrees; even slots are white and odd slots are
			// blue.
			Items[i].Setup(StartAngle + i * AngleStep, Radius, item, color);
		}

		ArrowCaption.text	= Localization.Get(StringName.FortuneWheelSpinForFree);

		ArrowAnim.Anim.Play();

		// Runs after the positional setup, so odd slots end up brown rather than the blue set just
		// above.
		SetupGold();

		TopPanel.PlayForward();
    }

    private void BlackDialogHandler()
	{
		BlackDialog.Instance.Hide();
	}

	private void ShowGold()
	{
		PlayGoldArrowAnim();

		// This block stays in place until ShowGoldBackwardEndHandler calls Unblock after both
		// animation halves.
		UIManager.Instance.Block(false);
		// The handler unsubscribes itself, so each forward run triggers it once.
		Wheel.Anim.ForwardEndedEvent	+= ShowGoldForwardEndHandler;
		Wheel.Anim.PlayForward();
	}

	private void ShowGoldForwardEndHandler()
	{
		Wheel.Anim.ForwardEndedEvent	-= ShowGoldForwardEndHandler;

		// The restyle happens between the forward and backward halves of the wheel animation.
		SetupGold();

		Wheel.Anim.BackwardEndedEvent	+= ShowGoldBackwardEndHandler;
		Wheel.Anim.PlayBackward();
	}

	private void SetupGold()
	{
		for(int i = 0; i < Items.Length; i++)
		{
			Color color				= (i % 2 == 0) ? Color.white : UIOptions.WheelBrown;
			FortuneItemConfig item	= DataBase.MetagameConfig.GetFortuneConfigItem(i);
			Items[i].Setup(item, color);
		}

		Wheel.SetupGold();

		PlayGoldArrowAnim();
	}

	private void PlayGoldArrowAnim()
	{
		// Re-enables the buttons that Rotate disabled.
		RotateButton.interactable			= true;
		CloseButton.interactable			= true;

		ArrowAnim.gameObject.SetActive(true);
		ArrowCanvasGroup.alpha				= 1;

		ArrowCaption.text					= Localization.Get(StringName.FortuneWheelSpinForFree);
		ArrowAnim.Anim.Stop();
		ArrowAnim.SetAnimation("fortune_wheel_arrow");
		ArrowAnim.Anim.Play();
	}

	private void ShowGoldBackwardEndHandler()
	{
		Wheel.Anim.BackwardEndedEvent	-= ShowGoldBackwardEndHandler;
		UIManager.Instance.Unblock();
	}

    private void ShowSilverForwardEndHandler()
    {
        Wheel.Anim.ForwardEndedEvent -= ShowSilverForwardEndHandler;

        for (int i = 0; i < Items.Length; i++)
        {
            Color color = (i % 2 == 0) ? Color.white : UIOptions.WheelBlue;
            FortuneItemConfig item = DataBase.MetagameConfig.GetFortuneConfigItem(i);
            Items[i].Setup(item, color);
        }

        Wheel.SetupSilver();

        RotateButton.interactable = true;
        CloseButton.interactable = true;
        ArrowAnim.gameObject.SetActive(false);

        Wheel.Anim.BackwardEndedEvent += ShowSilverBackwardEndHandler;
        Wheel.Anim.PlayBackward();
    }

    private void ShowSilverBackwardEndHandler()
    {
        Wheel.Anim.BackwardEndedEvent -= ShowSilverBackwardEndHandler;
        UIManager.Instance.Unblock();

        Rotate();
    }

    public void OnClose()
	{
		CloseDialog();
	}

	protected override void CloseDialog()
	{
		if(!CloseButton.gameObject.activeInHierarchy)
		{
			return;
		}

		Sound.Play(SoundName.Click);

		// Fades to black, and the lobby loads from the fade callback.
		BlackDialog.Instance.Show(false, LoadLobbyHandler);
	}

	private void VideoCallback(bool result)
	{
		// A failed or skipped video leaves the wheel unspun and the buttons as they were.
		if(result)
		{
			Rotate();
		}
	}

    private void NoAwardCallback(bool result)
    {
		if (!AdsManager.Instance.IsRewardedVideoReady())
		{
			BlackDialog.Instance.Show(false, LoadLobbyHandler);
		}
	}

    private void LoadLobbyHandler()
	{
		CleanupLoader.LoadLobby();
	}

    public void OnRotate()
	{
		Sound.Play(SoundName.Click);

		AdsManager.Instance.ShowRewardedVideo(VideoCallback);
	}

	private void Rotate()
	{
		// Both buttons stay disabled for the whole spin. Closing the award dialog brings the gold
		// wheel back, which enables them again.
		RotateButton.interactable	= false;
		CloseButton	.interactable	= false;

		ArrowAnim.Anim.Stop();
		ArrowAnim.SetAnimation("fortune_wheel_arrow_hide");
		ArrowAnim.Anim.Play();

		// Subscribed before the spin starts and removed in the handler, so each spin reports its
		// landing once.
		Wheel.RotationEndedEvent	+= RotationEndedHandler;
		Wheel.Rotate();
	}

	private void RotationEndedHandler(int index)
	{
		Wheel.RotationEndedEvent	-= RotationEndedHandler;

		// The wheel's landing index is also the config index used to lay out Items[i].
		FortuneItemConfig item		= DataBase.MetagameConfig.GetFortuneConfigItem(index);
		FortuneAwardDialog.Instance.Show(item.Name, item.Amount);
		// Plain assignment replaces any earlier HidedEvent handler, so closing the award dialog
		// runs only ShowGold.
		FortuneAwardDialog.Instance.HidedEvent	= ShowGold;
	}
}
