/*
 * A modal message box with an optional title, an OK button, a close or red cancel button and an
 * icon. Show sets these up and plays the forward animation, blocking input until
 * ForwardEndedHandler unblocks it. OK, close and Hide each play the backward animation under a
 * block. When it ends, the box hides and then calls the stored callback with true (OK) or false
 * (close), or raises HidedEvent (Hide). Animation events are assigned with = so only the latest
 * handler runs.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxDialog : Dialog
{
	public static MessageBoxDialog	Instance						= null;

	public SimpleAnimationComponent	Anim;
	public GameObject				TitlePanel;
	public TextMeshProUGUI			Title;
	public GameObject				OkButton;
	public TextMeshProUGUI			OkCaption;
	public TextMeshProUGUI			Message;
	public GameObject				CloseButton;
	public GameObject				RedCancelButton;
	public TextMeshProUGUI			RedCancelCaption;
	public Image					Icon;
	public HorizontalLayoutGroup	MessageGroup;
	public TMP_LinkSelector 		LinkSelector;
	public GameObject				IconBorder;

	/// <summary>
	/// The OK button's authored width, read in Start and restored when a red cancel button shares
	/// the row.
	/// </summary>
	private float					_OkButtonSize					= 0;
	private string					_Url							= null;

	private System.Action<bool>		_Callback						= null;

	/// <summary>
	/// CloseDialog dismisses the box only when one of these is set; otherwise the back action is
	/// ignored.
	/// </summary>
	private bool					_Cancel							= false;
	private bool					_RedCancel						= false;

	private bool					_AllowFullscreenOK				= true;

	protected override void Awake()
	{
		base.Awake();
		Instance						= this;
	}

	private void OnDestroy()
	{
		Instance						= null;
	}

	private void Start()
	{
  		RectTransform rectTransform		= OkButton.GetComponent<RectTransform>();
		_OkButtonSize					= rectTransform.sizeDelta.x;

		base.Hide();
	}

	/// <summary>
	/// Dismisses the box without invoking _Callback; HideEndedHandler raises HidedEvent instead.
	/// </summary>
	public override void Hide()
	{
		UIManager.Instance.Block();

		Anim.BackwardEndedEvent			= HideEndedHandler;
		Anim.PlayBackward();
	}

	/// <summary>
	/// Shows a box with no title and a cancel button; OK opens the localized link through
	/// UrlCallback.
	/// </summary>
	public void Show(StringName text, StringName ok, StringName link)
	{
		_Url							= Localization.Get(link);

		Show(null, Localization.Get(ok), Localization.Get(text), UrlCallback, true);
	}

	private void UrlCallback(bool result)
	{
		if(result)
		{
			Application.OpenURL(_Url);
		}
	}

	public void Show(string title, string ok, string message, System.Action<bool> callback, bool cancel = false, Sprite iconSprite = null, bool border = true, int fontSize = 30, bool fixedWidth = false, bool allowFullscreenOK = true, bool redCancel = false, string redCancelCaption = null)
	{
		base.Show();

		_AllowFullscreenOK				= allowFullscreenOK;

		if(string.IsNullOrEmpty(title))
		{
			TitlePanel.SetActive(false);
		}
		else
		{
			TitlePanel.SetActive(true);
			Title.text					= title;
		}

		if(string.IsNullOrEmpty(ok))
		{
			OkButton.SetActive(false);
		}
		else
		{
			OkButton.SetActive(true);
			OkCaption.text				= ok;

			RectTransform rectTransform	= OkButton.GetComponent<RectTransform>();
			if(redCancel)
			{
				rectTransform.sizeDelta	= new Vector2(_OkButtonSize, rectTransform.sizeDelta.y);
			}
			else
			{
				// Forces a mesh rebuild so that bounds reflect the caption set just above.
				OkCaption.ForceMeshUpdate();

				Bounds bounds			= OkCaption.bounds;
				// The OK width fits its caption plus 80: a caption 120 units wide gives a 200-unit
				// button.
				rectTransform.sizeDelta	= new Vector2(bounds.size.x + 80, rectTransform.sizeDelta.y);
			}
		}

		Icon			.gameObject.SetActive(iconSprite != null);
		Icon			.sprite		= iconSprite;

		IconBorder								.gameObject.SetActive(border);
		Message									.text		= message;

        if (Message.fontSize != fontSize)
        { 
		    Message										.fontSize = fontSize;
        }
		if(fixedWidth)
		{
			MessageGroup							.childControlWidth = false;
			Vector2			size												= Message.rectTransform.sizeDelta;
			// Fixed layout: 800 wide without an icon, 600 with one, with word wrapping on.
			size.x										= iconSprite == null ? 800 : 600;
			Message.rectTransform.sizeDelta				= size;

			Message									.enableWordWrapping = true;
		}
		else
		{
			Vector2			size												= Message.rectTransform.sizeDelta;
			// Free layout: starts at 424, lets the layout group control the width and turns
			// wrapping off.
			size.x										= 424;
			Message.rectTransform.sizeDelta				= size;

			MessageGroup							.childControlWidth = true;
			Message.enableWordWrapping				= false;
		}


		_Callback										= callback;

		_Cancel											= cancel;
		_RedCancel										= redCancel;
		CloseButton										.gameObject.SetActive(_Cancel);
		RedCancelButton									.gameObject.SetActive(_RedCancel);

		// A null caption keeps whatever text the red cancel button already has.
		if(redCancelCaption != null)
		{
			RedCancelCaption							.text = redCancelCaption;
		}

		Anim.ForwardEndedEvent							= ForwardEndedHandler;
		Anim.PlayForward();

		// Released in ForwardEndedHandler once the open animation completes.
		UIManager.Instance								.Block();
	}

	private void ForwardEndedHandler()
	{
		Anim.ForwardEndedEvent							= null;

		UIManager.Instance.Unblock();
	}

	protected override void CloseDialog()
	{
		if(_Cancel || _RedCancel)
		{
			OnClose();
		}
 	}

	public void OnClose()
	{
		Sound.Play(SoundName.Click);

		UIManager.Instance.Block();

		Anim.BackwardEndedEvent = CloseEndedHandler;
		Anim.PlayBackward();
	}

	private void CloseEndedHandler()
	{
		UIManager.Instance.Unblock();
		Anim.BackwardEndedEvent							= null;
		base.Hide();

		// The callback is cleared before it runs, so each show reports at most one result.
		System.Action<bool> callback					= _Callback;
		_Callback										= null;
		if(callback != null)
		{
			// The close path reports false to the caller.
			callback(false);
		}
	}

	private void HideEndedHandler()
	{
		UIManager.Instance.Unblock();
		Anim.BackwardEndedEvent							= null;
    	
		base.Hide();

		if(HidedEvent != null)
		{
			HidedEvent();
		}
	}

	public void OnOK()
	{
		Sound.Play(SoundName.Click);

		UIManager.Instance.Block();
		Anim.BackwardEndedEvent							= OKEndedHandler;
		Anim.PlayBackward();
	}

	private void OKEndedHandler()
	{
		UIManager.Instance.Unblock();
		Anim.BackwardEndedEvent							= null;
		base.Hide();

		System.Action<bool> callback					= _Callback;
		_Callback										= null;
		if(callback != null)
		{
			// The OK path reports true, clearing the callback in the same way as the close path.
			callback(true);
		}
	}

	public void OnFullscreen()
	{
		// A background tap does nothing when a cancel button is shown; otherwise it acts as OK if
		// allowed.
		if(_Cancel)
		{
		}
		else if(_AllowFullscreenOK)
		{
			OnOK();
		}
	}

	public void ShowNoVideo(System.Action<bool> callback)
	{
		// No cancel and fixed width, so only OK or a background tap closes this box.
		Instance.Show(Localization.Get(StringName.VideoCaption), Localization.Get(StringName.VideoButton), Localization.Get(StringName.VideoMessage), callback, false, null, true, 30, true);
	}
}
