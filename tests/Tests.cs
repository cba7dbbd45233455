/*
 * Tests drive the game scenes through Program, which loads a scene, advances time in seconds and
 * runs typed commands, then check dialog singletons, Profile, GameOptions and the Debug.Lines log.
 * Every test class derives from SceneTests, whose Start rebuilds the profile and reloads a scene,
 * so tests share static state and run one at a time. Many answers, fades and tweens finish only
 * after Frames runs, so each assertion about their results follows a Frames call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base for every scene test: resets shared state and gives short names for the dialog singletons
/// and for stepping time.
/// </summary>
public abstract class SceneTests
{
	/// <summary>
	/// Each property reads Instance on every access, so after a scene reload it reaches the new
	/// objects, and can read null once a scene is left.
	/// </summary>
	protected static LobbyDialog		Lobby	=> LobbyDialog.Instance;
	protected static MessageBoxDialog	Box		=> MessageBoxDialog.Instance;
	protected static LevelDialog		Panel	=> LevelDialog.Instance;
	protected static FortuneDialog		Fortune	=> FortuneDialog.Instance;
	protected static UIManager			UI		=> UIManager.Instance;
	/// <summary>
	/// xUnit builds a new test object per test, so Results starts empty in each one and collects
	/// callback answers in order.
	/// </summary>
	protected readonly List<bool>		Results	= new List<bool>();

	// A new profile past its tutorials, changed by setup, then the scene as the example builds it.
	protected static void Start(string scene = "Lobby", Action<ProfileData> setup = null)
	{
		// The whole profile is replaced so progress from an earlier test cannot leak into this
		// one.
		Profile.Data					= new ProfileData { Tutorial = TutorialName.Completed };
		// Setup runs before the scene loads, so the scene reads the changed data while it builds
		// its buttons and markers.
		setup?.Invoke(Profile.Data);
		// Sale off and video ready are the defaults; tests that need otherwise flip them after
		// Start.
		Profile.SaleData.Active			= false;
		AdsManager.Instance.VideoReady	= true;
		Program.Load(scene);
		// Two seconds let opening animations settle, and clearing the log afterwards leaves only
		// lines the test itself causes.
		Frames(2);
		Debug.Lines.Clear();
	}

	protected static void Frames(float seconds = 1) => Program.Frames(seconds);
	/// <summary>
	/// Goes through the same command path as the device back key.
	/// </summary>
	protected static void Back() => Program.Run("back");
}

public class FrameworkTests : SceneTests
{
	/// <summary>
	/// Every test here begins in a freshly loaded Lobby.
	/// </summary>
	public FrameworkTests() => Start();

	[Fact]
	public void HostShowsTheLobbyAndAnswersTypedTaps()
	{
		StringWriter output	= new StringWriter();
		// Main reads commands from standard input; showing level index 2 prints the title Level 3,
		// and an unknown command prints Usage.
		Console.SetIn(new StringReader("LevelDialog.Show 2\nLevelDialog.Nothing"));
		Console.SetOut(output);
		Program.Main(new string[0]);
		Assert.Contains("Title: Level 3", output.ToString());
		Assert.Contains(Program.Usage, output.ToString());
	}

	[Fact]
	public void MessageBoxOpensBlockedAndLaysOutItsParts()
	{
		float[] Widths() => new[] { Box.OkButton.GetComponent<RectTransform>().sizeDelta.x, Box.Message.rectTransform.sizeDelta.x };
		// An empty title hides the title panel; the box blocks input until its opening finishes.
		Box.Show("", "OK", "m", null, fixedWidth: true);
		Assert.True(UI.IsBlocked);
		Frames();
		Assert.False(UI.IsBlocked || Box.TitlePanel.activeSelf);
		Assert.Equal(new[] { 116f, 800 }, Widths());
		// Empty OK text hides the OK button, and an icon narrows the message area.
		Box.Show("T", "", "m", null, iconSprite: new Sprite(), fixedWidth: true);
		Assert.False(Box.OkButton.activeSelf);
		Assert.Equal(600, Widths()[1]);
		Box.Show("T", "Longer", "m", null, redCancel: true);
		Assert.Equal(new[] { 100f, 424 }, Widths());
	}

	[Fact]
	public void AnswersReachTheCallbackOnceAfterClosingAndHideAnswersNothing()
	{
		// Chain answers by opening a second box whose own answer goes into Results.
		Action<bool> chain	= ok => Box.Show("T", "OK", "m", Results.Add, ok);
		Box.Show("T", "OK", "m", chain, true);
		Box.OnOK();
		// Answers are held until the closing animation ends, so nothing arrives right after OnOK.
		Assert.Empty(Results);
		Frames();
		Box.OnFullscreen();
		Back();
		Frames();
		Box.Show("T", "OK", "m", Results.Add, allowFullscreenOK: false);
		Box.OnFullscreen();
		Back();
		Frames();
		Box.Show("T", "OK", "m", chain, true);
		Back();
		Frames();
		Box.OnFullscreen();
		Frames();
		// The final false is expected from HidedEvent: Hide closes the box without calling its
		// callback.
		Box.HidedEvent	= () => Results.Add(false);
		Box.Show("T", "OK", "m", Results.Add);
		Box.Hide();
		Frames();
		Assert.Equal(new[] { false, true, false }, Results);
	}

	[Fact]
	public void LinkBoxOpensItsUrlOnOkOnly()
	{
		Box.Show(StringName.RateMessage, StringName.RateOK, StringName.VideoCaption);
		Box.OnClose();
		Frames();
		Box.Show(StringName.RateMessage, StringName.RateOK, StringName.VideoCaption);
		Box.OnOK();
		Frames();
		// Closing and OK each log a click, but only OK logs an OpenURL.
		Assert.Equal(new[] { "Sound Click", "Sound Click", "OpenURL No video" }, Debug.Lines);
	}

	[Fact]
	public void NoVideoBoxOffersNoCancel()
	{
		Box.ShowNoVideo(Results.Add);
		// The no-video box has only one way out, so its close button is hidden.
		Assert.False(Box.CloseButton.activeSelf);
		Assert.Equal("No video right now. Try again later.", Box.Message.text);
	}

	[Fact]
	public void LoaderShowsWhileBlockedUnlessAskedNot()
	{
		UI.Block();
		Assert.True(LoaderDialog.Instance.IsVisible);
		// Unblock comes first so the second Block starts from an unblocked UI.
		UI.Unblock();
		UI.Block(false);
		Assert.False(LoaderDialog.Instance.IsVisible);
	}

	[Fact]
	public void BackClosesTheTopDialogAndFadesCallBackWhenBlack()
	{
		OptionsDialog.Instance.Show();
		// Back closes Options without raising the quit box.
		Back();
		BlackDialog.Instance.Show(false, () => Results.Add(true));
		// After 0.1 s the fade to black has not ended, so the callback has not run yet.
		Frames(0.1f);
		Assert.False(OptionsDialog.Instance.IsVisible || Box.IsVisible || Results.Any());
		Frames(0.5f);
		BlackDialog.Instance.Hide();
		Frames(0.5f);
		// The callback ran exactly once, and Hide then fades the black screen away.
		Assert.True(Results.Single() && !BlackDialog.Instance.IsVisible);
	}
}

public class LobbyTests : SceneTests
{
	/// <summary>
	/// Horizontal offset of the map content, which grows more negative as the map scrolls right.
	/// </summary>
	private static float	MapX	=> Lobby.Scroll.content.anchoredPosition.x;

	[Fact]
	public void OpeningShowsTheMapAndSnapsToTheLevelOrAWaitingReward()
	{
		// Level 5 unlocks buttons up to index 5 and locks index 6; two stars on level 0 light the
		// first two star icons only.
		Start(setup: data => { data.Level = 5; data.Levels[0].Stars = 2; });
		Assert.Equal("6", Lobby.LevelButtons[5].Number.text);
		Assert.True(Lobby.LevelButtons[0].Stars[1].activeSelf && Lobby.LevelButtons[6].Lock.activeSelf && Lobby.ChallengeButtons[0].Lock.activeSelf);
		Assert.False(Lobby.LevelButtons[0].Stars[2].activeSelf || Lobby.LevelButtons[5].Lock.activeSelf || Lobby.SaleButton.gameObject.activeSelf);
		Assert.Equal(new[] { 1500, 960 - 1500f }, new[] { Lobby.PlayerMarker.transform.localPosition.x, MapX });
		// A challenge waiting to give its reward snaps the map to 0 instead of to the level and
		// shows the top bar.
		Start(setup: data => { data.Level = 9; data.Challenges[1].State = ChallengeState.GiveReward; });
		Assert.True(Lobby.ChallengeButtons[1].Reward.activeSelf && TopDialog.Instance.IsVisible && MapX == 0);
	}

	[Fact]
	public void ScrollingMovesCloudsAndSwitchesOffPartsOutOfView()
	{
		Start();
		Program.Run("scroll 0.5");
		Assert.Equal(-1350, Lobby.Clouds.transform.localPosition.x);
		// At scroll 0.5 every optimization part is switched off; returning to 0 brings part 2
		// back.
		Assert.DoesNotContain(Lobby.OptimizationComponents, part => part.gameObject.activeSelf);
		Program.Run("scroll 0");
		Assert.True(Lobby.OptimizationComponents[2].gameObject.activeSelf);
	}

	[Fact]
	public void PlayerButtonScrollsToTheMarkerUnlessItIsNear()
	{
		Start(setup: data => data.Level = 9);
		Program.Run("scroll 0");
		Lobby.OnPlayer();
		// Scrolling to the marker blocks input until the scroll ends.
		Assert.True(UI.IsBlocked);
		Frames(2);
		Assert.Equal(960 - 2700, MapX);
		// Once the map is already near the marker, a tap starts no scroll and leaves input
		// unblocked.
		Lobby.OnPlayer();
		Assert.False(UI.IsBlocked);
	}

	[Fact]
	public void RatePromptAsksOnceAndOpensTheStore()
	{
		// The setup sets a global option rather than profile data; it still works because it runs
		// before the scene loads.
		Start(setup: data => GameOptions.ShowRateDialog = true);
		Box.OnOK();
		Frames();
		Assert.True(Profile.Data.Rated && !GameOptions.ShowRateDialog);
		Assert.Equal(new[] { "Sound Click", "OpenURL https://play.google.com/store/apps/details?id=com.example.hidden", "Analytics rated_YES" }, Debug.Lines);
	}

	[Fact]
	public void BackAsksToQuitUnlessAPanelIsUpAndYesSavesTheProfile()
	{
		// A temporary data path keeps the saved profile away from other runs.
		Application.persistentDataPath	= Directory.CreateTempSubdirectory().FullName;
		Start(setup: data => data.Level = 7);
		TopDialog.Instance.Panels[0].Show();
		// With a top panel open, Back closes the panel instead of asking to quit.
		Back();
		Frames();
		Assert.False(Box.IsVisible);
		TopDialog.Instance.Panels[0].Hide();
		Back();
		Frames();
		Box.OnOK();
		Frames();
		// Clearing Profile.Data and reading Level 7 back checks that Yes saved the profile before
		// quitting.
		Profile.Data	= null;
		Assert.Equal(7, Profile.Data.Level);
		Assert.Contains("Quit", Debug.Lines);
	}

	[Fact]
	public void ButtonsOpenTheirDialogs()
	{
		Start();
		Profile.SaleData.Active	= true;
		Lobby.OnOptions();
		Lobby.OnSaleButtonClick();
		// Without a subscription the VIP button opens the subscription dialog, and with one it
		// opens the case dialog.
		Lobby.OnVipSubscription();
		Profile.Data.VipSubscription	= true;
		Lobby.OnVipSubscription();
		Assert.True(OptionsDialog.Instance.IsVisible && SaleDialog.Instance.IsVisible && VipSubscriptionDialog.Instance.IsVisible && VipDetectiveCaseDialog.Instance.IsVisible);
		// OnMenu toggles the sale button: the first call hides it and the second restores it.
		Lobby.OnMenu();
		Assert.False(Lobby.SaleButton.gameObject.activeSelf);
		Lobby.OnMenu();
		Lobby.OnMetagame();
		Frames();
		Assert.False(Lobby.IsVisible || !Lobby.SaleButton.gameObject.activeSelf);
	}

	[Fact]
	public void SaleAndVipEventsUpdateTheirButtons()
	{
		Start(setup: data => data.VipSubscription = true);
		Profile.SaleData.Active	= true;
		// Changes made after the lobby is built reach its buttons through events; 60 seconds shows
		// as 00:01:00.
		Profile.TimeToVipCase	= 60;
		Assert.True(Lobby.SaleButton.gameObject.activeSelf);
		Assert.Equal("00:01:00", Lobby.VipPanel.Timer.text);
	}

	[Fact]
	public void TutorialsShowInTurn()
	{
		// With no tutorial seen, the first one shows and the profile moves on to the Booster step.
		Start(setup: data => data.Tutorial = TutorialName.None);
		Assert.True(TutorialDialog.Instance.Tutorials[0].activeInHierarchy && Profile.Data.Tutorial == TutorialName.Booster);
		Start(setup: data => { data.Level = 5; data.Tutorial = TutorialName.Upgrade; });
		Assert.True(TutorialDialog.Instance.Tutorials[2].activeInHierarchy);
		// Three stars on level 0 at level 9 bring up the safe tutorial and keep the map at 0.
		Start(setup: data => { data.Level = 9; data.Levels[0].Stars = 3; });
		Assert.True(Tutorial_Safe.Instance.IsVisible && Profile.Data.TutorialSafe && MapX == 0);
	}
}

public class LevelTests : SceneTests
{
	[Fact]
	public void ShowOpensThePanelForTheLevel()
	{
		Start(setup: data => { data.Level = 4; data.Tutorial = TutorialName.Booster; data.Levels[4].Stars = 2; });
		GameOptions.UsedBoosters[0]	= true;
		// Showing the panel clears the boosters chosen earlier and hides the top bar; the booster
		// tutorial appears only after a frame.
		Panel.Show(4);
		Assert.Equal("Level 5", Panel.Title.text);
		Assert.True(Panel.Stars[1].gameObject.activeSelf);
		Assert.False(Panel.Stars[2].gameObject.activeSelf || TopDialog.Instance.IsVisible || GameOptions.UsedBoosters[0] || TutorialDialog.Instance.IsVisible);
		Frames();
		Assert.True(TutorialDialog.Instance.IsVisible);
	}

	[Fact]
	public void BoosterTapsToggleOnlyOwnedBoosters()
	{
		Start(setup: data => data.Resistor = 1);
		Panel.Show(0);
		// One owned booster 0 can be selected; booster 1 is not owned, so its tap changes nothing.
		Panel.Buttons[0].OnClick();
		Panel.Buttons[1].OnClick();
		Assert.Equal(new[] { true, false, false }, GameOptions.UsedBoosters);
		Panel.Buttons[0].OnClick();
		// Raising MaxMultiplier updates the count on button 1 through an event.
		Profile.MaxMultiplier	= 4;
		Assert.False(GameOptions.UsedBoosters[0] || Panel.Buttons[0].Selected.activeSelf);
		Assert.Equal("4", Panel.Buttons[1].Count.text);
	}

	[Fact]
	public void PlayKeepsTheLevelDepositsALifeAndLoadsIt()
	{
		Start(setup: data => data.Resistor = 1);
		Panel.Show(3);
		Panel.Buttons[0].OnClick();
		Panel.OnPlay();
		// Play takes a life at once, before the level scene loads.
		Assert.Equal(4, Profile.Data.Lives);
		Frames();
		Assert.True(GameOptions.Level == 3 && GameOptions.UsedBoosters[0]);
		Assert.Contains("Scene Hog is not in these files", Debug.Lines);
	}

	[Fact]
	public void BackClosesThePanelAndBringsTheTopBarBack()
	{
		Start();
		// The frame lets the panel finish opening, so Back acts on the panel and not on the lobby.
		Panel.Show(2);
		Frames();
		Back();
		Frames();
		Assert.False(Panel.IsVisible || Box.IsVisible);
		Assert.True(TopDialog.Instance.IsVisible);
	}

	[Fact]
	public void InfoOpensTheBoosterInfo()
	{
		Start();
		Panel.OnInfo();
		Assert.True(AboutBoosterDialog.Instance.IsVisible);
	}
}

public class FortuneTests : SceneTests
{
	/// <summary>
	/// Every test here begins in a freshly loaded Fortune scene.
	/// </summary>
	public FortuneTests() => Start("Fortune");

	[Fact]
	public void OpeningLaysTheSlotsAroundTheWheel()
	{
		// Slot 3 sits on the wheel circle; positions are compared to three decimal places.
		Assert.Equal(218 * Mathf.Sin(-126 * Mathf.Deg2Rad), Fortune.Items[3].transform.localPosition.y, 3);
		Assert.Equal("250", Fortune.Items[3].Amount.text);
		Assert.Equal(new[] { Color.white, UIOptions.WheelBrown }, new[] { Fortune.Items[2].Background.color, Fortune.Items[1].Background.color });
		Assert.False(BlackDialog.Instance.IsVisible);
	}

	[Fact]
	public void OnlyAWatchedVideoSpinsToTheAwardedSlot()
	{
		AdsManager.Instance.VideoReady	= false;
		// Without a ready video the wheel does not spin and no award opens.
		Fortune.OnRotate();
		Frames(2);
		Assert.False(FortuneAwardDialog.Instance.IsVisible);
		int slot							= -1;
		Fortune.Wheel.RotationEndedEvent	= index => slot = index;
		AdsManager.Instance.VideoReady		= true;
		Fortune.OnRotate();
		// Both buttons stay disabled while the wheel spins.
		Assert.False(Fortune.RotateButton.interactable || Fortune.CloseButton.interactable);
		Frames(2);
		// The award caption is the config name of the slot reported by RotationEndedEvent.
		Assert.Equal(DataBase.MetagameConfig.GetFortuneConfigItem(slot).Name, FortuneAwardDialog.Instance.Caption.text);
	}

	[Fact]
	public void ClosingTheAwardBringsTheWheelBackForTheNextSpin()
	{
		Fortune.OnRotate();
		Frames(2);
		FortuneAwardDialog.Instance.OnClose();
		// Closing the award enables both buttons again, so a second spin can run.
		Assert.True(Fortune.RotateButton.interactable && Fortune.CloseButton.interactable);
		Frames();
		Fortune.OnRotate();
		Frames(2);
		Assert.True(FortuneAwardDialog.Instance.IsVisible && !UI.IsBlocked);
	}

	[Fact]
	public void CloseFadesToTheLobbyUnlessTheButtonIsHidden()
	{
		Fortune.CloseButton.gameObject.SetActive(false);
		// With the close button hidden, OnClose does nothing and logs nothing.
		Fortune.OnClose();
		Assert.Empty(Debug.Lines);
		Fortune.CloseButton.gameObject.SetActive(true);
		Back();
		Frames();
		// Back fades to the lobby, after which the Fortune instance reads null.
		Assert.True(Fortune == null && Lobby.IsVisible);
	}
}
