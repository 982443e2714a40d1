/*
 * Runs a chain through the levels of one of three difficulty tiers by simulating clicks on level
 * buttons, and keeps its progress in the shared HKMonoDevelopSingleton instance. A tier handler
 * first writes item keys to PlayerPrefs and sets grantoMode to 0, 1 or 2 and grantoCount to 0. It
 * then clicks that tier's first level button, and a coroutine waits one second before pressing
 * play on the items UI or restoring the button layout. Each later Start, while the granto flag is
 * set and neither the share nor the quit flag is, adds one to the count and clicks the next level
 * button of that tier. OnRetry restarts the current tier from index zero.
 */
using UnityEngine;
using System.Collections;

public class HKGrantooGameLoad : MonoBehaviour
{
    
    /// <summary>
    /// Level buttons for each tier, chosen by grantoMode (0 uses this array, 1 advanceMode, 2
    /// expertMode) and indexed by grantoCount. Each element gets "LevelButtonClicked", and because
    /// DontRequireReceiver is passed it may ignore the message.
    /// </summary>
    public GameObject[] beginnerMode;
    public GameObject[] advanceMode;
    public GameObject[] expertMode;

    /// <summary>
    /// Overlay switched on whenever Start or OnRetry starts a chained level; nothing in this class
    /// switches it off.
    /// </summary>
    public   GameObject Image;
    void Start()
    {
        
         
        // The chain goes on only when a tier was chosen, no share is pending and quit was not
        // pressed.
        if (Singleton<HKMonoDevelopSingleton>.Instance.isGrantoButtonClick && !Singleton<HKMonoDevelopSingleton>.Instance.isGrantoShare && !Singleton<HKMonoDevelopSingleton>.Instance.isQuitButtonClick)
        {
            Image.SetActive(true);
            // The count goes up before it is used as an index. For example, after OnClickBeginner
            // clicks index 0, the next Start sets the count to 1 and clicks beginnerMode[1]. The
            // count must stay below the tier array's length or indexing throws.
            Singleton<HKMonoDevelopSingleton>.Instance.grantoCount++;
            Debug.LogError("Inside start......." + Singleton<HKMonoDevelopSingleton>.Instance.grantoCount + "...." + Singleton<HKMonoDevelopSingleton>.Instance.grantoMode);
            // A mode outside 0 to 2 clicks no level but still reaches the play step below.
            if (Singleton<HKMonoDevelopSingleton>.Instance.grantoMode == 0)
            {
                beginnerMode[Singleton<HKMonoDevelopSingleton>.Instance.grantoCount].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
            }
            else if (Singleton<HKMonoDevelopSingleton>.Instance.grantoMode == 1)
            {
                advanceMode[Singleton<HKMonoDevelopSingleton>.Instance.grantoCount].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
            }
            else if (Singleton<HKMonoDevelopSingleton>.Instance.grantoMode == 2)
            {
                expertMode[Singleton<HKMonoDevelopSingleton>.Instance.grantoCount].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
            }
           
            // Unlike the other play calls, this SendMessage leaves out DontRequireReceiver, so the
            // object found must have a playButtonClicked receiver or Unity logs an error.
            if (GameObject.Find("ItemsUI(Clone)") != null)
                GameObject.Find("ItemsUI(Clone)").SendMessage("playButtonClicked");
            else
                Debug.LogError("Item clone null");
        }


        // The quit flag holds back one chained step and is cleared here, after the check above, so
        // the next Start goes on normally.
        if (Singleton<HKMonoDevelopSingleton>.Instance.isQuitButtonClick)
        {
            Singleton<HKMonoDevelopSingleton>.Instance.isQuitButtonClick = false;
        }
            
    }


    
    /// <summary>
    /// Restarts the current tier from its first level and leaves grantoMode and the PlayerPrefs
    /// items as they are. It also raises the multiplayer flag, which Start does not read.
    /// </summary>
    public void OnRetry()
    {
        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoShare = false;
        Singleton<HKMonoDevelopSingleton>.Instance.isMultiPlayerButtonClick = true;
        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoButtonClick = true;
        Image.SetActive(true);
        Singleton<HKMonoDevelopSingleton>.Instance.grantoCount = 0;
        if (Singleton<HKMonoDevelopSingleton>.Instance.grantoMode == 0)
        {
            //beginner
            beginnerMode[Singleton<HKMonoDevelopSingleton>.Instance.grantoCount].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
        }
        else if (Singleton<HKMonoDevelopSingleton>.Instance.grantoMode == 1)
        {
            advanceMode[Singleton<HKMonoDevelopSingleton>.Instance.grantoCount].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
        }
        else if (Singleton<HKMonoDevelopSingleton>.Instance.grantoMode == 2)
        {
            expertMode[Singleton<HKMonoDevelopSingleton>.Instance.grantoCount].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
        }
        if (GameObject.Find("ItemsUI(Clone)") != null)
            GameObject.Find("ItemsUI(Clone)").SendMessage("playButtonClicked", SendMessageOptions.DontRequireReceiver);

    }

