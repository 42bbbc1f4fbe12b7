/*
 * Shows Unity Ads rewarded videos and, when one completes, either runs a caller-supplied callback
 * or grants a reward chosen by the stored "SupersonicReward" preference. OnEnable publishes the
 * component as the static instance and keeps it across scene loads; Start initializes Unity Ads.
 */
using System;
using UnityEngine;

public class VideoAdHandler : MonoBehaviour
{

    public static VideoAdHandler instance;
    private Action callBack;
    public Save_score saves;

    void OnEnable()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        UnityEngine.Advertisements.Advertisement.Initialize(vg_interstitial.unityAdsid, false);
    }

    public void ShowAdvertisement(System.Action cb)
    {
        // Stored in a field rather than passed to ShowAd, so only the most recent callback runs if
        // two ads are requested before either finishes.
        callBack = cb;
        UnityAdsHelper.ShowAd("rewardedVideo", OnVideoCompleted);
    }

    public void ShowAdvertisement()
    {
        UnityAdsHelper.ShowAd("rewardedVideo", Reward);
    }
   
    void OnVideoCompleted()
    {
        callBack();
    }

    void Reward()
    {
        // Each value from 1 to 4 picks one reward; any other value grants nothing.
        if (PlayerPrefs.GetInt("SupersonicReward")==1)
        {
            saves.TempBuilding.Upgraded();
            GameObject.Find("CustomizeMenuScript").GetComponent<CustomizeMenu>().BuySoundSource.PlayOneShot(GameObject.Find("CustomizeMenuScript").GetComponent<CustomizeMenu>().BuySound);
        }
        if (PlayerPrefs.GetInt("SupersonicReward")==2)
        {
            
            saves.AddMoney(2500);
            GameObject.Find("CustomizeMenuScript").GetComponent<CustomizeMenu>().BuySoundSource.PlayOneShot(GameObject.Find("CustomizeMenuScript").GetComponent<CustomizeMenu>().BuySound);
        }
        if (PlayerPrefs.GetInt("SupersonicReward")==3)
        {
            // Looks up the building by concatenating the current ID, so ID 3 finds
            // "Building_ID_3".
            GameObject.Find("Building_ID_"+ saves.CurrentBuildingID).GetComponent<AreaBuildingScript>().UpgradeGuardsNow();
        }
         if (PlayerPrefs.GetInt("SupersonicReward")==4)
        {
           GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().HireGangstersMenu.GetComponent<HireGangstersMenu>().UpgradeGangsters();
        }

    }

}
