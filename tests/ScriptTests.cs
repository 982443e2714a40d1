/*
 * Checks the scripts of the built scene by sending them lines through Example.Deliver, running
 * frames with "wait", and then reading scales, shown texts, singleton flags and counts of log
 * lines. The covered scripts are the parental gate's sum, the age buttons and age arithmetic, the
 * exit and Google pop-ups, the tournament's round loading, the full-screen flag, the free-point
 * frame, and analytics and offers. Each test starts from a fresh scene, and log counts add up
 * within a test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScriptTests : SceneTest
{
	/// <summary>
	/// The sum of the two numbers the parental gate shows, which is the answer it accepts.
	/// </summary>
	static int Sum() { return int.Parse(Find<EasyFontTextMesh>("FirstNumber").Text) + int.Parse(Find<EasyFontTextMesh>("SecondNumber").Text); }

	/// <summary>
	/// Sends one OnClickNumber per character. Argument hands the method the tk2dUIItem of the
	/// object named by that digit, from the objects "0" to "9" that Build adds.
	/// </summary>
	static void Type(string answer)
	{
		foreach (char digit in answer)
			Send("AgeStore OnClickNumber " + digit);
	}

	[Fact]
	public void ParentalGateRunsTheActionOnTheRightSum()
	{
		// The pop-up starts at scale zero and is fully grown after half a second. A right sum
		// sends ageGateMethod to ageGateObject, and half a second later the pop-up is destroyed.
		Send("AgeStore OnShow");
		Send("wait 0.5");
		Assert.Equal("(1.0, 1.0, 1.0)", Find("AgeStorePopUp").transform.localScale.ToString());
		Type(Sum().ToString());
		Send("AgeStore OnClickAccept");
		Assert.Equal(1, Logged("Store received frameBuyButtonPressed"));
		Assert.True(Game.isAgeBelow);
		Send("wait 0.5");
		Assert.Null(Find("AgeStorePopUp"));
		Game.ageGateObject = Find("UI");
		Game.ageGateMethod = "LoadLoadingScene";
		Game.isAgeBelow = false;
		// OnShow is repeated until the sum has one digit, so the answer can be typed with a
		// leading zero. For a sum of 7 the keys are "0" and "7".
		do
			Send("AgeStore OnShow");
		while (Sum() > 9);
		Type("0" + Sum());
		Send("AgeStore OnClickAccept");
		Assert.Equal(1, Logged("UI received LoadLoadingScene"));
		Assert.False(Game.isAgeBelow);
	}

	[Fact]
	public void ParentalGateRunsNothingOnAWrongOrEmptyAnswerAndStillCloses()
	{
		// The first accept has an empty answer and the second is off by one. Neither reaches the
		// store, and the pop-up still closes.
		Send("AgeStore OnShow");
		Send("AgeStore OnClickAccept");
		Send("AgeStore OnShow");
		Type((Sum() + 1).ToString());
		Send("AgeStore OnClickAccept");
		Send("wait 0.5");
		Assert.Null(Find("AgeStorePopUp"));
		Assert.Equal(0, Logged("received frameBuyButtonPressed"));
		Assert.False(Game.isAgeBelow);
	}

	[Fact]
	public void ParentalGateTakesTwoDigitsAndEraseStepsBack()
	{
		Send("AgeStore OnShow");
		// The third digit is ignored, so the answer holds at most two digits. A non-digit item
		// adds nothing, and each erase removes one digit, down to empty.
		Type("123");
		Send("AgeStore OnClickNumber TutorialScreenButton");
		Assert.Equal("12", Find<EasyFontTextMesh>("Answer").Text);
		Send("AgeStore OnClickErase");
		Assert.Equal("1", Find<EasyFontTextMesh>("Answer").Text);
		Send("AgeStore OnClickErase");
		Send("AgeStore OnClickErase");
		Assert.Equal("", Find<EasyFontTextMesh>("Answer").Text);
		Type("45");
		Assert.Equal("45", Find<EasyFontTextMesh>("Answer").Text);
	}

	[Fact]
	public void AgeButtonsShowTheirValueAndDecideTheAge()
	{
		// AssignYear shows the year as it is, while AssignMonth pads to two digits, so 7 shows
		// "07". OnChangeScale narrows the sprite to 0.8 across.
		Send("1990 AssignYear 1990");
		Send("12 AssignMonth 7");
		Assert.Equal("1990", Find<EasyFontTextMesh>("1990Text").Text);
		Assert.Equal("07", Find<EasyFontTextMesh>("12Text").Text);
		Send("12 AssignMonth 12");
		Assert.Equal("12", Find<EasyFontTextMesh>("12Text").Text);
		Send("1990 OnChangeScale");
		Assert.Equal("(0.8, 1.0, 1.0)", Find<tk2dSprite>("1990").scale.ToString());
		string child = DateTime.Today.AddYears(-8).Year.ToString();
		// A birth year eight years back makes the player under 13. Born in 1990 with month 12, the
		// player is 13 or more.
		Send(child + " OnClickAge");
		Assert.True(Game.isAgeBelow);
		Send("1990 OnClickAge");
		Send("12 OnClickMonth");
		Assert.False(Game.isAgeBelow);
		Assert.Equal("12", Find<HKAgeGate>("MoreAppConfirmScreen").selectMonth);
		// Loading titleHKWorld runs Build again. The new MoreAppConfirmScreen has no year, and the
		// chosen year is kept on AgeGateCameraMap instead.
		Engine.Load("titleHKWorld");
		Send(child + " OnClickAge");
		Assert.True(Game.isAgeBelow);
		Assert.Null(Find<HKAgeGate>("MoreAppConfirmScreen").selectAge);
		Assert.Equal(child, Find<HKAgeGate>("AgeGateCameraMap").selectAge);
	}

	[Fact]
	public void AgeIsCountedInWholeYearsToToday()
	{
		// A birth year 13 years back gives 13, with no month or with this month. Next month gives
		// 12, except in December, where month % 12 + 1 wraps to 1. For example, in March month 4
		// is greater than 3, so age drops to 12. A birth year 12 years back is always below 13.
		HKAgeGate gate = Find<HKAgeGate>("AgeGateCamera");
		gate.selectAge = (DateTime.Today.Year - 13).ToString();
		gate.DiffenceinYear();
		Assert.False(Game.isAgeBelow);
		gate.selectMonth = DateTime.Today.Month.ToString();
		gate.MonthAssign();
		Assert.False(Game.isAgeBelow);
		gate.selectMonth = (DateTime.Today.Month % 12 + 1).ToString();
		gate.MonthAssign();
		Assert.Equal(DateTime.Today.Month < 12, Game.isAgeBelow);
		gate.selectAge = (DateTime.Today.Year - 12).ToString();
		gate.selectMonth = "1";
		gate.MonthAssign();
		Assert.True(Game.isAgeBelow);
	}

	[Fact]
	public void ExitPopUpGrowsWhilePausedAndShrinks()
	{
		// With time scale zero the pop-up still grows: it is part-grown after 0.2 s and full after
		// 0.5 s. OnClickYes sets Engine.quit, which ends Main's input loop.
		Time.timeScale = 0;
		Send("ExitPopUp ShowExitPopUp");
		Send("wait 0.2");
		Assert.InRange(Find("ExitPopUp").transform.localScale.x, 0.1f, 0.9f);
		Send("wait 0.3");
		Assert.Equal("(1.0, 1.0, 1.0)", Find("ExitPopUp").transform.localScale.ToString());
		Send("ExitPopUp OnClickNo");
		Send("wait 0.5");
		Assert.Equal("(0.0, 0.0, 0.0)", Find("ExitPopUp").transform.localScale.ToString());
		Send("ExitPopUp OnClickYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void FreePointsAreHiddenBelowTheAge()
	{
		// The frame is shown at first. With isAgeBelow set, one frame of the loaded Map scene
		// removes it.
		Assert.NotNull(Find("FreePointsFrame"));
		Game.isAgeBelow = true;
		Engine.Load("Map");
		Engine.Frame(Example.Step);
		Assert.Null(Find("FreePointsFrame"));
	}

	[Fact]
	public void FullScreenIsStickyImmersiveEveryFrameUntilDestroyed()
	{
		string visibility = "com.unity3d.player.UnityPlayer.currentActivity.getWindow().getDecorView().setSystemUiVisibility";
		// The value set when the scene opens is written again on the next frame after being
		// cleared. Destroying the script releases the Java object.
		Assert.Equal("4102", AndroidJavaObject.device[visibility]);
		AndroidJavaObject.device[visibility] = "0";
		Send("wait 0");
		Assert.Equal("4102", AndroidJavaObject.device[visibility]);
		UnityEngine.Object.Destroy(Find("FullScreenMode"));
		Assert.Equal(1, Logged("getDecorView() released"));
	}

	[Fact]
	public void GoogleErrorsShowTheirMessage()
	{
		// An unknown error key falls back to the misconfiguration text. The sign-in error also
		// clears canGoogleLogin, and each error sets its own text size and frame height.
		Send("GooglePopUp ShowGoogleError gamehelper_app_misconfigured");
		Assert.StartsWith("The application is incorrectly configured.", Find<EasyFontTextMesh>("GooglePopUpText").Text);
		Assert.Equal(28, Find<EasyFontTextMesh>("GooglePopUpText").Size);
		Assert.Equal(210, Find("GooglePopUpFrame").transform.position.y);
		Send("GooglePopUp ShowGoogleError no_such_error");
		Assert.StartsWith("The application is incorrectly configured.", Find<EasyFontTextMesh>("GooglePopUpText").Text);
		Send("GooglePopUp ShowGoogleError signin_other_error");
		Assert.False(Game.canGoogleLogin);
		Assert.Equal(35, Find<EasyFontTextMesh>("GooglePopUpText").Size);
		Assert.Equal(160, Find("GooglePopUpFrame").transform.position.y);
		// Closing destroys the frame, the text and the button.
		Send("GooglePopUp CloseButton");
		Assert.Null(Find("GooglePopUpFrame"));
		Assert.Null(Find("GooglePopUpText"));
		Assert.Null(Find("GooglePopUpButton"));
	}

	[Fact]
	public void TapjoyPopUpClosesItself()
	{
		// The pop-up still stands at 2.7 s of frames and is gone about 0.1 s later.
		Send("GooglePopUp ShowTapjoyPopup 50");
		Assert.Equal("Congratulations!\n You've just earned  50  Gems", Find<EasyFontTextMesh>("GooglePopUpText").Text);
		Send("wait 2.7");
		Assert.NotNull(Find("GooglePopUpFrame"));
		Send("wait 0.1");
		Assert.Null(Find("GooglePopUpFrame"));
	}

	[Fact]
	public void EachTournamentModeOpensItsFirstRoundThenPressesPlay()
	{
		// Each mode sets grantoMode to 0, 1 or 2 and clicks its first round at once. It presses
		// play only after a wait, so the play count equals mode before the wait and mode + 1 after
		// it.
		foreach (var (method, mode, level) in new[] { ("OnClickBeginner", 0, "BeginnerLevel1"), ("OnClickAdvanced", 1, "AdvancedLevel1"), ("OnClickExpert", 2, "ExpertLevel1") }) {
			Send("GrantooGameLoad " + method);
			Assert.Equal(mode, Game.grantoMode);
			Assert.Equal(1, Logged(level + " received LevelButtonClicked"));
			Assert.Equal(mode, Logged("ItemsUI(Clone) received playButtonClicked"));
			Send("wait 1");
			Assert.Equal(mode + 1, Logged("ItemsUI(Clone) received playButtonClicked"));
		}
		Assert.Equal("HelloKitty", PlayerPrefs.GetString("CurrentItem1G"));
		Assert.Equal("1", PlayerPrefs.GetString("CurrentItem3UsesG"));
		Assert.True(Game.isGrantoButtonClick);
	}

	[Fact]
	public void WithoutItemsTheTournamentButtonsAreReset()
	{
		// Once the items UI is inactive it cannot be found. The tournament then scales the button
		// to zero, removes the screen and clears the flag.
		Find("ItemsUI(Clone)").SetActive(false);
		Send("GrantooGameLoad OnClickBeginner");
		Send("wait 1");
		Assert.Equal("(0.0, 0.0, 0.0)", Find("PropellerButton").transform.localScale.ToString());
		Assert.Null(Find("SemiTransparentScreenPropller"));
		Assert.False(Game.isGrantoButtonClick);
	}

	[Fact]
	public void EachLaterSceneLoadOpensTheNextRoundAndRetryStartsAgain()
	{
		// Each later scene load opens the next round and counts it. A set quit flag stops the
		// third round and is cleared. OnRetry restarts from round one, and mode 3 matches no mode,
		// so a load clicks nothing.
		Send("GrantooGameLoad OnClickAdvanced");
		Send("wait 1");
		Application.LoadLevel("Round");
		Send("wait 0");
		Assert.Equal(1, Game.grantoCount);
		Assert.Equal(1, Logged("AdvancedLevel2 received LevelButtonClicked"));
		Assert.Equal(2, Logged("ItemsUI(Clone) received playButtonClicked"));
		Game.isQuitButtonClick = true;
		Application.LoadLevel("Round");
		Send("wait 0");
		Assert.Equal(0, Logged("AdvancedLevel3 received"));
		Assert.False(Game.isQuitButtonClick);
		Send("GrantooGameLoad OnRetry");
		Assert.Equal(0, Game.grantoCount);
		Assert.Equal(2, Logged("AdvancedLevel1 received LevelButtonClicked"));
		Assert.True(Game.isMultiPlayerButtonClick);
		int pressed = Logged("received LevelButtonClicked");
		Game.grantoMode = 3;
		Application.LoadLevel("Round");
		Send("wait 0");
		Assert.Equal(pressed, Logged("received LevelButtonClicked"));
	}

	[Fact]
	public void AnalyticsLogTheSingletonsEventButNotBelowTheAge()
	{
		// An event without parameters logs its name alone. Its name is a prefix of the logged line
		// with parameters, so the count is 2. Below the age nothing more is logged.
		Assert.Equal(1, Logged("Flurry session started with YOUR_ANDROID_FLURRY_API_KEY"));
		Game.eventName = "LevelComplete";
		Send("Social CallEvent");
		Game.reportParam = new Dictionary<string, string> { ["level"] = "3" };
		Send("Social CallEvent");
		Assert.Equal(1, Logged("Flurry event LevelComplete [level, 3]"));
		Assert.Equal(2, Logged("Flurry event LevelComplete"));
		Game.isAgeBelow = true;
		Send("Social CallEvent");
		Assert.Equal(2, Logged("Flurry event"));
	}

	[Fact]
	public void OffersReachTheOfferWall()
	{
		// Both calls reach the TapjoySample that Build set as the social script's offer wall.
		Send("Social CallOffers");
		Send("Social PayPerAction install");
		Assert.Equal(1, Logged("Tapjoy offer wall shown"));
		Assert.Equal(1, Logged("Tapjoy pay-per-action install complete"));
	}
}
