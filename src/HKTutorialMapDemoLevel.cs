using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using UnityEngine.UI;

[Serializable()]
public class HKTutorialMapDemoLevel : MonoBehaviour
{
	public tk2dUIItem tutorialScreenButton;

	public EasyFontTextMesh tutorialMessages;

	public EasyFontTextMesh touchMessage;

	public EasyFontTextMesh touchMessageButton;

	public EasyFontTextMesh touchMessageAnim;

	public GameObject confirmUiBg;

	public GameObject circleAndHand;

	[NonSerialized]
	public static String[] fruitName;

	[NonSerialized]
	public static int[] totalFruit;

	[NonSerialized]
	public static int[] fruitToCollect;

	[NonSerialized]
	public static int totalfruitsToCollect;

	private String currentItem1;

	private String currentItem2;

	private String currentItem3;

	private String currentItem1NoOfUses;

	private String currentItem2NoOfUses;

	private String currentItem3NoOfUses;

	private GameObject itemsUI;

	private String message;

	private String _TutorialDetails;

	private IDictionary _TutorialData;

	private GameObject s2level1Button;

	private GameObject level2Button;

	private int isLoadScene;

	public GameObject firstTouchObj;

	public GameObject secondTouchObj;

	public GameObject moreAppConfirmScreen;

	private bool isTouchTheBall;

	public GameObject tutorialFirstBgObject;

	public GameObject tutorialSecondBgObject;

	private String tutorialBgFirst;

	private String tutorialBgSecond;

	public bool isHD;

	private object localdemo;

	public HKMonoDevelopSingleton.GameName currentGame;

	private String stage;

	private String systemLanguage;

	public HKTutorialMapDemoLevel()
	{
		tutorialBgFirst = "ByteImages/TitleScreen/TutorialBg/tutorial_img";
		tutorialBgSecond = "ByteImages/TitleScreen/TutorialBg/tutorial_img2";
	}

	public virtual void Awake()
	{
		firstTouchObj.SetActive(true);
		secondTouchObj.SetActive(false);
		confirmUiBg.SetActive(false);
		// The "2x" images are about half the pixel size of the others, for example 296 by 202
		// against 591 by 404.
		if (tk2dSystem.CurrentPlatform == "2x") {
			SetTutorialBackground(tutorialBgFirst, 296, 202, tutorialFirstBgObject);
			SetTutorialBackground(tutorialBgSecond, 309, 202, tutorialSecondBgObject);
		} else {
			SetTutorialBackground(tutorialBgFirst, 591, 404, tutorialFirstBgObject);
			SetTutorialBackground(tutorialBgSecond, 618, 404, tutorialSecondBgObject);
		}
	}

	public virtual void StartTutorialMap()
	{
		// isLoadScene is a small state machine. 0 means the next press only arms it (goes to 2), 2
		// means the next press resumes play, and 1 is set by LoadScene so that a press skips ahead
		// to the loading scene.
		if (isLoadScene == 0) {
			isLoadScene = 2;
		} else {
			if (isLoadScene == 2) {
				// Second press after a pause: resume play and hide the prompt. Time.timeScale must
				// go back to 1 here because HitBall sets it to 0.
				isLoadScene = 0;
				((BoxCollider)tutorialScreenButton.gameObject.GetComponent(typeof(BoxCollider)))
					.enabled = false;
				confirmUiBg.SetActive(false);
				Time.timeScale = 1;
			} else {
				if (isLoadScene == 1) {
					((BoxCollider)tutorialScreenButton.gameObject.GetComponent(typeof(BoxCollider)))
						.enabled = false;
					GameObject gameObject1 = GameObject.Find("UI");
					gameObject1.SendMessage("LoadLoadingScene");
				}
			}
		}
	}

