/*
 * Shows Unity Ads for a named button object, grants its reward after the ad and disables the
 * button for a cooldown. ShowAds records per-object reward data on first use and remembers the
 * object in currentObjName; the shared result callback uses that name, so only the most recent
 * ShowAds call is tracked. Skipped and finished results start the cooldown and attempt the reward,
 * while a failed result does nothing. Cooldown lengths step through unityAdsCoolTimeData as an
 * object's show count rises.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class csUnityAdsController : MonoBehaviour
{
    public enum ADTYPE{
        ADTYPE_VIDEO = 0,
        ADTYPE_REWARDEDVIDEO = 1
    }
    /// <summary>
    /// Per-object state: reward item and amount, the result that earns the reward, and how many
    /// shows have happened in the current cooldown cycle.
    /// </summary>
    public class UnityAdsInfo{
        public string rewardItemName;
        public string rewardCnt;
        public ShowResult resultType;
        public int callCnt;

        public UnityAdsInfo(string _rewardItemName,string _rewardCnt,ShowResult _resultType)
        {
            rewardItemName = _rewardItemName;
            rewardCnt = _rewardCnt;
            resultType = _resultType;
            callCnt = 0;

        }
    }

    public static csUnityAdsController instance = null;
    private string currentObjName;

    private ShowOptions showOption = new ShowOptions();

    private Dictionary<string,UnityAdsInfo> adsInfoList = new Dictionary<string,UnityAdsInfo>();

    /// <summary>
    /// Cooldown seconds indexed by callCnt - 1; coolTimeDataCnt must equal the array length.
    /// </summary>
    private readonly int[] unityAdsCoolTimeData = {10,15,30,60,30,120};
    private readonly int coolTimeDataCnt = 6; 
    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
    public static csUnityAdsController GetInstance()
    {
        if(instance == null)
        {
            GameObject obj = new GameObject("csUnityAdsController");

            obj.AddComponent<csUnityAdsController>();
            instance = obj.GetComponent<csUnityAdsController>();
            instance.CustomInit();

            Debug.Log("Controller Create!");
        }
        return instance;
    }
    private void CustomInit()
    {
      Advertisement.Initialize("UNITY_ADS_GAME_ID");

     // One ShowOptions object serves every ad, so all results arrive in OnAdsShowResultCallBack.
     showOption.resultCallback = OnAdsShowResultCallBack;

     Debug.Log("CustomInit!");
      
    }
    public void OnAdsShowResultCallBack(ShowResult _result)
    {
        switch(_result)
        {
            case ShowResult.Failed:
            break;
            case ShowResult.Skipped:
                SetCoolTime();
                GetReward(ShowResult.Skipped);
            break;
            case ShowResult.Finished:
                SetCoolTime();
                GetReward(ShowResult.Finished);
            break;

        }

    }
    public void ShowAds(string _objName,string _rewardItemName,string _rewardItemCnt,ADTYPE _adType)
    {
        // When no ad is ready the call does nothing and no count changes.
        if(Advertisement.IsReady() == true)
        {   
            UnityAdsInfo tempInfo= null;
            if(adsInfoList.TryGetValue(_objName,out tempInfo) == false)
            {
                ShowResult resultType;

                // Rewarded video pays only on a Finished result; the plain video type pays only on
                // Skipped.
                if(_adType == ADTYPE.ADTYPE_REWARDEDVIDEO)
                {
                    resultType = ShowResult.Finished;
                }
                else
                {
                    resultType = ShowResult.Skipped;
                }

                // Reward name and amount are fixed at first use; later calls with the same
                // _objName keep the stored values.
                tempInfo = new UnityAdsInfo(_rewardItemName,_rewardItemCnt,resultType);
                adsInfoList.Add(_objName,tempInfo);

                Debug.Log("Create New AdInfo!");
            }

            currentObjName = _objName;

            tempInfo.callCnt++;

            // callCnt cycles 1 to 6: the seventh show resets it to 1, giving cooldowns 10, 15, 30,
            // 60, 30, 120, then 10 again.
            if(tempInfo.callCnt > coolTimeDataCnt)
            {
                tempInfo.callCnt =1;
            }
                
            switch(_adType)
            {
                case ADTYPE.ADTYPE_VIDEO:
                // A null placement shows the default placement.
                Advertisement.Show(null,showOption);
                break;
                case ADTYPE.ADTYPE_REWARDEDVIDEO:
                Advertisement.Show("rewardedVideo",showOption);
                break;
            }
            
        }
    }

    void Update()
    {

    }
      private void GetReward(ShowResult _result)
    {
        UnityAdsInfo tempInfo= null;
        if(adsInfoList.TryGetValue(currentObjName,out tempInfo) == false)
        {
            return;
        }
        if(tempInfo.resultType != _result)
        {
            return;
        }
        csCashItemInfoManager.GetInstance().AddItemCount(tempInfo.rewardItemName,tempInfo.rewardCnt);

            // GameObject.Find only finds active objects, so without an active "PlayGameController"
            // the reward is still added but no popup appears.
            GameObject popupController = GameObject.Find("PlayGameController");
            
            if(popupController != null)
            {
                csPlayGameController tempPopupController = popupController.GetComponent<csPlayGameController>();
                tempPopupController.ShowMessagePopup("Get Reward!!",null, string.Empty);

            }
    }

     private void SetCoolTime()
    {
        StartCoroutine("LateObjOnEnable");
    }

     IEnumerator LateObjOnEnable()
    {

        UnityAdsInfo tempInfo= null;
        if(adsInfoList.TryGetValue(currentObjName,out tempInfo) == false)
        {
            yield break;
        }

        // The button is looked up by the name passed to ShowAds, so it must be an active object
        // with that name.
        GameObject AdsObject = GameObject.Find(currentObjName);
        
        if(AdsObject == null)
        {
            yield break;
        }

        if(Advertisement.IsReady() == true)
        {
            // The button receives its cooldown seconds through the "InactivateButton" message.
            AdsObject.SendMessage("InactivateButton",unityAdsCoolTimeData[tempInfo.callCnt-1]);
            yield return new WaitForSeconds(unityAdsCoolTimeData[tempInfo.callCnt-1]);
        }
        else
        {

            // With no ad ready the button is hidden until FindVideoLoop brings it back.
            AdsObject.SetActive(false);

            StartCoroutine("FindVideoLoop",AdsObject);
        }
   
    }
    /// <summary>
    /// Checks readiness every 10 seconds by restarting itself, then shows the object and sends it
    /// "ActivateButton".
    /// </summary>
    IEnumerator FindVideoLoop(GameObject _obj)
    {
        

        if(Advertisement.IsReady() == true)
        {
            _obj.SetActive(true);
            _obj.SendMessage("ActivateButton");
            
        }
        else
        {

            yield return new WaitForSeconds(10);

            StartCoroutine("FindVideoLoop",_obj);

        }

    }
    /// <summary>
    /// Grants 2 of "CURRENT_PLAYER_ZEM" and shows the reward popup without playing an ad.
    /// </summary>
    public void Test()
    {

        csCashItemInfoManager.GetInstance().AddItemCount("CURRENT_PLAYER_ZEM","2");      

        GameObject popupController = GameObject.Find("PlayGameController");
        if(popupController != null)
        {
            csPlayGameController tempPopupController = popupController.GetComponent<csPlayGameController>();
            tempPopupController.ShowMessagePopup("Get Reward!!",null, string.Empty);

        }
    }
   
}
