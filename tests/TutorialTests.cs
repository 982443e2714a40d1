/*
 * Drives the tutorial level through messages sent to its object and checks the visible results:
 * which prompts and backgrounds exist, Time.timeScale, text on TutorialMessages, loaded level
 * names, saved PlayerPrefs and counts of log lines. Each test starts from the scene that SceneTest
 * provides and relies only on what its own sends change. The device tests set Screen.width and
 * Screen.height before sending DeviceR or OnRestart, because the platform, the stage and the level
 * are chosen from those values.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
	/// <summary>
	/// The trailing space separates the target object's name from the message name and its argument
	/// in each Send.
	/// </summary>
	const string Level = "TutorialMapDemoLevel ";

	[Fact]
	public void AwakePutsEachDecodedBackgroundUnderItsObject()
	{
		// Each background is expected to be decoded exactly once, at the full size of its texture.
		Assert.Equal(1, Logged("tk2dSprite 591 x 404 of a 591 x 404 texture"));
		Assert.Equal(1, Logged("tk2dSprite 618 x 404 of a 618 x 404 texture"));
		foreach (string name in new[] { "tutorial_img", "tutorial_img/SpriteCollection", "tutorial_img2", "tutorial_img2/SpriteCollection" }) {
			// Only names that start with tutorial_img2 go under the second background; the plain
			// tutorial_img pieces go under the first.
			string parent = name.StartsWith("tutorial_img2") ? "TutorialSecondBg" : "TutorialFirstBg";
			Assert.Same(Find(parent).transform, Find("ByteImages/TitleScreen/TutorialBg/" + name).transform.parent);
		}
		Assert.Equal("(0.5, 0.5, 0.5)", Find("ByteImages/TitleScreen/TutorialBg/tutorial_img").transform.localScale.ToString());
		// After reparenting, no SpriteCollection is left at the scene root, and only the first
		// touch prompt is shown.
		Assert.Null(Find("SpriteCollection"));
		Assert.NotNull(Find("FirstTouch"));
		Assert.Null(Find("SecondTouch"));
		Assert.Null(Find("ConfirmUiBg"));
	}

	[Fact]
	public void TouchStepsSwitchPromptsAndTouchBallMovesThePaddle()
	{
		// The prompts advance in a fixed order: the first touch, then the second touch, then the
		// confirm panel.
		Send(Level + "OnFirstTouch");
		Assert.Null(Find("FirstTouch"));
		Assert.NotNull(Find("SecondTouch"));
		Send(Level + "OnSecondTouch");
		Assert.Null(Find("SecondTouch"));
		Assert.NotNull(Find("ConfirmUiBg"));
		Send(Level + "TouchBall");
		Assert.Equal(1, Logged("Paddle received MoveBall"));
		Assert.Null(Find("CircleAndHand"));
		Assert.Null(Find("ConfirmUiBg"));
	}

	[Fact]
	public void HitBallStopsTimeUntilTwoPresses()
	{
		// HitBall 1 freezes game time and enables the full-screen button, so play resumes only
		// after that button has been pressed twice.
		Send(Level + "HitBall 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find<BoxCollider>("TutorialScreenButton").enabled);
		Assert.Equal("Move the paddle to hit the ball!", Find<EasyFontTextMesh>("TutorialMessages").Text);
		Send(Level + "StartTutorialMap");
		Assert.Equal(0, Time.timeScale);
		Send(Level + "StartTutorialMap");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("ConfirmUiBg"));
		Assert.False(Find<BoxCollider>("TutorialScreenButton").enabled);
	}

	[Fact]
	public void LoadSceneSendsLoadingSceneAfterFiveSecondsOfGameTime()
	{
		Send(Level + "LoadScene");
		Assert.Equal("Now for the real thing!", Find<EasyFontTextMesh>("TutorialMessages").Text);
		// At timeScale 0, six real seconds do not count. At scale 1, 4.8 seconds is not enough,
		// and the next 0.2 reaches the 5-second mark.
		Time.timeScale = 0;
		Send("wait 6");
		Assert.Equal(0, Logged("UI received LoadLoadingScene"));
		Time.timeScale = 1;
		Send("wait 4.8");
		Assert.Equal(0, Logged("UI received LoadLoadingScene"));
		Send("wait 0.2");
		Assert.Equal(1, Logged("UI received LoadLoadingScene"));
	}

	[Fact]
	public void APressAfterLoadSceneSkipsAhead()
	{
		Send(Level + "LoadScene");
		// A press during that delay sends LoadLoadingScene at once.
		Send(Level + "StartTutorialMap");
		Assert.Equal(1, Logged("UI received LoadLoadingScene"));
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		// Escape toggles: press 1 pauses, press 2 resumes, press 3 pauses. OnClickResume clears
		// the paused state, so press 4 pauses again, which makes three PlayPauseButton logs.
		Send(Level + "OnEscapeButtonClick");
		Send(Level + "OnEscapeButtonClick");
		Assert.Equal(1, Logged("UI received PlayPauseButton"));
		Assert.Equal(1, Logged("UI received ResumeButtonPressed"));
		Send(Level + "OnEscapeButtonClick");
		Send(Level + "OnClickResume");
		Send(Level + "OnEscapeButtonClick");
		Assert.Equal(3, Logged("UI received PlayPauseButton"));
	}

	[Fact]
	public void QuitConfirm()
	{
		Send(Level + "OnClickNo");
		// No hides the confirm screen by scaling it to zero and does not quit.
		Assert.Equal("(0.0, 0.0, 0.0)", Find("MoreAppConfirmScreen").transform.localScale.ToString());
		Assert.False(Engine.quit);
		Send(Level + "OnClickYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void QuitLoadsDeviceCheckAndRestartLoadsTheDevicesDemoLevel()
	{
		// Time is frozen first, to check that OnQuit sets timeScale back to 1.
		Send(Level + "HitBall 1");
		Send(Level + "OnQuit");
		Assert.Equal("DeviceChek", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		foreach (var (width, height, level) in new[] { (1024, 768, "DemoLevelIpad"), (640, 960, "DemoLevelIphone"), (720, 1280, "DemoLevelIphone5"), (800, 480, "DemoLevel800480") }) {
			Screen.width = width;
			Screen.height = height;
			Send(Level + "OnRestart");
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void DeviceRSetsUpTheDeviceOnce()
	{
		Screen.width = 1024;
		Screen.height = 768;
		Send(Level + "DeviceR");
		// A second DeviceR keeps the saved game details and reads the stored API key and auth ID.
		Assert.Equal(1, HKMonoDevelopSingleton._deviceNumber);
		Assert.Equal("2x", tk2dSystem.CurrentPlatform);
		Assert.Equal("StageIpad", PlayerPrefs.GetString("Stage"));
		Assert.Equal("{}", PlayerPrefs.GetString("HKGameDetails").Trim());
		Assert.Equal("{}", PlayerPrefs.GetString("HKFurnitureUserDetails").Trim());
		Assert.NotEqual(default, HKLifeDataManager.Instance.currentTime);
		Assert.False(Game.isAPIKEYAvailable);
		PlayerPrefs.SetString("HKGameDetails", "saved");
		PlayerPrefs.SetString("playerAPIKey", "key");
		PlayerPrefs.SetString("MyAuthID", "id");
		Send(Level + "DeviceR");
		Assert.Equal("saved", PlayerPrefs.GetString("HKGameDetails"));
		Assert.True(Game.isAPIKEYAvailable);
		Assert.Equal("key", Game.APIKEY);
		Assert.Equal("id", Game.MyAuthID);
	}

	[Fact]
	public void DeviceRMatchesExactScreensThenAspectBands()
	{
		// 2048x1536 is matched exactly. 1000x1350 has a ratio of 1.35 and counts as iPad, while
		// 1000x1550 has a ratio of 1.55 and counts as iPhone.
		foreach (var (width, height, platform, stage) in new[] { (2048, 1536, "4x", "StageIpad"), (320, 480, "1x", "StageIphone"), (720, 1280, "2x", "StageIphone5"), (1000, 1350, "2x", "StageIpad"), (1000, 1550, "2x", "StageIphone"), (1280, 720, "2x", "Stage800x480") }) {
			Screen.width = width;
			Screen.height = height;
			Send(Level + "DeviceR");
			Assert.Equal(platform, tk2dSystem.CurrentPlatform);
			Assert.Equal(stage, PlayerPrefs.GetString("Stage"));
		}
	}

	[Fact]
	public void TutorialTextFollowsTheDeviceLanguage()
	{
		HKTutorialMapDemoLevel tutorial = Find<HKTutorialMapDemoLevel>("TutorialMapDemoLevel");
		Assert.Equal("My Melody and Keroppi are cheering for you!", tutorial.GetTutorialDescription(2));
		// The language is read again only when DeviceR runs. Changing currentGame then changes
		// which characters are named.
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		Send(Level + "DeviceR");
		Assert.Equal("FR", Game.systemLanguageIs);
		Assert.Equal("Touche l'écran pour commencer.", tutorial.GetTutorialDescription(0));
		tutorial.currentGame = HKMonoDevelopSingleton.GameName.SuperLifeAdventures;
		Send(Level + "DeviceR");
		Assert.Equal("Rosy Lamb et Hoppy Frog t'encouragent !", tutorial.GetTutorialDescription(2));
		Send(Level + "HitBall 1");
		Assert.Equal("Déplace la raquette pour frapper la balle !", Find<EasyFontTextMesh>("TutorialMessages").Text);
	}
}
