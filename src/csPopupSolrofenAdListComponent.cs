/*
 * One row in an ad list. SettingData fills the icon image, title and description from a
 * dictionary, and the move button opens its link_path. Unlike the popups, it reports nothing to
 * the server and never destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class csPopupSolrofenAdListComponent : MonoBehaviour {

	public csSolrofenWebImageLoader mTitleImage;
	public Dictionary<string, string> mCurrentInfo; 

	public UILabel mTitleLabel;
	public UILabel mDescLabel;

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
		
		// The order_applist key is read only for this log, but a missing key still throws here.
		Debug.Log ("SettingData  : " + _info["order_applist"]);
		
		mTitleImage.AsyncLoadImage(_info["icon_path"]);
		mTitleLabel.text = _info["title"];
		mDescLabel.text = _info["desc"];
	}


	public void ButtonActionMove()
	{
		//이동
        csAndroidPlugInManager.GetInstance().MoveOtherProcess(mCurrentInfo["link_path"]);
	}
}
