/*
 * Runs a scripted tutorial level through a small step machine. Awake builds two background sprites
 * from image bytes stored as resources and shows the first touch step. Touch, ball and paddle
 * callbacks move the step objects, pause or resume time and set message keys on a shared
 * singleton. The isLoadScene field decides what StartTutorialMap does on each call, and LoadScene
 * leaves the tutorial for the loading scene. DeviceR picks a device number, sprite platform and
 * stage name from the screen size before OnRestart reloads the matching demo level.
 */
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

	/// <summary>
	/// Step state for StartTutorialMap: 0 means not yet armed, 2 means a HitBall pause is waiting
	/// to be cleared, and 1 is set only by LoadScene to mean leave the tutorial.
	/// </summary>
	private int isLoadScene;

	public GameObject firstTouchObj;

	public GameObject secondTouchObj;

	public GameObject moreAppConfirmScreen;

	/// <summary>
	/// Flipped by OnEscapeButtonClick so that each press alternates between pause and resume;
	/// OnClickResume clears it when resuming happens elsewhere.
	/// </summary>
	private bool isPaused;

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
		// Only the first touch step starts visible; OnFirstTouch and OnSecondTouch move through
		// the later steps.
		firstTouchObj.SetActive(true);
		secondTouchObj.SetActive(false);
		confirmUiBg.SetActive(false);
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
		// From state 0 the first call only arms state 2, so it changes nothing on screen; the next
		// call in state 2 undoes what HitBall set up (collider, dimmed background, zero time
		// scale) and returns to 0.
		if (isLoadScene == 0) {
			isLoadScene = 2;
		} else {
			if (isLoadScene == 2) {
				isLoadScene = 0;
				tutorialScreenButton.gameObject.GetComponent<BoxCollider>().enabled = false;
				confirmUiBg.SetActive(false);
				Time.timeScale = 1;
			} else {
				if (isLoadScene == 1) {
					tutorialScreenButton.gameObject.GetComponent<BoxCollider>().enabled = false;
					GameObject.Find("UI").SendMessage("LoadLoadingScene");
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
		// The image is kept as a TextAsset, so its raw bytes are decoded by LoadImage, which
		// replaces the placeholder width and height with the image's own size.
		TextAsset textAsset = Resources.Load(bgPath) as TextAsset;
		Texture2D texture = new Texture2D(width, height, TextureFormat.RGBA32, false);
		texture.LoadImage(textAsset.bytes);
		tk2dSpriteCollectionSize spriteCollectionSize = tk2dSpriteCollectionSize.Explicit(texture.width, texture.height);
		// With one pixel per unit and an ortho size of half the height, the sprite's size in units
		// matches its pixel size, and the anchor passed below centres it on its parent.
		spriteCollectionSize.pixelsPerMeter = 1;
		spriteCollectionSize.orthoSize = texture.height / 2;
		GameObject background = tk2dSprite.CreateFromTexture(texture, spriteCollectionSize, new Rect(0, 0, texture.width, texture.height), new Vector2(texture.width / 2, texture.height / 2));
		background.transform.parent = parentObj.transform;
		background.transform.localPosition = Vector3.zero;
		background.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		background.name = bgPath;
		// Renaming the object found here stops a later call from finding the same object again by
		// the plain name, and moving it under parentObj keeps it with its sprite.
		GameObject spriteCollection = GameObject.Find("SpriteCollection");
		if (spriteCollection != null) {
			spriteCollection.name = bgPath + "/SpriteCollection";
			spriteCollection.transform.parent = parentObj.transform;
		}
	}

	public virtual void OnEscapeButtonClick()
	{
		GameObject ui = GameObject.Find("UI");
		// When paused, the resume message is sent without a null check on ui; the pause branch
		// sends only when the UI object exists.
		if (isPaused) {
			isPaused = false;
			ui.SendMessage("ResumeButtonPressed");
		} else {
			if (!isPaused && ui != null) {
				isPaused = true;
				ui.SendMessage("PlayPauseButton");
			}
		}
	}

	public virtual void OnClickResume()
	{
		isPaused = false;
	}

	public virtual void OnClickYes()
	{
		Application.Quit();
	}

	public virtual void OnClickNo()
	{
		// The confirm screen is hidden by scaling it to zero rather than deactivating it.
		moreAppConfirmScreen.transform.localScale = Vector3.zero;
	}

	public virtual void TouchBall()
	{
		tutorialScreenButton.gameObject.GetComponent<BoxCollider>().enabled = false;
		// The ball is started by messaging the object tagged "Paddle"; the hand hint and dimmed
		// background are removed at the same moment.
		GameObject.FindGameObjectWithTag("Paddle").SendMessage("MoveBall");
		circleAndHand.SetActive(false);
		confirmUiBg.SetActive(false);
	}

	public virtual void HitPaddle(int hitPaddle)
	{
	}

	public virtual void HitBall(int hitBall)
	{
		// Freezing time holds the ball while the "movethepaddle" text shows; the enabled collider
		// lets the tutorial button take the tap, and StartTutorialMap in state 2 restores time
		// scale 1.
		Time.timeScale = 0;
		tutorialScreenButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		confirmUiBg.SetActive(true);
		Singleton<HKMonoDevelopSingleton>.Instance.AssignNameToText("movethepaddle");
	}

	public virtual IEnumerator LoadScene()
	{
		tutorialScreenButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		// State 1 lets a tap through StartTutorialMap load the loading scene straight away instead
		// of waiting out the delay below.
		isLoadScene = 1;
		Debug.Log("In loadScene GameOver..........");
		confirmUiBg.SetActive(true);
		Singleton<HKMonoDevelopSingleton>.Instance.AssignNameToText("realthing");
		yield return new WaitForSeconds(5f);
		GameObject.Find("UI").SendMessage("LoadLoadingScene");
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
		// Time scale is global and may still be 0 after HitBall, so it is reset before changing
		// scenes.
		Time.timeScale = 1;
		Application.LoadLevel("DeviceChek");
	}

	public virtual void OnRestart()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetInt("RestartLevel", 0);
		// DeviceR runs first because it sets _deviceNumber; every branch there assigns a value
		// from 1 to 4, so one of the four demo levels is loaded.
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
			// On Android the language code is upper-cased and stored on the singleton, which is
			// why GetTutorialLanguage tests upper-case codes such as "DE".
			systemLanguage = AppControllerBinding.GetSystemLanguageAndroid();
			systemLanguage = systemLanguage.ToUpper();
			Singleton<HKMonoDevelopSingleton>.Instance.systemLanguageIs = systemLanguage;
		}
		// Exact screen areas are tested first, with the 3145728 case matching that area or any
		// larger one. Any other size falls through to the height-to-width ratio, rounded to two
		// decimals.
		PlayerPrefs.SetString("PreviousScene", Application.loadedLevelName);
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
								// Example: a 1080 by 1920 portrait screen has area 2073600, which
								// matches no exact case; 1920 / 1080 * 100 rounds to 178, giving
								// 1.78, which lands in the 1.55 to 1.85 band, so device 3 and
								// "StageIphone5". A landscape ratio below 1.2 falls to device 4.
								float aspect = Mathf.Round((float)Screen.height / Screen.width * 100) / 100;
								// Bounds are inclusive, and the bands are tested in order, so a
								// ratio of exactly 1.35 or 1.55 goes to the earlier band.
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
		// Both data blobs are copied from resources into PlayerPrefs only when the key is absent,
		// so values already saved under these keys are kept.
		if (!PlayerPrefs.HasKey("HKGameDetails")) {
			TextAsset gameDetails = (TextAsset)Resources.Load("GameData/HKGameDetails", typeof(TextAsset));
			PlayerPrefs.SetString("HKGameDetails", gameDetails.text);
		}
		if (!PlayerPrefs.HasKey("HKFurnitureUserDetails")) {
			TextAsset furnitureUserData = (TextAsset)Resources.Load("GameData/HKFurnitureUserData", typeof(TextAsset));
			PlayerPrefs.SetString("HKFurnitureUserDetails", furnitureUserData.text);
		}
		PlayerPrefs.SetString("Stage", stage);
		Singleton<HKLifeDataManager>.Instance.getTime();
		// A stored API key marks the singleton as having one and also loads the saved MyAuthID;
		// without the key the flag is just cleared.
		if (PlayerPrefs.HasKey("playerAPIKey")) {
			Singleton<HKMonoDevelopSingleton>.Instance.APIKEY = PlayerPrefs.GetString("playerAPIKey");
			Singleton<HKMonoDevelopSingleton>.Instance.isAPIKEYAvailable = true;
			Singleton<HKMonoDevelopSingleton>.Instance.MyAuthID = PlayerPrefs.GetString("MyAuthID");
		} else {
			Singleton<HKMonoDevelopSingleton>.Instance.isAPIKEYAvailable = false;
		}
		systemLanguage = Singleton<HKMonoDevelopSingleton>.Instance.systemLanguageIs;
	}

	public virtual String GetTutorialDescription(int messageIndex)
	{
		IDictionary tutorial = GetTutorialLanguage()["tutorial"] as IDictionary;
		IList mapScreenMessages = tutorial["MapScreen"] as IList;
		// messageIndex indexes the MapScreen list directly, so an index outside the list throws.
		object entry = mapScreenMessages[messageIndex];
		// Non-string entries from the parsed table are converted through the Boo runtime before
		// being cast.
		if (!(entry is String)) {
			entry = RuntimeServices.Coerce(entry, typeof(String));
		}
		String description = (String)entry;
		String[] characterNames = new String[]{"Hello Kitty", "Cinnamoroll", "My Melody", "Badtz Maru", "Keroppi", "Lala", "Kiki", "Pom Pom Purin", "Mary White", "George White", "Mimi", "Dear Daniel", "Chococat"};
		// Only for SuperLifeAdventures, each name from the fixed list that appears in the text is
		// swapped for what PrettyPetCharacterName returns; for other games the text is returned
		// unchanged.
		if (Singleton<HKMonoDevelopSingleton>.Instance.currentGameName == HKMonoDevelopSingleton.GameName.SuperLifeAdventures) {
			for (int i = 0; i < characterNames.Length; i++) {
				if (description.Contains(characterNames[i])) {
					description = description.Replace(characterNames[i], Singleton<HKMonoDevelopSingleton>.Instance.PrettyPetCharacterName(characterNames[i]));
				}
			}
		}
		return description;
	}

	// The language table of systemLanguageIs, used by the tutorial's descriptions and messages.
	public virtual IDictionary GetTutorialLanguage()
	{
		IDictionary localizationData = Singleton<HKMonoDevelopSingleton>.Instance._LocalizationData;
		String text = Singleton<HKMonoDevelopSingleton>.Instance.systemLanguageIs;
		IDictionary languageTable = null;
		// Full names and codes in several spellings map onto one table key; note that Korean maps
		// to "KR" and German to "GE". Any unmatched value, including null, falls back to the "EN"
		// table.
		if (text == "French" || text == "FR") {
			languageTable = localizationData["FR"] as IDictionary;
		} else {
			if (text == "German" || text == "GE" || text == "de" || text == "DE") {
				languageTable = localizationData["GE"] as IDictionary;
			} else {
				if (text == "Italiano" || text == "IT") {
					languageTable = localizationData["IT"] as IDictionary;
				} else {
					if (text == "Portuguese" || text == "PT") {
						languageTable = localizationData["PT"] as IDictionary;
					} else {
						if (text == "Spanish" || text == "ES") {
							languageTable = localizationData["ES"] as IDictionary;
						} else {
							if (text == "Japanese" || text == "JA" || text == "JP" || text == "ja" || text == "jp") {
								languageTable = localizationData["JP"] as IDictionary;
							} else {
								if (text == "Korean" || text == "KO" || text == "ko") {
									languageTable = localizationData["KR"] as IDictionary;
								} else {
									if (text == "TraditionalChinese" || text == "TC" || text == "zh-Hant" || text == "ZH-HANT") {
										languageTable = localizationData["TC"] as IDictionary;
									} else {
										if (text == "Chinese" || text == "SC" || text == "zh-Hans" || text == "ZH-HANS") {
											languageTable = localizationData["SC"] as IDictionary;
										} else {
											languageTable = localizationData["EN"] as IDictionary;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return languageTable;
	}

	public virtual void Main()
    {
        
    }
}