	public virtual void SetTutorialBackground(
		string bgPath, 
		int width, 
		int height, 
		GameObject parentObj)
	{
		TextAsset textAsset1 = Resources.Load(bgPath) as TextAsset;
		// LoadImage replaces the texture's size with that of the decoded image. The width and
		// height passed in only set the starting size.
		Texture2D texture2D1 = new Texture2D(width, height, TextureFormat.RGBA32, false);
		texture2D1.LoadImage(textAsset1.bytes);
		tk2dSpriteCollectionSize tk2dSpriteCol;
        tk2dSpriteCol = tk2dSpriteCollectionSize.Explicit(texture2D1.width, texture2D1.height);
		tk2dSpriteCol.pixelsPerMeter = 1;
		// Integer division. A 591 by 404 image gives orthoSize 202 and a centre pivot of (295,
		// 202).
		tk2dSpriteCol.orthoSize = texture2D1.height / 2;
		GameObject gameObject1 = tk2dSprite.CreateFromTexture(texture2D1, tk2dSpriteCol, new Rect(0, 0, texture2D1.width, texture2D1.height), new Vector2(texture2D1.width / 2, texture2D1.height / 2));
		gameObject1.transform.parent = parentObj.transform;
		gameObject1.transform.localPosition = new Vector3(0, 0, 0);
		gameObject1.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		gameObject1.name = bgPath;
		// CreateFromTexture leaves an object named "SpriteCollection". Renaming it and moving it
		// under the parent means the next call's Find gets its own object and not this one.
		GameObject gameObject2 = GameObject.Find("SpriteCollection");
		if (gameObject2 != null) {
			gameObject2.name = RuntimeServices.op_Addition(bgPath, "/SpriteCollection");
			gameObject2.transform.parent = parentObj.transform;
		}
	}

	public virtual void OnEscapeButtonClick()
	{
		GameObject gameObject1 = GameObject.Find("UI");
		if (isTouchTheBall) {
			isTouchTheBall = false;
			gameObject1.SendMessage("ResumeButtonPressed");
		} else {
			// Pausing only happens when the UI object exists. OnClickResume clears the flag so
			// that the next escape pauses again.
			if (!isTouchTheBall && !(gameObject1 == null)) {
				isTouchTheBall = true;
				gameObject1.SendMessage("PlayPauseButton");
			}
		}
	}

	public virtual void OnClickResume()
	{
		isTouchTheBall = false;
	}

	public virtual void OnClickYes()
	{
		Application.Quit();
	}

	public virtual void OnClickNo()
	{
		// Hidden by zero scale, so the screen stays active.
		moreAppConfirmScreen.transform.localScale = new Vector3(0, 0, 0);
	}

	public virtual void TouchBall()
	{
		((BoxCollider)tutorialScreenButton.gameObject.GetComponent(typeof(BoxCollider)))
			.enabled = false;
		GameObject gameObject1 = GameObject.FindGameObjectWithTag("Paddle");
		gameObject1.SendMessage("MoveBall");
		circleAndHand.SetActive(false);
		confirmUiBg.SetActive(false);
	}

	public virtual void HitPaddle(int hitPaddle)
	{
	}

	public virtual void HitBall(int hitBall)
	{
		// Freezes physics and coroutines that use scaled time until StartTutorialMap puts
		// timeScale back to 1.
		Time.timeScale = 0;
		((BoxCollider)tutorialScreenButton.gameObject.GetComponent(typeof(BoxCollider)))
			.enabled = true;
		confirmUiBg.SetActive(true);
		Singleton<HKMonoDevelopSingleton>.Instance.AssignNameToText("movethepaddle");
	}

	public virtual IEnumerator LoadScene()
	{
		((BoxCollider)tutorialScreenButton.gameObject.GetComponent(typeof(BoxCollider)))
			.enabled = true;
		isLoadScene = 1;
		Debug.Log("In loadScene GameOver..........");
		confirmUiBg.SetActive(true);
		Singleton<HKMonoDevelopSingleton>.Instance.AssignNameToText("realthing");
		WaitForSeconds intro_pause = new WaitForSeconds(5f);
        // WaitForSeconds counts scaled time, so this wait only runs down while Time.timeScale is
        // above zero.
        yield return intro_pause;
		GameObject gameOverScene = GameObject.Find("UI");
		gameOverScene.SendMessage("LoadLoadingScene");
	}

	public virtual void OnFirstTouch()
	{
		firstTouchObj.SetActive(false);
		secondTouchObj.SetActive(true);
		confirmUiBg.SetActive(false);
	}

	public virtual void OnSecondTouch()
	{
		secondTouchObj.SetActive(false);
		confirmUiBg.SetActive(true);
	}

	public virtual void OnQuit()
	{
		Time.timeScale = 1;
		Application.LoadLevel("DeviceChek");
	}

