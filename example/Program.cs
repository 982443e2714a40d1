// Plays the engine's part: builds the scene of both parts' scripts in code, runs frames, and delivers
// each line of standard input with SendMessage, as a tap or a native plug-in message reaches a script.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>An object of the scene whose own script is not written: it only shows what it receives.</summary>
public class SceneObject : MonoBehaviour
{
	void Received(string message) { Debug.Log(name + " received " + message); }

	public void LoadLoadingScene() { Received("LoadLoadingScene"); }
	public void PlayPauseButton() { Received("PlayPauseButton"); }
	public void ResumeButtonPressed() { Received("ResumeButtonPressed"); }
	public void MoveBall() { Received("MoveBall"); }
	public void LevelButtonClicked() { Received("LevelButtonClicked"); }
	public void playButtonClicked() { Received("playButtonClicked"); }
	public void frameBuyButtonPressed() { Received("frameBuyButtonPressed"); }
}

public static class Example
{
	public const float Step = 0.02f;

	public static void Main(string[] args)
	{
		Application.platform = RuntimePlatform.Android;
		if (args.Length == 2) {
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Open();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			if (line.Trim() != "")
				Deliver(line.Trim());
		PrintScreen();
	}

	/// <summary>Loads the first scene and runs its first frame.</summary>
	public static void Open()
	{
		Engine.loadScene = Build;
		Engine.Load("DemoLevel800480");
		Engine.Frame(Step);
	}

	/// <summary>Builds the scene of every level: the scripts of both parts and the objects they reach.</summary>
	public static void Build(string level)
	{
		GameObject store = Add<SceneObject>("Store").gameObject;
		Add<SceneObject>("UI");
		Add<SceneObject>("Paddle").gameObject.tag = "Paddle";
		Add<SceneObject>("ItemsUI(Clone)");
		HKAgeGate ageGate = Add<HKAgeGate>("MoreAppConfirmScreen");
		Add<HKAgeGate>("AgeGateCamera");
		Add<HKAgeGate>("AgeGateCameraMap");

		HKTutorialMapDemoLevel tutorial = Add<HKTutorialMapDemoLevel>("TutorialMapDemoLevel");
		tutorial.tutorialScreenButton = Add<tk2dUIItem>("TutorialScreenButton");
		tutorial.tutorialScreenButton.gameObject.AddComponent<BoxCollider>().enabled = false;
		tutorial.tutorialMessages = Add<EasyFontTextMesh>("TutorialMessages");
		tutorial.touchMessage = Add<EasyFontTextMesh>("TouchMessage");
		tutorial.touchMessageButton = Add<EasyFontTextMesh>("TouchMessageButton");
		tutorial.touchMessageAnim = Add<EasyFontTextMesh>("TouchMessageAnim");
		tutorial.confirmUiBg = Add("ConfirmUiBg");
		tutorial.circleAndHand = Add("CircleAndHand");
		tutorial.firstTouchObj = Add("FirstTouch");
		tutorial.secondTouchObj = Add("SecondTouch");
		tutorial.moreAppConfirmScreen = ageGate.gameObject;
		tutorial.tutorialFirstBgObject = Add("TutorialFirstBg");
		tutorial.tutorialSecondBgObject = Add("TutorialSecondBg");

		AgeStore ageStore = Add<AgeStore>("AgeStore");
		ageStore.popUp = Add("AgeStorePopUp");
		ageStore.popUp.transform.localScale = new Vector3(0, 0, 0);
		ageStore.showNumberFirst = Add<EasyFontTextMesh>("FirstNumber");
		ageStore.showNumberSecond = Add<EasyFontTextMesh>("SecondNumber");
		ageStore.showAnswer = Add<EasyFontTextMesh>("Answer");
		for (int digit = 0; digit <= 9; digit++)
			Add<tk2dUIItem>(digit.ToString());

		// Age buttons are named by their value: two birth years and a birth month.
		foreach (string value in new[] { "1990", DateTime.Today.AddYears(-8).Year.ToString(), "12" }) {
			HKAge age = Add<HKAge>(value);
			age.year = Add<EasyFontTextMesh>(value + "Text");
			age.image = age.gameObject.AddComponent<tk2dSprite>();
		}

		Add<HKExitGame>("ExitPopUp").transform.localScale = new Vector3(0, 0, 0);
		Add<HKFreePointButton>("FreePointButton").freeProblemFrame = Add<tk2dUILayout>("FreePointsFrame");
		Add<HKFullScreenMode>("FullScreenMode");
		HKGooglePopUp googlePopUp = Add<HKGooglePopUp>("GooglePopUp");
		googlePopUp.showText = Add<EasyFontTextMesh>("GooglePopUpText");
		googlePopUp.popUp = Add("GooglePopUpFrame");
		googlePopUp.frameInner = Add("GooglePopUpInner");
		googlePopUp.button = Add("GooglePopUpButton");

		HKGrantooGameLoad grantoo = Add<HKGrantooGameLoad>("GrantooGameLoad");
		grantoo.beginnerMode = Levels("BeginnerLevel");
		grantoo.advanceMode = Levels("AdvancedLevel");
		grantoo.expertMode = Levels("ExpertLevel");
		grantoo.Image = Add("GrantooImage");
		Add("PropellerButton").tag = "PrppellerButton";
		Add("GrantoButton").tag = "GrantoButton";
		Add("SemiTransparentScreenPropller");

		Add<HKSocial>("Social").offerwall = Add<TapjoySample>("Offerwall");
		Add<HKFacebookRequest>("FacebookRequest");

		// What the rest of the game hands the scripts: the score to share, the tournament's challenge
		// and the action behind the parental gate.
		HKMonoDevelopSingleton game = HKMonoDevelopSingleton.Instance;
		game.totalScoreR = "1200";
		game.currentLevelR = "Level 3";
		game.currentStageNameR = "Orchard Stage";
		game.byteImageShare = ((TextAsset)Resources.Load("ByteImages/TitleScreen/TutorialBg/tutorial_img")).bytes;
		game.subjectGrantoo = "Tournament challenge";
		game.shortMessageGrantoo = "Join my tournament!";
		game.longMessageGrantoo = "I have just played a tournament round. Can you beat me?";
		game.linkUrlGrantoo = "https://tournament.example.com/challenge";
		game.ageGateObject = store;
		game.ageGateMethod = "frameBuyButtonPressed";
	}

	static GameObject[] Levels(string name)
	{
		return Enumerable.Range(1, 3).Select(round => Add<SceneObject>(name + round).gameObject).ToArray();
	}

	static GameObject Add(string name)
	{
		return new GameObject(name);
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>"Object Method [argument]" is sent to the object, "wait S" runs S seconds; a frame follows.</summary>
	public static void Deliver(string line)
	{
		string[] words = line.Split(' ', 3);
		GameObject target = GameObject.Find(words[0]);
		if (words[0] == "wait")
			Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (target == null || words.Length < 2)
			Debug.LogError("No object " + words[0] + " to take " + line);
		else if (words.Length == 2)
			target.SendMessage(words[1]);
		else
			target.SendMessage(words[1], Argument(target, words[1], words[2]));
		Engine.Frame(Step);
	}

	/// <summary>The argument as the method's parameter: a number, a text, or the named object's tk2dUIItem.</summary>
	static object Argument(GameObject target, string method, string text)
	{
		ParameterInfo parameter = target.GetComponents<MonoBehaviour>()
			.Select(c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			.FirstOrDefault(m => m != null && m.GetParameters().Length == 1)?.GetParameters()[0];
		if (parameter?.ParameterType == typeof(tk2dUIItem))
			return GameObject.Find(text)?.GetComponent<tk2dUIItem>();
		return parameter == null ? text : Convert.ChangeType(text, parameter.ParameterType, CultureInfo.InvariantCulture);
	}

	public static void Run(float seconds)
	{
		for (float time = 0; time < seconds; time += Step)
			Engine.Frame(Step);
	}

	/// <summary>Each active object with its scale and the text it shows.</summary>
	public static void PrintScreen()
	{
		Console.WriteLine("--- screen (" + Application.loadedLevelName + ", time scale " + Time.timeScale + ")");
		foreach (GameObject gameObject in Engine.objects.Where(o => o.activeInHierarchy)) {
			EasyFontTextMesh text = gameObject.GetComponent<EasyFontTextMesh>();
			Console.WriteLine(gameObject.name + " " + gameObject.transform.localScale + (text == null ? "" : " \"" + text.Text + "\""));
		}
	}
}
