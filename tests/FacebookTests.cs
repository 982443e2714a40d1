using UnityEngine;
using Xunit;

public class FacebookTests : SceneTest
{
	const string Request = "FacebookRequest ";

	[Fact]
	public void LoginInitsFirstAndKeepsTheKeyThatDeviceRRestores()
	{
		// One login must call FB.Init exactly once. The profile callback stores the id and token
		// and saves both with PlayerPrefs, so DeviceR is expected to bring them back after they
		// are cleared.
		Send(Request + "LoginToFacebook");
		Assert.Equal(1, Logged("FB.Init"));
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("100001", Game.MyAuthID);
		Assert.Equal(FB.AccessToken, Game.APIKEY);
		Game.APIKEY = Game.MyAuthID = null;
		Send("TutorialMapDemoLevel DeviceR");
		Assert.Equal(FB.AccessToken, Game.APIKEY);
		Assert.Equal("100001", Game.MyAuthID);
	}

	[Fact]
	public void ScoreSharedLoggedOutIsPostedOnceAtLogin()
	{
		// The refused login leaves canShareMessage set and posts nothing. The next request logs
		// in, and the queued share is posted once. Because the callback cleared the flag, a later
		// login posts nothing new.
		FB.RefuseNextLogin();
		Send(Request + "ShareScoreInFacebook");
		Assert.False(FB.IsLoggedIn);
		Assert.True(Game.canShareMessage);
		Assert.Equal(0, Logged("FB.Feed"));
		Send(Request + "ShareScoreInFacebook");
		Assert.Equal(1, Logged("description: Can you beat my score of 1200 on Level 3 of the Orchard Stage?"));
		Assert.False(Game.canShareMessage);
		Send(Request + "FacebookLogout");
		Assert.False(FB.IsLoggedIn);
		Send(Request + "LoginToFacebook");
		Assert.Equal(1, Logged("FB.Feed"));
		Send(Request + "ShareScoreInFacebook");
		Assert.Equal(2, Logged("description: Can you beat my score of 1200"));
	}

	[Fact]
	public void PhotoIsPostedToMePhotos()
	{
		Send(Request + "SharePhotoInFB");
		Assert.Equal(1, Logged("FB.API POST me/photos GardenPic.png (1006 bytes) message: Check Out My"));
		Assert.False(Game.canSharePhoto);
	}

	[Fact]
	public void InviteGoesToNonUsersAndCheckMailReadsIt()
	{
		Send(Request + "CheckMailRequest");
		Assert.Equal(1, Logged("Check mail failed"));
		Send(Request + "AppRequestFacebook");
		Assert.Equal(1, Logged("FB.AppRequest SendInviteGrantoo to app_non_users"));
		Assert.False(Game.canAppRequest);
		Send(Request + "CheckMailRequest");
		Assert.Equal(1, Logged("1 app requests, from Stand-in User"));
	}

	[Fact]
	public void ChallengeIsSharedWithTheTournamentsLinkAndMessages()
	{
		Send(Request + "ShareGrantoo");
		// The link, name, caption and description are the singleton's linkUrlGrantoo,
		// shortMessageGrantoo, subjectGrantoo and longMessageGrantoo, as Build set them.
		Assert.Equal(1, Logged("FB.Feed link: https://tournament.example.com/challenge name: Join my tournament! caption: Tournament challenge description: I have just played"));
		Assert.False(Game.isGrantooShareClicked);
	}
}
