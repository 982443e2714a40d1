/*
 * Keeps an Android game in immersive full screen. Start fetches the current activity and its
 * window's decor view through JNI, which both toggle methods need, and applies the flags. Update
 * applies them again every frame, and OnDestroy disposes the decor view.
 */
using UnityEngine;
 
public class HKFullScreenMode : MonoBehaviour {

	private const int SYSTEM_UI_FLAG_IMMERSIVE = 0x00000800;
	private const int SYSTEM_UI_FLAG_IMMERSIVE_STICKY = 0x00001000;
	private const int SYSTEM_UI_FLAG_HIDE_NAVIGATION = 0x00000002;
	private const int SYSTEM_UI_FLAG_FULLSCREEN = 0x00000004;
	private const int SYSTEM_UI_FLAG_LAYOUT_STABLE = 0x00000100;
	private const int SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION = 0x00000200;
	private const int SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN = 0x00000400;

	private AndroidJavaObject currentActivity;
	private AndroidJavaObject decorView;
	
	public void Start() {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject window = currentActivity.Call<AndroidJavaObject>("getWindow");
		decorView = window.Call<AndroidJavaObject>("getDecorView");
		TurnImmersiveModeOn();
	}

	void Update()
	{
		TurnImmersiveModeOn ();
	}

	/// <summary>
	/// The three flags combine to 0x1006, hiding both the status bar and the navigation bar.
	/// </summary>
	public void TurnImmersiveModeOn() {
		// Sticky immersive mode lets a swipe show the bars for a moment without leaving immersive
		// mode.
		// Views may be changed on the UI thread alone, not on the Unity player's.
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => decorView.Call("setSystemUiVisibility", SYSTEM_UI_FLAG_IMMERSIVE_STICKY | SYSTEM_UI_FLAG_HIDE_NAVIGATION | SYSTEM_UI_FLAG_FULLSCREEN)));
	}
	
	private void TurnImmersiveModeOff() {
		// These layout flags keep content laid out as if the bars were hidden while letting the
		// bars show again.
		currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => decorView.Call("setSystemUiVisibility", SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN | SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION | SYSTEM_UI_FLAG_LAYOUT_STABLE)));
	}

	private void OnDestroy() {
		decorView.Dispose();
	}
}