    public void OnClickBeginner()
    {
        Debug.LogError("On Click Begginer.....>>>");
        // The same three item names and a uses value of "1" are written as strings under the
        // G-suffixed keys in all three tier handlers.
        PlayerPrefs.SetString("CurrentItem1G", "HelloKitty");
        PlayerPrefs.SetString("CurrentItem2G", "MyMelody");
        PlayerPrefs.SetString("CurrentItem3G", "Cinnamoroll");
        PlayerPrefs.SetString("CurrentItem1UsesG", "1");
        PlayerPrefs.SetString("CurrentItem2UsesG", "1");
        PlayerPrefs.SetString("CurrentItem3UsesG", "1");

        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoShare = false;
        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoButtonClick = true;
        Singleton<HKMonoDevelopSingleton>.Instance.grantoMode = 0;
        Singleton<HKMonoDevelopSingleton>.Instance.grantoCount = 0;
        // Index 0 matches the count just reset, so the increment in Start later moves on to index
        // 1.
        beginnerMode[0].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
        // Started by name, so the one-second delay runs as a coroutine on this component.
        StartCoroutine("WaitForPlayButton");
    }

    /// <summary>
    /// After one second, presses play on the items UI if it has appeared. If not, it hides the
    /// tagged propeller button by scaling it to zero, shows the granto button at unit scale,
    /// deactivates the semi-transparent screen and clears the granto flag so that Start chains no
    /// further.
    /// </summary>
    IEnumerator WaitForPlayButton()
    {
        yield return new WaitForSeconds(1.0f);
        if (GameObject.Find("ItemsUI(Clone)") != null)
            GameObject.Find("ItemsUI(Clone)").SendMessage("playButtonClicked", SendMessageOptions.DontRequireReceiver);
        else
        {
            if (GameObject.FindGameObjectWithTag("PrppellerButton") != null)
            {
                GameObject.FindGameObjectWithTag("PrppellerButton").transform.localScale = new Vector3(0, 0, 0);
            }
            if (GameObject.FindGameObjectWithTag("GrantoButton") != null)
            {
                GameObject.FindGameObjectWithTag("GrantoButton").transform.localScale = new Vector3(1, 1, 1);
            }
            if (GameObject.Find("SemiTransparentScreenPropller") != null)
            {
                GameObject.Find("SemiTransparentScreenPropller").SetActive(false);
            }
            Singleton<HKMonoDevelopSingleton>.Instance.isGrantoButtonClick = false;
        }

    }
    /// <summary>
    /// Same steps as OnClickBeginner, but sets mode 1 and clicks the first advanceMode button.
    /// </summary>
    public void OnClickAdvanced()
    {
        Debug.LogError("On Click Advance.....>>>");
        PlayerPrefs.SetString("CurrentItem1G", "HelloKitty");
        PlayerPrefs.SetString("CurrentItem2G", "MyMelody");
        PlayerPrefs.SetString("CurrentItem3G", "Cinnamoroll");
        PlayerPrefs.SetString("CurrentItem1UsesG", "1");
        PlayerPrefs.SetString("CurrentItem2UsesG", "1");
        PlayerPrefs.SetString("CurrentItem3UsesG", "1");

        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoShare = false;
        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoButtonClick = true;
        Singleton<HKMonoDevelopSingleton>.Instance.grantoMode = 1;
        Singleton<HKMonoDevelopSingleton>.Instance.grantoCount = 0;
        advanceMode[0].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);

        StartCoroutine("WaitForPlayButton");
    }
    /// <summary>
    /// Same steps as OnClickBeginner, but sets mode 2 and clicks the first expertMode button.
    /// </summary>
    public void OnClickExpert()
    {
        Debug.LogError("On Click Expert.....>>>");
        PlayerPrefs.SetString("CurrentItem1G", "HelloKitty");
        PlayerPrefs.SetString("CurrentItem2G", "MyMelody");
        PlayerPrefs.SetString("CurrentItem3G", "Cinnamoroll");
        PlayerPrefs.SetString("CurrentItem1UsesG", "1");
        PlayerPrefs.SetString("CurrentItem2UsesG", "1");
        PlayerPrefs.SetString("CurrentItem3UsesG", "1");
        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoShare = false;
        Singleton<HKMonoDevelopSingleton>.Instance.isGrantoButtonClick = true;
        Singleton<HKMonoDevelopSingleton>.Instance.grantoMode = 2;
        Singleton<HKMonoDevelopSingleton>.Instance.grantoCount = 0;
        expertMode[0].SendMessage("LevelButtonClicked", SendMessageOptions.DontRequireReceiver);
        StartCoroutine("WaitForPlayButton");
    }

    public void Response()
    {
    }


}
