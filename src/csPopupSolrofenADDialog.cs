/*
 * Mid-size ad dialog filled from one info dictionary. SettingData reports a view under type "mid",
 * loads the banner and icon images and sets the title and description labels. Close destroys the
 * object at once. Move closes the dialog, reports the click and opens link_path in the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class csPopupSolrofenADDialog : MonoBehaviour {

	public csSolrofenWebImageLoader mTitleImage;
	public csSolrofenWebImageLoader mIconImage;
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
        csSolrofenLibManager.GetInstance().CheckStatusServer_Call(mCurrentInfo["pid"],"mid");
		
		// Each key read here, order_mid included, must be present, or the dictionary indexer
		// throws partway through the setup.
		Debug.Log ("SettingData  : " + _info["order_mid"]);
		
		mTitleImage.AsyncLoadImage(_info["mid_ad_path"]);
		mIconImage.AsyncLoadImage(_info["icon_path"]);
		mTitleLabel.text = _info["title"];
		mDescLabel.text = _info["desc"];
	}


	public void ButtonActionClose()
	{
		Destroy(this.gameObject);
	}

	public void ButtonActionMove()
	{
		// Unity defers Destroy until the end of the frame, so mCurrentInfo can still be read when
		// the call below is made.
		ButtonActionClose();
        csSolrofenLibManager.GetInstance().CheckStatusServer_Click(mCurrentInfo["pid"], "mid", () =>
        {
            //이동
            csAndroidPlugInManager.GetInstance().MoveOtherProcess(mCurrentInfo["link_path"]);
        });
	}
}
