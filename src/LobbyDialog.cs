using TMPro;
using UnityEngine;
using UnityEngine.UI;

using Facebook.MiniJSON;

public class LobbyDialog : Dialog
{
	public UILevelButton[]			LevelButtons;
	public UIChallengeButton[]		ChallengeButtons;

	public UIPlayerButton			PlayerButton;
	public UIPlayerMarker			PlayerMarker;

	public UIUpgradeButton			UpgradeButton;
	public UIFortuneButton			FortuneButton;
	public UIBonusButton			BonusButton;

	public ScrollRect				Scroll;
	public UIJourneyAward			Award;

	public UISaleButton				SaleButton;
	public UIVipPanel				VipPanel;

	public Clouds					Clouds;
	public float					CloudsParalax			= 1;

	public UIOptimizationComponent[]OptimizationComponents;
	private Vector3					_ScrollMin;
	private Vector3					_ScrollMax;

	private static LobbyDialog		_Instance;
	public static LobbyDialog		Instance
	{
		get
		{
			return _Instance;
		}
	}

	public System.Action			TutorialMetagameEvent;

	private bool					_MenuShown;

	protected override void Awake()
	{
		base.Awake();
		_Instance				= this;
	}

	private void OnDestroy()
	{
		_Instance				= null;
	}

	private void Start()
	{
		base.Hide();

		Vector3[] corners		= new Vector3[4];
		Scroll.GetComponent<RectTransform>().GetWorldCorners(corners);
		_ScrollMin				= corners[0];
		_ScrollMax				= corners[2];

		Scroll.onValueChanged	.AddListener(ScrollRectCallback);
	}

	private void ScrollRectCallback(Vector2 value)
	{
		float posX				= value.x * Scroll.content.sizeDelta.x;
		Clouds.Scroll(CloudsParalax * posX);

		// Optimization
		Vector3 offset			= -Scroll.content.anchoredPosition;
		for(int i = 0; i < OptimizationComponents.Length; i++)
		{
			OptimizationComponents[i].Scroll(_ScrollMin + offset, _ScrollMax + offset);
		}
	}

	public override void Show()
	{
		if(IsVisible)
		{
			return;
		}

		base.Show();

		Setup();

		TopDialog.Instance.Show(true);

		TryShowRateMessageBox();

		SnapScrollList();

		ShowTutorial();
		TryShowSafeTutorial();

		ScrollRectCallback(new Vector2(Scroll.horizontalNormalizedPosition, 0));

		BlackDialog.Instance.Show(true, BlackDialogHandler);
    }

	private void TryShowSafeTutorial()
    {
		
		if(!Profile.Data.TutorialSafe &&
		   Profile.Data.Challenges[0].State == ChallengeState.None &&
		   Profile.Stars >= DataBase.MetagameConfig.Challenges[0].StarsToUnlock &&
		   !HasOnTopWindows()
		)
		{
			Profile.Data.TutorialSafe = true;
			Vector3 pos = Instance.ChallengeButtons[0].transform.position;
			Scroll.content.anchoredPosition = GetTargetScrollPosition(pos);
			Tutorial_Safe.Instance.Show();
		}
	}
	
	private void SnapScrollList()
	{
		Vector3 pos				= Vector3.zero;
		
		int index				= -1;
		for(int i = 0; i < Profile.Data.Challenges.Count; i++)
		{
			if(Profile.Data.Challenges[i].State == ChallengeState.GiveReward)
			{
				index			= i;
				break;
			}
		}

		if(index != -1)
		{
			pos					= Instance.ChallengeButtons[index].transform.position;
		}
		else
		{
			pos					= Instance.LevelButtons[Profile.Data.Level].transform.position;
		}

		Scroll.content.anchoredPosition	= GetTargetScrollPosition(pos);
	}

