/*
 * A level start dialog that shows the level number, the earned stars and the booster buttons.
 * Show(level) hides TopDialog, resets used resources, stores the index and subscribes to three
 * Profile change events, each refreshing one booster button; OnDisable removes them. OnPlay
 * configures the level, fades to black, then hides the fade and calls GameAPI.LoadHog. Closing
 * shows TopDialog again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelDialog : DialogAnimated
{
	public TextMeshProUGUI		Title;
	public TextMeshProUGUI		PlayCaption;
	public TextMeshProUGUI		Description;
	public Image[]				Stars;
	public UIBoosterButton[]	Buttons;

	private static LevelDialog	_Instance;
	public static LevelDialog	Instance
	{
		get
		{
			return _Instance;
		}
	}

	/// <summary>
	/// Zero-based level index; the title shows _Index + 1, so index 0 is displayed as level 1.
	/// </summary>
	private int					_Index;

	protected override void Awake()
	{
		base.Awake();
		_Instance				= this;
	}

	private void OnDestroy()
	{
		_Instance	= null;
	}

	private void Start()
	{
		Hide();
	}

	public void Show(int level)
	{
		base.Show();
		TopDialog.Instance.Hide();
		GameOptions.ResetUsedResources();

		_Index				= level;

		Title.text			= string.Format(Localization.Get(StringName.Level), (_Index + 1).ToString());
		PlayCaption.text	= Localization.Get(StringName.PlayLocation);
		Description.text	= Localization.Get(StringName.SelectBoosters);

		LevelData data		= Profile.Data.Levels[_Index];
		for(int i = 0; i < Stars.Length; i++)
		{
			// Star i shows when data.Stars > i: with 2 stars, Stars[0] and Stars[1] show and
			// Stars[2] is hidden.
			Stars[i].gameObject.SetActive(data.Stars > i);
		}

		Setup();

		// These subscriptions are paired with the removals in OnDisable.
		Profile.ResistorChangedEvent		+= ResistorChangedHandler;
		Profile.MaxMultiplierChangedEvent	+= MaxMultiplierChangedHandler;
		Profile.StartMultiplierChangedEvent	+= StartMultiplierChangedHandler;
	}

	protected override void ForwardEndedHandler()
	{
		base.ForwardEndedHandler();

		ShowTutorial();
	}

	private void ShowTutorial()
	{
		TutorialName tutorial = Profile.Data.Tutorial;
		// Runs after the open animation ends, through ForwardEndedHandler, and only at level 4
		// during the Booster tutorial stage.
		if(Profile.Data.Level == 4 && tutorial == TutorialName.Booster)
		{
			TutorialDialog.Instance.Show();
		}
	}

	private void OnDisable()
	{
		Profile.ResistorChangedEvent		-= ResistorChangedHandler;
		Profile.MaxMultiplierChangedEvent	-= MaxMultiplierChangedHandler;
		Profile.StartMultiplierChangedEvent	-= StartMultiplierChangedHandler;
	}

	private void ResistorChangedHandler(int oldValue, int newValue)
	{
		// Fixed mapping: button 0 is the resistor, 1 the max multiplier and 2 the start
		// multiplier, so Buttons needs at least three entries.
		Buttons[0].Show();
	}

	private void MaxMultiplierChangedHandler(int oldValue, int newValue)
	{
		Buttons[1].Show();
	}

	private void StartMultiplierChangedHandler(int oldValue, int newValue)
	{
		Buttons[2].Show();
	}

	private void Setup()
	{
		for(int i = 0; i < Buttons.Length; i++)
		{
			Buttons[i].Show();
		}
	}

	public void OnClose()
	{
		CloseDialog();
	}

	protected override void CloseDialog()
	{
		Sound.Play(SoundName.Click);

		TopDialog.Instance.Show();

		base.Close();
	}

	public void OnPlay()
	{
		// Level options are set before the fade starts, so they are in place when LoadHogHandler
		// runs.
		GameOptions.SetupLevel(_Index);

		BlackDialog.Instance.Show(false, LoadHogHandler);

		Profile.PutLifeOnDeposite();
	}

	private void LoadHogHandler()
	{
		BlackDialog.Instance.Hide(false);

		GameAPI.Instance.LoadHog();
	}

	public void OnInfo()
	{
		Sound.Play(SoundName.Click);

		AboutBoosterDialog.Instance.Show();
	}
}
