/*
 * Drives Facebook login, score and photo posts, friend invites and a Grantoo feed share. The share
 * and invite entry points each set a flag on HKMonoDevelopSingleton, then run at once if logged in
 * or start login. FbLogin first initialises the SDK when needed, and OnInitComplete then calls
 * FbLogin again. On a successful login FBLoginCallback runs every task whose flag is set and then
 * asks for the user's profile. Results go to callbacks on the singleton, and this class never
 * clears the flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HKFacebookRequest : MonoBehaviour
{
			public string subjectGrantoo;
			public string longMessageGrantoo;
			public string shortMessageGrantoo;
			public string linkUrlGrantoo;
			public string pictureUrlGrantoo;
			public bool IncludeFeedProperties;

			private Dictionary<string,string[]> FeedProperties = new Dictionary<string, string[]>();
			/// <summary>
			/// AppRequest uses index 2, so invites are filtered to friends who don't use the app.
			/// </summary>
			private string[] FriendFilterTypes = new string[] { "None (default)", "app_users", "app_non_users" };

			public void LoginToFacebook ()
			{
						// When already logged in, nothing happens.
						if (!FB.IsLoggedIn) {
								// It is not logged in. Inits the login process.
								FbLogin();
						} else {
						}
			} 

			// Works like login button callback
			public void FbLogin ()
			{
						Debug.LogError ("on fblogin.....");

				if (FB.IsInitialized) {

					Debug.LogError ("on fblogin1.....");

					// Asks for email, publishing, public profile and friend-list permissions;
					// FBLoginCallback receives the result.
					FB.Login ("email,publish_actions,public_profile,user_friends", FBLoginCallback);

				} else {

					Debug.LogError ("on fblogin2.....");

					CallFBInit ();
				}
				}
			
		public void CallFBInit ()
		{
			Debug.LogError("callfbinit");
			FB.Init (OnInitComplete);
		}
			
		public void OnInitComplete ()
		{
				Debug.LogError("on init complete....");
				FbLogin ();
		}

			// Callback handling Login
			private void FBLoginCallback (FBResult callBackResult)
			{
				Debug.LogError("on fblogin3.....");
						// A login error is only logged above; the flags stay set, so the next
						// successful login runs those tasks.
						if (callBackResult.Error == null) {
				Debug.LogError("on fblogin4....."+HKMonoDevelopSingleton.Instance.canShareMessage);


					// User is Logged now. Try to processes your previled task.
					HKMonoDevelopSingleton.Instance.isAPIKEYAvailable = true;
					if(HKMonoDevelopSingleton.Instance.canShareMessage)
					{
						FacebookShare(HKMonoDevelopSingleton.Instance.totalScoreR,HKMonoDevelopSingleton.Instance.currentLevelR,HKMonoDevelopSingleton.Instance.currentStageNameR);
					}
					if(HKMonoDevelopSingleton.Instance.canSharePhoto)
					{
						StartCoroutine(SharePhotoFacebook());
					}
					if(HKMonoDevelopSingleton.Instance.canAppRequest)
					{
						AppRequest();
					}
					if(HKMonoDevelopSingleton.Instance.isGrantooShareClicked)
					{
						ShareGrantooFacebook();
					}
					string queryString = "me?fields=id,email,name,picture.type(square).width(1000).height(1000)";
					// The profile query runs after the pending tasks, and its answer goes to the
					// singleton's FacebookAPICallback.
					FB.API (queryString, Facebook.HttpMethod.GET, HKMonoDevelopSingleton.Instance.FacebookAPICallback);

						}
				}
		// Facebook Logout. use when user logout
		public void FacebookLogout ()
		{
				FB.Logout ();
		}
			 
	
	public void ShareScoreInFacebook()
	{
		Debug.LogError("share score in facebbok...");
		// The flag is set before the login check so that, if login is needed, FBLoginCallback
		// still posts the score.
		HKMonoDevelopSingleton.Instance.canShareMessage = true;
		if (!FB.IsLoggedIn) {
			// It is not logged in. Inits the login process.
			FbLogin();
		} else {
			// It's logged in. So, uses the public api.

			FacebookShare(HKMonoDevelopSingleton.Instance.totalScoreR,HKMonoDevelopSingleton.Instance.currentLevelR,HKMonoDevelopSingleton.Instance.currentStageNameR);
		}

	}
		// Facebook share methode. Use by user when they try to share
	public void FacebookShare (string totalScore,string currentLevel,string currentStageName)
		{
		string toId = string.Empty;
		string link = string.Empty;
		string linkName = string.Empty;
		string linkCaption = "Can you beat my score of "+totalScore.ToString()+" on "+currentLevel+" of the "+currentStageName+"?";
		string linkDescription = string.Empty;
		string picture = string.Empty;
		string mediaSource = string.Empty;
		string actionName = string.Empty;
		string actionLink = string.Empty;
		string reference = string.Empty;

		Debug.LogError("On facebook share......."+linkCaption);
		// The sentence is logged as a caption but then posted as the description, with the caption
		// left empty; for example "1200", "Level 3" and "Forest" give "Can you beat my score of
		// 1200 on Level 3 of the Forest?".
		linkCaption = string.Empty;
		linkName = "Hello Kitty Orchard";
		linkDescription = "Can you beat my score of "+totalScore.ToString()+" on "+currentLevel+" of the "+currentStageName+"?";
		link = "http://www.facebook.com";
		FB.Feed(
				toId,
				link,
				linkName,
				linkCaption,
				linkDescription,
				picture,
				mediaSource,
				actionName,
				actionLink,
				reference,
				null,
				HKMonoDevelopSingleton.Instance.FbShareCallBack);
		}

		//share photo
		public void SharePhotoInFB ()
		{
		HKMonoDevelopSingleton.Instance.canSharePhoto = true;
		if (FB.IsLoggedIn) {
			StartCoroutine(SharePhotoFacebook());
		} else {
			// It is not logged in. Inits the login process.
			FbLogin();
		}
		}
		
		
		// Post a picture on Facebook.
		private IEnumerator SharePhotoFacebook ()
		{
		// The image bytes are read only after the current frame has finished.
		yield return new WaitForEndOfFrame ();

		var byteImage = HKMonoDevelopSingleton.Instance.byteImageShare;
		Debug.LogError ("share photo facebook   "+byteImage);
				WWWForm wwwFrom = new WWWForm();

				// Posted as a multipart form: the PNG bytes under "image", plus a fixed caption
				// under "message".
				wwwFrom.AddBinaryData ("image", byteImage, "GardenPic.png");

				wwwFrom.AddField ("message", "Check Out My Hello Kitty Orchard Garden!");

				FB.API ("me/photos", Facebook.HttpMethod.POST, HKMonoDevelopSingleton.Instance.SharePhotoCallBack, wwwFrom);
		}

		//app request
		public void AppRequestFacebook()
		{
		HKMonoDevelopSingleton.Instance.canAppRequest = true;
        if (FB.IsLoggedIn) {
			AppRequest();
		} else {
			// It is not logged in. Inits the login process.
			FbLogin();
		}
    }
		//App request methode
		private void AppRequest()
		{
				Debug.LogError ("App request......");
				List<object> selectedFilters = new List<object> ();
				selectedFilters.Add(FriendFilterTypes[2]);
		
				FB.AppRequest (
		"SendInviteGrantoo",
		null,
		selectedFilters,
		null,
		null,
		HKMonoDevelopSingleton.Instance.longMessageGrantoo,
		HKMonoDevelopSingleton.Instance.shortMessageGrantoo,HKMonoDevelopSingleton.Instance.InviteCallback);
		}

		public void CheckMailRequest ()
		{
				Debug.LogError ("check mail request.......");
				// The access token is sent in the query string, and the pending requests go to the
				// singleton's CheckMailCallBack.
				string queryString = "me/apprequests?access_token=" + FB.AccessToken;
				FB.API (queryString, Facebook.HttpMethod.GET, HKMonoDevelopSingleton.Instance.CheckMailCallBack);
		}
	//grantoo share
	public void ShareGrantoo()
	{
		HKMonoDevelopSingleton.Instance.isGrantooShareClicked = true;
		if (FB.IsLoggedIn) {
			ShareGrantooFacebook();
		} else {
			FbLogin();
		}
	}

	//grantoo share
	private void ShareGrantooFacebook()
	{
				Debug.LogError ("share grantoo facebook....");

				string pictureUrl = string.Empty;
				string link = HKMonoDevelopSingleton.Instance.linkUrlGrantoo;
				// By FB.Feed's argument order, the short message is the link name, the subject is
				// the caption and the long message is the description, with no picture.
				FB.Feed (string.Empty, link, HKMonoDevelopSingleton.Instance.shortMessageGrantoo, HKMonoDevelopSingleton.Instance.subjectGrantoo, HKMonoDevelopSingleton.Instance.longMessageGrantoo, pictureUrl, string.Empty, string.Empty, string.Empty, string.Empty, null, HKMonoDevelopSingleton.Instance.ShareGrantooCallBack);
		}

}
