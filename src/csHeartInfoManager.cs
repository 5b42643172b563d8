/*
 * Keeps a count of hearts that regain one every mCoolDelayHP seconds up to mMaxCount, storing
 * counts and timers through csPlayerSecure. GetInstance creates a persistent object whose
 * CustomInit restores the countdown and starts UpdateLoopFunc once per second. Each tick lowers
 * mCount and adds a heart when it reaches zero, while DataRefreshFromServer credits hearts for
 * elapsed time using a server time and the last credited time kept in "CurrentTimerFromServer".
 * Both paths move that stored time forward so one interval is not credited twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csHeartInfoManager : MonoBehaviour {
    public static csHeartInfoManager _instance = null;

                                  
    private int mCoolDelayHP = 600; // 10분기준
    private int mCount = 600;
    public int mMaxCount = 5;

    private void Awake()
    {
        // Keeps the object, and with it the repeating countdown, alive across scene loads.
        DontDestroyOnLoad(transform.gameObject);
    }
    /// <summary>
    /// Restores the countdown on focus gain, when one was saved. The saved value is a number of
    /// seconds left, not a timestamp.
    /// </summary>
    private void OnApplicationFocus(bool _focus)
    {
        string tempTime = csPlayerSecure.GetInstance().GetString("QuitTime");
        if(_focus == false || tempTime == string.Empty)
        {
            return;
        }
        mCount = int.Parse(tempTime);
    }
    /// <summary>
    /// Saves the remaining seconds so OnApplicationFocus can restore them.
    /// </summary>
    private void OnApplicationPause()
    {
        csPlayerSecure.GetInstance().SetString("QuitTime",mCount.ToString());
    }
    private void OnApplicationQuit()
    {  
        csPlayerSecure.GetInstance().SetString("QuitTime",mCount.ToString());
    }
    public static csHeartInfoManager GetInstance()
    {
        if(_instance == null)
        {
            GameObject baseObj =new GameObject("HeartInfoManager");

            baseObj.AddComponent<csHeartInfoManager>();
            _instance = baseObj.GetComponent<csHeartInfoManager>();
            _instance.CustomInit();

        }
        return _instance;
    }

    public void CustomInit()
    {
        // localSave
        string tempCount = csPlayerSecure.GetInstance().GetString("CurrentCheckTimerCount");
        // With no saved countdown a full 600-second wait starts.
        if(tempCount == string.Empty)
        {
            mCount = mCoolDelayHP;
        }
        else
        {
            mCount = int.Parse(tempCount);
        }

        // GetInstance calls CustomInit once, so there is a single tick per second.
        InvokeRepeating("UpdateLoopFunc", 0f, 1.0f);

    }
	
    void Update()
    {


    }

    public string GetHeartCount()
    {
        string tempCount = csPlayerSecure.GetInstance().GetString("CurrentUserHeartCount");
        // The first read seeds the stored count with mMaxCount.
        if(tempCount == string.Empty)
        {
            csPlayerSecure.GetInstance().SetString("CurrentUserHeartCount", mMaxCount.ToString());
            tempCount = mMaxCount.ToString();
        }
        return tempCount;
    }
    /// <summary>
    /// Adds without capping, so the total may exceed mMaxCount.
    /// </summary>
    public void AddHeartCount(string _count)
    {
        Debug.Log("Robin AddHeartCount"+_count);
        string tempCount = GetHeartCount();
        int nAddCount = int.Parse(_count) + int.Parse(tempCount);
        SetHeartCount(nAddCount.ToString());     
    }
    private void SetHeartCount(string _count)
    {
        csPlayerSecure.GetInstance().SetString("CurrentUserHeartCount", _count);
    }

    public void SubHeartCount(string _count)
    {
        string tempCount = GetHeartCount();
        int tempvalue = int.Parse(tempCount);
        tempvalue -= int.Parse(_count);
        // Clamped at zero, so removing more hearts than held leaves 0.
        if (tempvalue < 0)
        {
            tempvalue = 0;
        }
      
        SetHeartCount(tempvalue.ToString());
     
    }

    private void UpdateLoopFunc()
    {
        string tempCount = GetHeartCount();
        int tempCountValue = int.Parse(tempCount);

        // At full hearts the countdown is held at its start and nothing is saved.
        if(tempCountValue >= mMaxCount)
        {
            mCount = mCoolDelayHP;
            return ;
        }
        mCount -=1;

        csPlayerSecure.GetInstance().SetString("CurrentCheckTimerCount",mCount.ToString());

        if( mCount <= 0)
        {
            mCount = mCoolDelayHP;

            string tempCurrentTime = csPlayerSecure.GetInstance().GetString("CurrentTimerFromServer");
           
            // Advancing the stored server time by one interval keeps DataRefreshFromServer from
            // crediting this heart again.
            if(!tempCurrentTime.Equals(string.Empty))
            {
                double ntempCurrentValue = double.Parse(tempCurrentTime);
                ntempCurrentValue += mCoolDelayHP;
                csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer",ntempCurrentValue.ToString());           
            }

        if(tempCountValue < mMaxCount)
            {
                GetInstance().AddHeartCount("1"); 
            }
        }
    }

    public void ServerTimeRefresh()
    {
        StartCoroutine("DataRefreshFromServer");
    }
    public IEnumerator DataRefreshFromServer()
    {
        WWW connect = new WWW("http://timer-service.example/project/princess/timer.php");
               
        yield return connect;
        
        string resultString = connect.text;

        // A missing stored time counts as 0, so the whole server value is treated as elapsed and
        // hearts are filled to mMaxCount.
        string prevTime = csPlayerSecure.GetInstance().GetString("CurrentTimerFromServer");
             
        if(prevTime.Equals(string.Empty))
        {
            prevTime = "0";
        }
        // An empty response stops here and leaves every count unchanged.
        if(resultString != string.Empty)
        {
            mCount = mCoolDelayHP;
        }
        else
        {
            yield break;
        }
     
        double nPrevTime = double.Parse(prevTime);
        // double.Parse throws if the response body is not a number.
        double nCurrentTime = double.Parse(resultString);
     
        // Example: stored 1000, server 2450: the difference 1450 gives 2 hearts and a remainder of
        // 250 seconds.
        double dDeferenceValue = nCurrentTime - nPrevTime;
        double addValue = dDeferenceValue/mCoolDelayHP;
        int remainderValue = (int)(dDeferenceValue%mCoolDelayHP); 

     
        string heartCount = GetInstance().GetHeartCount();

        int nAddValue = (int)addValue;
        int nHeartCount = int.Parse(heartCount);
        
        if(nHeartCount < mMaxCount)
        {
            if(nAddValue > 0)
            {
                // Filling to the cap drops leftover time: the stored time jumps to now and the
                // countdown restarts.
                if(nAddValue + nHeartCount > mMaxCount)
                {
                    GetInstance().AddHeartCount((mMaxCount - nHeartCount).ToString());
                    csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer",resultString);
                    mCount = mCoolDelayHP;
                }
                else
                {
                    GetInstance().AddHeartCount(nAddValue.ToString());
                     // Stored time becomes now minus the remainder, 2200 in the example, which is
                     // the old time plus two intervals; the countdown becomes 600 - 250 = 350.
                     csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer",(nCurrentTime-remainderValue).ToString());
                    mCount = mCoolDelayHP - remainderValue;
                    if(mCount <= 0)
                    {
                        mCount = 0;
                    }
                }
            }
            else
            {
                // No full interval passed, so only the countdown is shortened by the elapsed part.
                mCount = mCoolDelayHP - remainderValue;
                if(mCount <= 0)
                {
                    mCount = 0;
                }
            }
        }
        else
        {
            // At or above the cap no hearts are added and the elapsed time is discarded.
            csPlayerSecure.GetInstance().SetString("CurrentTimerFromServer",resultString);
            mCount = mCoolDelayHP;
        }
    }
    /// <summary>
    /// Seconds left until the next heart, as text.
    /// </summary>
    public string GetChargeCount()
    {
      return mCount.ToString();
    }
}
