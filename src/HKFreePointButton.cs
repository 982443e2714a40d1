/*
 * Shows the free-points frame on start only when the shared singleton's age flag is false, and
 * hides it otherwise.
 */
using UnityEngine;

public class HKFreePointButton : MonoBehaviour {
    public tk2dUILayout freeProblemFrame;
    public bool offerWallEnabled;
    void Start()
    {
        if (Singleton<HKMonoDevelopSingleton>.Instance.isAgeBelow)
        {
            freeProblemFrame.gameObject.SetActive(false);
        }
        else if(!Singleton<HKMonoDevelopSingleton>.Instance.isAgeBelow)
        {
            freeProblemFrame.gameObject.SetActive(true);
        }
    }
}