	public virtual void OnRestart()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetInt("RestartLevel", 0);
		// DeviceR must run first because it sets _deviceNumber. A value outside 1 to 4 loads no
		// scene.
		DeviceR();
		if (HKMonoDevelopSingleton._deviceNumber == 1) {
			Application.LoadLevel("DemoLevelIpad");
		} else {
			if (HKMonoDevelopSingleton._deviceNumber == 2) {
				Application.LoadLevel("DemoLevelIphone");
			} else {
				if (HKMonoDevelopSingleton._deviceNumber == 3) {
					Application.LoadLevel("DemoLevelIphone5");
				} else {
					if (HKMonoDevelopSingleton._deviceNumber == 4) {
						Application.LoadLevel("DemoLevel800480");
					}
				}
			}
		}
	}

	public virtual void DeviceR()
	{
        Singleton<HKMonoDevelopSingleton>.Instance.currentGameName = currentGame;
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			AppControllerBinding.GetSystemLanguage();
		}
		if (Application.platform == RuntimePlatform.Android) {
			systemLanguage = AppControllerBinding.GetSystemLanguageAndroid();
			systemLanguage = systemLanguage.ToUpper();
			Singleton<HKMonoDevelopSingleton>.Instance.systemLanguageIs = systemLanguage;
		}
		PlayerPrefs.SetString("PreviousScene", Application.loadedLevelName);
		// Known screens are matched by exact pixel count. For example, 1024 × 768 = 786432, and
		// any count of 3145728 or more selects the "4x" iPad setup.
		if ((Screen.width * Screen.height) >= 3145728) {
			HKMonoDevelopSingleton._deviceNumber = 1;
			tk2dSystem.CurrentPlatform = "4x";
			stage = "StageIpad";
		} else {
			if ((Screen.width * Screen.height) == 786432) {
				HKMonoDevelopSingleton._deviceNumber = 1;
				tk2dSystem.CurrentPlatform = "2x";
				stage = "StageIpad";
			} else {
				if ((Screen.width * Screen.height) == 614400 || (Screen.width * Screen.height) == 985600) {
					HKMonoDevelopSingleton._deviceNumber = 2;
					tk2dSystem.CurrentPlatform = "2x";
					stage = "StageIphone";
				} else {
					if ((Screen.width * Screen.height) == 727040) {
						tk2dSystem.CurrentPlatform = "2x";
						stage = "StageIphone5";
						HKMonoDevelopSingleton._deviceNumber = 3;
					} else {
						if ((Screen.width * Screen.height) == 153600) {
							tk2dSystem.CurrentPlatform = "1x";
							stage = "StageIphone";
							HKMonoDevelopSingleton._deviceNumber = 2;
						} else {
							if ((Screen.width * Screen.height) == 384000) {
								tk2dSystem.CurrentPlatform = "2x";
								stage = "Stage800x480";
								HKMonoDevelopSingleton._deviceNumber = 4;
							} else {
								int num1 = Screen.height;
								float num2 = num1 * 1f;
								int num3 = Screen.width;
								float num4 = num3 * 1f;
								// Height over width, rounded to two decimals. For example, 720 by
								// 1280 gives 1.78, which selects StageIphone5. Bands are tested in
								// order, so 1.35 falls in the iPad band and 1.55 in the iPhone
								// band. Anything below 1.2, such as a landscape screen, or above
								// 1.85 falls to Stage800x480.
								float aspect = Mathf.Round(num2 / num4 * 100) / 100;
								if (!(aspect < 1.2f) && !(aspect > 1.35f)) {
									HKMonoDevelopSingleton._deviceNumber = 1;
									tk2dSystem.CurrentPlatform = "2x";
									stage = "StageIpad";
								} else {
									if (!(aspect < 1.35f) && !(aspect > 1.55f)) {
										HKMonoDevelopSingleton._deviceNumber = 2;
										tk2dSystem.CurrentPlatform = "2x";
										stage = "StageIphone";
									} else {
										if (!(aspect < 1.55f) && !(aspect > 1.85f)) {
											HKMonoDevelopSingleton._deviceNumber = 3;
											tk2dSystem.CurrentPlatform = "2x";
											stage = "StageIphone5";
										} else {
											HKMonoDevelopSingleton._deviceNumber = 4;
											tk2dSystem.CurrentPlatform = "2x";
											stage = "Stage800x480";
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Seeds saved data only on first run. An existing save is never overwritten.
		if (!PlayerPrefs.HasKey("HKGameDetails")) {
			TextAsset textAsset1 = (TextAsset)Resources.Load("GameData/HKGameDetails", typeof(TextAsset));
			string text1 = textAsset1.text;
			PlayerPrefs.SetString("HKGameDetails", text1);
		}
		if (!PlayerPrefs.HasKey("HKFurnitureUserDetails")) {
			TextAsset textAsset2 = (TextAsset)Resources.Load("GameData/HKFurnitureUserData", typeof(TextAsset));
			string text2 = textAsset2.text;
			PlayerPrefs.SetString("HKFurnitureUserDetails", text2);
		}
		PlayerPrefs.SetString("Stage", stage);
		Singleton<HKLifeDataManager>.Instance.getTime();
		if (PlayerPrefs.HasKey("playerAPIKey")) {
			Singleton<HKMonoDevelopSingleton>.Instance.APIKEY = PlayerPrefs.GetString("playerAPIKey");
			Singleton<HKMonoDevelopSingleton>.Instance.isAPIKEYAvailable = true;
			// MyAuthID is read only when an API key is stored. A missing MyAuthID key gives
			// PlayerPrefs' default string.
			Singleton<HKMonoDevelopSingleton>.Instance.MyAuthID = PlayerPrefs.GetString("MyAuthID");
		} else {
			Singleton<HKMonoDevelopSingleton>.Instance.isAPIKEYAvailable = false;
		}
		systemLanguage = Singleton<HKMonoDevelopSingleton>.Instance.systemLanguageIs;
	}

	public virtual String GetTutorialDescription(int _message)
	{
		IDictionary iDictionary2 = GetTutorialLanguage();
		IDictionary iDictionary3 = iDictionary2["tutorial"] as IDictionary;
		IList iList1 = iDictionary3["MapScreen"] as IList;
		// _message indexes the MapScreen list directly, so an index outside the list throws.
		object obj1 = iList1[_message];
		if (!(obj1 is String)) {
			obj1 = RuntimeServices.Coerce(obj1, typeof(String));
		}
		String str1 = (String)obj1;
		String str2 = null;
		String[] text_and_image_translation = new String[]{"Hello Kitty", "Cinnamoroll", "My Melody", "Badtz Maru", "Keroppi", "Lala", "Kiki", "Pom Pom Purin", "Mary White", "George White", "Mimi", "Dear Daniel", "Chococat"};
		// Character names are swapped only for SuperLifeAdventures. Replace changes every
		// occurrence of each name found.
		if (Singleton<HKMonoDevelopSingleton>.Instance.currentGameName == HKMonoDevelopSingleton.GameName.SuperLifeAdventures) {
			for (int i = 0; i < text_and_image_translation.Length; i++) {
				if (str1.Contains(text_and_image_translation[i])) {
					str2 = Singleton<HKMonoDevelopSingleton>.Instance.PrettyPetCharacterName(text_and_image_translation[i]);
					str1 = str1.Replace(text_and_image_translation[i], str2);
				}
			}
		}
		return str1;
	}

	// The language table of systemLanguageIs, used by the tutorial's descriptions and messages.
	public virtual IDictionary GetTutorialLanguage()
	{
		IDictionary iDictionary1 = Singleton<HKMonoDevelopSingleton>.Instance._LocalizationData;
		String text = Singleton<HKMonoDevelopSingleton>.Instance.systemLanguageIs;
		IDictionary iDictionary2 = null;
		// Matches are exact and case-sensitive. Any unlisted language uses the "EN" table. Note
		// that Korean reads the "KR" table.
		if (text == "French" || text == "FR") {
			iDictionary2 = ((iDictionary1["FR"] as IDictionary));
		} else {
			if (text == "German" || text == "GE" || text == "de" || text == "DE") {
				iDictionary2 = ((iDictionary1["GE"] as IDictionary));
			} else {
				if (text == "Italiano" || text == "IT") {
					iDictionary2 = ((iDictionary1["IT"] as IDictionary));
				} else {
					if (text == "Portuguese" || text == "PT") {
						iDictionary2 = ((iDictionary1["PT"] as IDictionary));
					} else {
						if (text == "Spanish" || text == "ES") {
							iDictionary2 = ((iDictionary1["ES"] as IDictionary));
						} else {
							if (text == "Japanese" || text == "JA" || text == "JP" || text == "ja" || text == "jp") {
								iDictionary2 = ((iDictionary1["JP"] as IDictionary));
							} else {
								if (text == "Korean" || text == "KO" || text == "ko") {
									iDictionary2 = ((iDictionary1["KR"] as IDictionary));
								} else {
									if (text == "TraditionalChinese" || text == "TC" || text == "zh-Hant" || text == "ZH-HANT") {
										iDictionary2 = ((iDictionary1["TC"] as IDictionary));
									} else {
										if (text == "Chinese" || text == "SC" || text == "zh-Hans" || text == "ZH-HANS") {
											iDictionary2 = ((iDictionary1["SC"] as IDictionary));
										} else {
											iDictionary2 = ((iDictionary1["EN"] as IDictionary));
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return iDictionary2;
	}

	public virtual void Main()
    {
        
    }
}