	private Vector2 GetTargetScrollPosition(Vector3 targetPos)
	{
		Vector2 minPos				= Scroll.transform.InverseTransformPoint(Scroll.content.position) - Scroll.transform.InverseTransformPoint(targetPos);
		Vector2 maxPos				= Scroll.transform.InverseTransformPoint(Scroll.content.position) - Scroll.transform.InverseTransformPoint(targetPos - new Vector3(Globals.ScreenAspect * Camera.main.orthographicSize * 2, 0, 0));
		minPos.y					= Scroll.content.anchoredPosition.y;
		minPos.x					= 0.5f * (minPos.x + maxPos.x);
		minPos.x					= Mathf.Min(0, minPos.x);
		return						minPos;
	}

	public void OnPlayer()
	{
		Sound.Play(SoundName.Click);

		Vector3 targetPos			= PlayerMarker.transform.position;
		float targetX				= GetTargetScrollPosition(targetPos).x;
		AnimateScrollList(targetX);
	}

	private void AnimateScrollList(float targetPos)
	{
		float content				= Scroll.content.anchoredPosition.x;

		if(Mathf.Abs(targetPos - content) < 100)
		{
			return;
		}

		float time					= Mathf.Clamp(Mathf.Abs(targetPos - content) / 1000f, 0.1f, 2f);

		UIManager.Instance.Block(false);
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash("from", content, "to", targetPos, "onupdatetarget", gameObject, "onupdate", "UpdatePositionCallback", "time", time, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "CompleteCallback"));
	}

	private void UpdatePositionCallback(float x)
	{
		Vector2 anchoredPosition	= Scroll.content.anchoredPosition;
		anchoredPosition.x			= x;
		Scroll.content.anchoredPosition	= anchoredPosition;
	}

	private void CompleteCallback()
	{
		UIManager.Instance.Unblock();
	}

	private void AppResumedHandler()
	{
	}

	private void TryShowRateMessageBox()
	{
		if(GameOptions.ShowRateDialog)
		{
			GameOptions.ShowRateDialog		= false;
			MessageBoxDialog.Instance.Show(Localization.Get(StringName.RateTitle), Localization.Get(StringName.RateOK), Localization.Get(StringName.RateMessage), RateMessageBoxCallback, true);
		}
	}

	private void RateMessageBoxCallback(bool result)
	{
		if(result)
		{
			Profile.Data.Rated					= true;

			string url							= "https://play.google.com/store/apps/details?id=com.example.hidden";
			#if UNITY_IOS
			url									= "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
			#endif

            Application.OpenURL(url);
		}

		CustomAnalytics.Log("rated" + (result ? "_YES" : "_NO"));
	}

	private void ShowTutorial()
	{
		if(!TutorialDialog.CanShowTutorial())
		{
			return;
		}

		TutorialName tutorial				= Profile.Data.Tutorial;
		if(tutorial == TutorialName.None || (Profile.Data.Level == 5 && tutorial == TutorialName.Upgrade))
		{
			TutorialDialog.Instance.Show();
		}
	}

    private void OnEnable()
    {
        Subscribe();
    }

    private void OnDisable()
    {
        Unsubscribe();
    }

    private void Subscribe()
	{
		Profile.SaleData.ShowHideEvent		+= ShowHideHandler;
		Profile.VipCaseUpdatedEvent			+= VipCaseUpdatedHandler;
		HelperManager.Instance.AppResumedEvent	+= AppResumedHandler;
	}

	private void Unsubscribe()
	{
		Profile.SaleData.ShowHideEvent		-= ShowHideHandler;
		Profile.VipCaseUpdatedEvent			-= VipCaseUpdatedHandler;
		HelperManager.Instance.AppResumedEvent	-= AppResumedHandler;
	}

	private void BlackDialogResearchDialog()
	{
		BlackDialog.Instance.Hide(false);
		base.Hide();
	}

	private void NotificationChangedHandler(bool value)
	{
		UpdateMenuButton();
	}

	private void UpdateMenuButton()
	{
	}
	
	private void ShowHideHandler(bool show)
	{
		SaleButton.Show();

		if(_MenuShown)
		{
			_MenuShown					= false;
		}
	}

	private void AchievementCompletedHandler(AchievementType achievementType, int level, int reward)
	{
	}

	private void BlackDialogHandler()
	{
		BlackDialog.Instance.Hide();
	}

    public override void Hide()
    {
        base.Hide();

		if(HidedEvent != null)
		{
			HidedEvent();
		}
    }

    private void Setup()
	{
		_MenuShown				= false;

		PlayerButton		.Show();
		PlayerMarker		.Show();

		UpgradeButton		.Show();
		FortuneButton		.Show();
		BonusButton			.Show();
		SaleButton			.Show();

		for(int i = 0; i < LevelButtons.Length; i++)
		{
			LevelButtons[i].Show(i);
		}

		for(int i = 0; i < ChallengeButtons.Length; i++)
		{
			ChallengeButtons[i].Show(i);
		}
	}

	public void OnMetagame()
	{
		if(TutorialMetagameEvent != null)
		{
			TutorialMetagameEvent();
		}

		Sound.Play(SoundName.Click);

		BlackDialog.Instance.Show(false, MetagameHandler);
	}

	private void MetagameHandler()
	{
		Hide();
	}

	public void OnSaleButtonClick()
	{
		Sound.Play(SoundName.Click);
		SaleDialog.Instance.Show();
	}

	public void OnMenu()
	{
		Sound.Play(SoundName.Click);

		_MenuShown				= !_MenuShown;
		if(_MenuShown)
		{
			SaleButton.Hide();
		}
		else
		{
			SaleButton.Show();
		}
	}

	public void OnOptions()
	{
		Sound.Play(SoundName.Click);

		OptionsDialog.Instance.Show();
	}

	protected override void CloseDialog()
	{
		if(HasOnTopWindows())
		{
			return;
		}

		for(int i = 0; i < TopDialog.Instance.Panels.Length; i++)
		{
			if(TopDialog.Instance.Panels[i].IsVisible)
			{
				return;
			}
		}

		Sound.Play(SoundName.Click);

		string title							= Localization.Get(StringName.ExitDialogueTitle);
		string message							= Localization.Get(StringName.ExitDialogueDescription);
		string ok								= Localization.Get(StringName.Yes);

		MessageBoxDialog.Instance.Show(title, ok, message, QuitHandler, true);
    }

	private bool HasOnTopWindows()
	{
		if(MessageBoxDialog.Instance.IsVisible					||
			OptionsDialog.Instance.IsVisible					||
			ChallengeDialog.Instance.IsVisible					||
			SaleDialog.Instance.IsVisible						||
			VipDetectiveCaseDialog.Instance.IsVisible			||
			UpgradeDialog.Instance.IsVisible					||
			LevelDialog.Instance.IsVisible						||
			BonusDialog.Instance.IsVisible)
		{
			return true;
		}

		for(int i = 0; i < TutorialDialog.Instance.Tutorials.Length; i++)
		{
			if(TutorialDialog.Instance.Tutorials[i] != null && TutorialDialog.Instance.Tutorials[i].gameObject.activeInHierarchy)
			{
				return true;
			}
		}
        return false;
	}

    private void QuitHandler(bool result)
	{
		if(result)
		{
			Profile.Save(true);
			Application.Quit();
		}
	}

	public void OnVipSubscription()
	{
		Sound.Play(SoundName.Click);
		if (!Profile.Data.VipSubscription)
		{
			VipSubscriptionDialog.Instance.Show();
		}
		else if(Profile.Data.TimeToVipCase == 0)
		{
			VipDetectiveCaseDialog.Instance.Show();
		}
		else
		{
			// Everything is cool
		}
	}

	private void VipCaseUpdatedHandler()
	{
		if(Profile.Data.TimeToVipCase == 0 || !Profile.Data.VipSubscription)
        {
			return;
        }

		VipPanel.UpdateTimer();
	}
}
