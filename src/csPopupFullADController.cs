/*
 * Full-screen ad popup. SettingData keeps the ad info, reports a view under type "cpm" and loads
 * the portrait or landscape image to match the screen shape. Closing shows the top AdMob banner
 * and destroys the object half a second later. Moving closes first, then opens link_path only
 * inside the click-report callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class csPopupFullADController : MonoBehaviour {

	public csSolrofenWebImageLoader mTitleImage;
	public Dictionary<string, string> mCurrentInfo; 


	// Use this for initialization
	void Start () 
	{	

	}
	
	// Update is called once per frame
	void Update () 
    {

	}

	public void SettingData( Dictionary<string, string> _info )
	{
		mCurrentInfo = _info;

        csSolrofenLibManager.GetInstance().CheckStatusServer_Call(mCurrentInfo["pid"],"cpm");

		// This log reads land_full_ad_path even in portrait, so a missing key throws here before
		// any image loads.
		Debug.Log ("SettingData  : " + _info["land_full_ad_path"]);
		
		// Only a screen taller than it is wide counts as portrait, so a square screen gets the
		// landscape image.
		if(Screen.height > Screen.width )
		{
			mTitleImage.AsyncLoadImage(_info["port_full_ad_path"]);
		}
		else
		{
			mTitleImage.AsyncLoadImage(_info["land_full_ad_path"]);
		}
	}

	public void ButtonActionClose()
	{
		csAndroidPlugInManager.GetInstance().ShowAd_ADMOB_TOP();
		Invoke("DelayedClose", 0.5f);
	}

	public void DelayedClose()
	{
		Destroy(this.gameObject);
	}

	public void ButtonActionMove()
	{
		ButtonActionClose();
        // The link opens only when the server click callback runs.
        csSolrofenLibManager.GetInstance().CheckStatusServer_Click(mCurrentInfo["pid"], "cpm", () =>
        {
            //이동
            csAndroidPlugInManager.GetInstance().MoveOtherProcess(mCurrentInfo["link_path"]);
        });
	}

}
