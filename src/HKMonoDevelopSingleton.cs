using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The game-wide object that both parts share: queued Facebook actions and their answers, the age
/// and Google flags, the tournament's state, the analytics event, the player's key and the
/// localization data.
/// </summary>
public class HKMonoDevelopSingleton : Singleton<HKMonoDevelopSingleton>
{
	public enum GameName { Default, SuperLifeAdventures }

	public static int _deviceNumber;

	public GameName currentGameName;
	public string systemLanguageIs;
	public IDictionary _LocalizationData;

	public string APIKEY;
	public bool isAPIKEYAvailable;
	public string MyAuthID;

	// Actions asked for before login, run by the login callback.
	public bool canShareMessage;
	public bool canSharePhoto;
	public bool canAppRequest;
	public bool isGrantooShareClicked;

	public string totalScoreR;
	public string currentLevelR;
	public string currentStageNameR;
	public byte[] byteImageShare;
	public string subjectGrantoo;
	public string longMessageGrantoo;
	public string shortMessageGrantoo;
	public string linkUrlGrantoo;

	public bool isAgeBelow;
	public GameObject ageGateObject;
	public string ageGateMethod;
	public bool canGoogleLogin = true;

	public bool isGrantoButtonClick;
	public bool isGrantoShare;
	public bool isQuitButtonClick;
	public bool isMultiPlayerButtonClick;
	public int grantoCount;
	public int grantoMode;

	public string eventName;
	public Dictionary<string, string> reportParam;

	void Awake()
	{
		TextAsset localizationData = (TextAsset)Resources.Load("GameData/HKLocalizationData", typeof(TextAsset));
		_LocalizationData = (IDictionary)ToData(JsonDocument.Parse(localizationData.text).RootElement);
	}

	private static object ToData(JsonElement element)
	{
		if (element.ValueKind == JsonValueKind.Object) {
			return element.EnumerateObject().ToDictionary(property => property.Name, property => ToData(property.Value));
		}
		if (element.ValueKind == JsonValueKind.Array) {
			return element.EnumerateArray().Select(ToData).ToList();
		}
		return element.ToString();
	}

	/// <summary>
	/// Puts the message in the tutorial's language table, chosen as its descriptions are, on the
	/// tutorial's message text.
	/// </summary>
	public void AssignNameToText(string key)
	{
		HKTutorialMapDemoLevel tutorial = (HKTutorialMapDemoLevel)FindObjectOfType(typeof(HKTutorialMapDemoLevel));
		IDictionary messages = tutorial.GetTutorialLanguage()["tutorial"] as IDictionary;
		tutorial.tutorialMessages.Text = (string)messages[key];
	}

	public string PrettyPetCharacterName(string name)
	{
		return (string)((IDictionary)_LocalizationData["PrettyPetCharacterName"])[name];
	}

	public void FacebookAPICallback(FBResult result)
	{
		if (Answered(result, "Profile")) {
			MyAuthID = JsonDocument.Parse(result.Text).RootElement.GetProperty("id").GetString();
			APIKEY = FB.AccessToken;
			PlayerPrefs.SetString("MyAuthID", MyAuthID);
			PlayerPrefs.SetString("playerAPIKey", APIKEY);
		}
	}

	public void FbShareCallBack(FBResult result)
	{
		if (Answered(result, "Score share")) {
			canShareMessage = false;
		}
	}

	public void SharePhotoCallBack(FBResult result)
	{
		if (Answered(result, "Photo share")) {
			canSharePhoto = false;
		}
	}

	public void InviteCallback(FBResult result)
	{
		if (Answered(result, "Invite")) {
			canAppRequest = false;
		}
	}

	public void ShareGrantooCallBack(FBResult result)
	{
		if (Answered(result, "Challenge share")) {
			isGrantooShareClicked = false;
		}
	}

	public void CheckMailCallBack(FBResult result)
	{
		if (Answered(result, "Check mail")) {
			List<string> senders = new List<string>();
			foreach (JsonElement request in JsonDocument.Parse(result.Text).RootElement.GetProperty("data").EnumerateArray()) {
				senders.Add(request.GetProperty("from").GetProperty("name").GetString());
			}
			Debug.Log(senders.Count + " app requests, from " + string.Join(", ", senders));
		}
	}

	/// <summary>
	/// Logs the answer. An answer with an error leaves the queued action's flag set.
	/// </summary>
	private bool Answered(FBResult result, string request)
	{
		if (result.Error != null) {
			Debug.LogError(request + " failed: " + result.Error);
			return false;
		}
		Debug.Log(request + " answered: " + result.Text);
		return true;
	}
}
