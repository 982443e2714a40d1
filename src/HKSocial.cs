/*
 * Keeps one scene-wide instance that starts a Flurry analytics session on Start and passes offer
 * calls to the offer wall component. CallEvent reads the event name and optional parameter map
 * from the shared singleton, so callers must set those fields before calling it. Nothing is logged
 * while the age flag is true.
 */
using UnityEngine;
using Analytics;
using System.Collections.Generic;
public class HKSocial : MonoBehaviour {
    public static HKSocial Instance{ get; private set;}
    public TapjoySample offerwall;
    
    
    IAnalytics service;


    string _iosApiKey="YOUR_IOS_FLURRY_API_KEY";
    string _androidApiKey="YOUR_ANDROID_FLURRY_API_KEY";
    void Awake(){
      
        if(Instance == null){
            Instance = this;
            
        }else{

            // A second copy destroys only this component, not its GameObject, and then still goes
            // on to set service below.
            DestroyImmediate(this);
        }
        service = MonoSingleton<Flurry>.Instance;
    }
    void Start(){
        InitializeFlurry();
    }
    
    public void InitializeFlurry(){
        service.SetLogLevel(LogLevel.All);
        service.StartSession(_iosApiKey, _androidApiKey);
    }
    public void CallEvent()
    {
        string tempEventName = Singleton<HKMonoDevelopSingleton>.Instance.eventName;
        Dictionary<string, string> tempDict = Singleton<HKMonoDevelopSingleton>.Instance.reportParam;
        Debug.LogError("Call event....." + tempEventName);
        
        if (Singleton<HKMonoDevelopSingleton>.Instance.isAgeBelow == false)
        {
            // A null parameter map selects the name-only LogEvent overload.
            if (tempDict == null)
            {
                Debug.LogError("Call event.....1" + tempEventName);
                service.LogEvent(tempEventName);
            }
            else
            {
                Debug.LogError("Call event.....2" + tempEventName);
                service.LogEvent(tempEventName, tempDict);
            }
        }
        

    }


   
    public void CallOffers(){
        Debug.LogError("In>>>> calloffers");
        offerwall.CallOffers();
    }
    public void PayPerAction(string key){
        Debug.Log("payper action" + key);
        offerwall.PayPerActionComplete(key);
    }
}
