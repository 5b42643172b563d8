using UnityEngine;
using System.Collections.Generic;
public class csInventoryButtonItem : MonoBehaviour {
	public string mCurrentIndex = "0";
	public GameObject mBackgroundCover;
	public UILabel mItemNameLabel;
	public UILabel mCountLabel;
	public UISprite mItemIcon;
	public csEventReceiver	mControllerListener;		//Pannel 콘트롤러 리스너를 함수를 등록한다.
	public PlayerItemInfo mItemInfo;
		
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void ButtonAction()
	{
		if (mControllerListener != null)
		{
			Dictionary<string,string> _params = new Dictionary<string, string>(); 
			// The slot index is passed as the string under "INDEX".
			_params.Add("INDEX", mCurrentIndex);
			// The event name must match the listener's spelling exactly, including "Inventoy".
			mControllerListener.Listener("InventoyButtonClick",_params);
		}
	}
	
	public void ItemIsSelected(bool _isSelected)
	{
	}
}
