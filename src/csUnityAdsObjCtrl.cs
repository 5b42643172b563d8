/*
 * Ad button component that passes its GameObject name and the reward item, count and ad type set
 * in the Inspector to the ads controller singleton.
 */
using UnityEngine;

public class csUnityAdsObjCtrl : MonoBehaviour 
{
	public string rewardItemName;
	public string rewardItemCnt;

	public csUnityAdsController.ADTYPE adType;
	
	void Start() 
	{
		
		
	}

	void Update() 
	{
		
		
	}
	public void ShowAds()
	{
		csUnityAdsController.GetInstance().ShowAds(this.name, rewardItemName, rewardItemCnt, adType);
	}
	/// <summary>
	/// Sets enabled false, then Invoke calls ActivateButton after _seconds seconds to set it true
	/// again.
	/// </summary>
	public void InactivateButton(int _seconds) { enabled = false; Invoke("ActivateButton", _seconds); }
	public void ActivateButton() { enabled = true; }
}
