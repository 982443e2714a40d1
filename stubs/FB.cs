// Stand-in for the Facebook SDK's FB class, a sign-in and sharing service, which is not rebuilt: it signs
// in a stand-in user, prints what is posted or asked, and answers each callback at once with JSON.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST }
}

public class FBResult
{
	public readonly string Error;
	public readonly string Text;

	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}
}

public static class FB
{
	const string UserId = "100001";
	const string UserName = "Stand-in User";
	static readonly List<Dictionary<string, object>> appRequests = new List<Dictionary<string, object>>();
	static bool refuseNextLogin;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string AccessToken { get; private set; } = "";

	/// <summary>For a test: the next login is refused.</summary>
	public static void RefuseNextLogin() { refuseNextLogin = true; }

	/// <summary>
	/// Reset and RefuseNextLogin are test hooks that the SDK's FB class does not have. Reset clears
	/// the login and the requests held.
	/// </summary>
	internal static void Reset()
	{
		IsInitialized = IsLoggedIn = refuseNextLogin = false;
		AccessToken = "";
		appRequests.Clear();
	}

	public static void Init(Action onInitComplete)
	{
		Debug.Log("FB.Init");
		IsInitialized = true;
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		if (refuseNextLogin) {
			refuseNextLogin = false;
			Answer("FB.Login refused", callback, null, "The user refused the login.");
			return;
		}
		IsLoggedIn = true;
		// Each login makes a fresh random token here, not a token issued by Facebook.
		AccessToken = Guid.NewGuid().ToString("N");
		Answer("FB.Login " + scope, callback, new { user_id = UserId, access_token = AccessToken });
	}

	public static void Logout()
	{
		Debug.Log("FB.Logout");
		IsLoggedIn = false;
		AccessToken = "";
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, Action<FBResult> callback)
	{
		if (LoggedIn(callback))
			Answer("FB.Feed link: " + link + " name: " + linkName + " caption: " + linkCaption + " description: " + linkDescription, callback, new { id = UserId + "_" + Guid.NewGuid().ToString("N") });
	}

	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, Action<FBResult> callback)
	{
		if (!LoggedIn(callback))
			return;
		string id = (appRequests.Count + 1).ToString();
		appRequests.Add(new Dictionary<string, object> { ["id"] = id, ["message"] = message, ["data"] = data, ["from"] = new { id = UserId, name = UserName } });
		Answer("FB.AppRequest " + message + " to " + string.Join(", ", filters) + " title: " + title, callback, new { request = id });
	}

	/// <summary>Answers the profile, a photo post and the app requests held.</summary>
	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm form = null)
	{
		if (!LoggedIn(callback))
			return;
		string call = "FB.API " + method + " " + query;
		// Only these three queries get answers here. Any other path gets an error, where the Graph
		// API serves many more.
		if (method == Facebook.HttpMethod.GET && query.StartsWith("me?fields="))
			Answer(call, callback, new { id = UserId, name = UserName, email = "user@example.com" });
		else if (method == Facebook.HttpMethod.POST && query == "me/photos" && form.fields["image"] is KeyValuePair<string, byte[]> image)
			Answer(call + " " + image.Key + " (" + image.Value.Length + " bytes) message: " + form.fields["message"], callback, new { id = Guid.NewGuid().ToString("N") });
		else if (method == Facebook.HttpMethod.GET && query == "me/apprequests?access_token=" + AccessToken)
			Answer(call, callback, new { data = appRequests });
		else
			Answer(call, callback, null, "Unknown path components: " + query);
	}

	static bool LoggedIn(Action<FBResult> callback)
	{
		if (!IsLoggedIn)
			Answer("FB call refused: not logged in", callback, null, "An active access token must be used.");
		return IsLoggedIn;
	}

	static void Answer(string call, Action<FBResult> callback, object answer, string error = null)
	{
		Debug.Log(call);
		callback(new FBResult(answer == null ? "" : JsonSerializer.Serialize(answer), error));
	}
}
