/*
 * Shows one message pop-up, either for a Google sign-in error key or for a Tapjoy reward. Each
 * known error key and the reward path turn on the pop-up, its frame, text and button, and set the
 * text and font size; CloseButton turns them all off. Sign-in errors also set a vertical position:
 * the long messages use size 28 and y 210, the shorter ones 35 or 40 and y 160. The reward pop-up
 * closes itself after 2.8 seconds unless it is closed first.
 */
using UnityEngine;
using System.Collections;

public class HKGooglePopUp : MonoBehaviour {

	public EasyFontTextMesh showText;
	public GameObject popUp;
	public GameObject frameInner;
	public GameObject button;
	private Vector3 popUpPosition;

	private string signin_other_error = "There was an issue with sign in.\\nPlease try again later.";


	private string gamehelper_sign_in_failed = "Failed to sign in. Please check your network\\nconnection and try again.";

	private string gamehelper_app_misconfigured = "The application is incorrectly configured.\\nCheck that the package name and signing\\ncertificate match the client ID created in\\nDeveloper Console. Also, if the application\\nis not yet published, check that the account\\nyou are trying to sign in with is listed as a\\ntester account.\\nSee logs for more information.";
	private string gamehelper_license_failed = "License check failed.";

	private string gamehelper_unknown_error = "Unknown error.";


	private string app_misconfigured = "The application is incorrectly configured.\\nCheck that the package name and signing\\ncertificate match the client ID created in\\nDeveloper Console. Also, if the application\\nis not yet published,\\ncheck that the account you are trying to sign\\nin with is listed as a tester account.\\nSee logs for more information.";


	private string sign_in_failed = "Failed to sign in. Please check\\nyour network connection and try again.";

	private string license_failed = "License check failed.";


	// Use this for initialization
	void Start () {
		// Everything starts hidden until a message is shown.
		showText.Text = string.Empty;
		popUp.SetActive (false);
		frameInner.SetActive (false);
		showText.gameObject.SetActive (false);
		button.SetActive (false);
	}

	public void ShowGoogleError(string errorKey)
	{
		Debug.LogError ("Show Google Error...." + errorKey);
		// Beside showing its message, this key also turns off Google login.
		if (errorKey == "signin_other_error") {
			ActiveButton ();
			HKMonoDevelopSingleton.Instance.canGoogleLogin = false;
			showText.Size = 35;
			showText.Text = signin_other_error;
			popUpPosition.y = 160;
		} else if (errorKey == "gamehelper_sign_in_failed") {
			// ActiveButton copies the current position into popUpPosition, so it must run before
			// popUpPosition.y is set or the new y would be overwritten.
			ActiveButton ();
			showText.Size = 35;
			popUpPosition.y = 160;
			showText.Text = gamehelper_sign_in_failed;
		} else if (errorKey == "gamehelper_app_misconfigured") {
			ActiveButton ();
			showText.Size = 28;
			showText.Text = gamehelper_app_misconfigured;
			popUpPosition.y = 210;
		} else if (errorKey == "gamehelper_license_failed") {
			ActiveButton ();
			showText.Size = 40;
			popUpPosition.y = 160;
			showText.Text = gamehelper_license_failed;
		} else if (errorKey == "gamehelper_unknown_error") {
			ActiveButton ();
			showText.Size = 40;
			popUpPosition.y = 160;
			showText.Text = gamehelper_unknown_error;
		} else if (errorKey == "app_misconfigured") {
			ActiveButton();
			showText.Size = 28;
			showText.Text = app_misconfigured;
			popUpPosition.y = 210;
		} else if (errorKey == "sign_in_failed") {
			ActiveButton();
			showText.Size = 35;
			showText.Text = sign_in_failed;
			popUpPosition.y = 160;
		} else if (errorKey == "license_failed") {
			ActiveButton();
			showText.Size = 40;
			showText.Text = license_failed;
			popUpPosition.y = 160;
		} 
		// An unknown key changes no text but still moves the pop-up to the last stored position.
		popUp.transform.position = popUpPosition;
	}

	public void ActiveButton()
	{
		popUp.SetActive (true);
		frameInner.SetActive (true);
		showText.gameObject.SetActive (true);
		// Only y is replaced afterwards, so x and z are kept: a pop-up at (3, 100, 0) shown for
		// "license_failed" moves to (3, 160, 0).
		popUpPosition = popUp.transform.position;
		button.SetActive (true);
	}

	public void CloseButton()
	{
		// DelayInPopup is started by name, which is what lets it be stopped by name here; a manual
		// close then cancels the pending auto-close.
		StopCoroutine ("DelayInPopup");
		showText.Text = string.Empty;
		popUp.SetActive (false);
		frameInner.SetActive (false);
		showText.gameObject.SetActive (false);
		button.SetActive (false);
	}

	public void ShowTapjoyPopup(string points){
		// For points "50" the text reads "Congratulations!" and then, on a new line, "You've just
		// earned  50  Gems".
		points = "Congratulations!\n You've just earned  "+points+"  Gems";
		showText.Text = points;
		popUp.SetActive (true);
		frameInner.SetActive (true);
		showText.gameObject.SetActive (true);
		// The position is recorded, but this path doesn't move the pop-up.
		popUpPosition = popUp.transform.position;
		button.SetActive (true);
		showText.Size = 40;
		StartCoroutine ("DelayInPopup");
	}

	IEnumerator DelayInPopup()
	{
		// The reward message stays up for 2.8 seconds before CloseButton hides it.
		yield return new WaitForSeconds (2.8f);
		CloseButton ();
	}
}
