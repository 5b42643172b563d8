/*
 * Handles the tile 1_6 objects: a doll slot, key-locked doors, a wall frame holding the
 * dining-room key and a rose that changes state. All of them follow the shared Listener tag chain
 * and "Get_"/"Use_" flags in mInfoController. Some results reach beyond their own object. The doll
 * changes another tile's csTileInfo, doors change their csItemHaveEvent type, and the rose
 * finishes with a timed second message.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_6_Doll : csEventObjectBase
{
	public GameObject mOnFrame;
	public GameObject mUnderFrame;
	public csTileInfo mTile_5_10_Info;
	public GameObject mDollObj;
	
	/// <summary>
	/// Item use is handled only when this is exactly "Center". Instances with any other state
	/// ignore ITEMUSE entirely.
	/// </summary>
	public string mState = string.Empty;
	
	/// <summary>
	/// ACTION only describes the scene, with text_1_6_4 before the doll is placed and text_1_6_17
	/// after. The state change happens solely through ITEMUSE.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{	
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			string getItem = mInfoController.GetStringData("Use_item_1_1_doll");
			if(getItem != "Y")
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_6_4"), this, "Not");
			}
			else
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_6_17"), this, "Not");
			}
		}
		
		// 아이템 사용
		else if( _tag == "ITEMUSE" && mState == "Center")
		{	
			string item = _info["ITEM"];
			if(item == "item_1_1_doll")
			{
				csBGMManager.PlayEffect("sound_1_50_art_fall");
				csBGMManager.PlayEffect("sound_1_51_baby_happy1");
				
				mInfoController.SubItemCount("item_1_1_doll", "1");
				mInfoController.SetStringData("Use_item_1_1_doll", "Y");
				
				// Swaps the frame visuals and shows mDollObj.
				mOnFrame.SetActive(false);
				mUnderFrame.SetActive(true);
				
				mPlayController.ShakeScreen(false);
				
				// Makes tile 5_10 non-walkable and marks it as having an event, so that tile's
				// behaviour changes from here on.
				mTile_5_10_Info.mEnableMove = false;
				mTile_5_10_Info.mHaveEvent = true;
				
				mDollObj.SetActive(true);
			}
		}
	}
}


/// <summary>
/// 아이템으로 열리는 문들 (문에 달렸다)
/// 1_1_home_key (2층 서재)
/// item_1_6_dining_room_key (2층 식당)
/// </summary>
public class csTileEvent_1_6_Door : csEventObjectBase
{
	/// <summary>
	/// Item that unlocks this door. The same key forms the "Use_&lt;mItemKey&gt;" flag, letting one
	/// class serve several doors.
	/// </summary>
	public string mItemKey = string.Empty;
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			// Once the key is used this branch stays silent. Whatever the door does afterwards
			// depends on the "DOOR" event type set on item use.
			string getItem = mInfoController.GetStringData("Use_" + mItemKey);
			if(getItem != "Y")
			{
				csBGMManager.PlayEffect("sound_0_19_door_lock_already");
				mPlayController.ShowMessagePopup( LO.SysString("sys_event_close1"), this, "Not");
			}
		}
		
		// 아이템 사용
		else if( _tag == "ITEMUSE")
		{	
			string item = _info["ITEM"];
			// Any other item is ignored. The matching key is removed from the inventory and
			// recorded as used.
			if(item == mItemKey)
			{
				mInfoController.SubItemCount(mItemKey, "1");
				mInfoController.SetStringData("Use_" + mItemKey, "Y");
				
				// 여기서 이벤트 타입 바꿔주기
				gameObject.GetComponent<csItemHaveEvent>().mEventType = "DOOR";
			}
		}
	}
}

/// <summary>
/// 식당 열쇠 (식당 벽 장식)
/// </summary>
public class csTileEvent_1_6_Frame : csEventObjectBase
{
	/// <summary>
	/// With the key not yet taken, the frame skips the "what is it" prompt and goes straight to the
	/// get/ignore buttons. Once taken it shows text_1_6_6.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			string getItem = mInfoController.GetStringData("Get_item_1_6_dining_room_key");
			if(getItem != "Y")
			{	
				mPlayController.ShowMessagePopup( LO.String("text_1_6_5"), this, "AskGet");
			}
			else
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_6_6"), this, "Not");
			}
		}

		else if(_tag == "AskGet") // 확인합니까?
		{
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_item_get"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(btns, this, "GetItem");
		}
		else if(_tag == "GetItem")
		{
			string res = _info["RESULT"];
			// 확인
			if(res == "0")
			{	
				mInfoController.AddItemCount("item_1_6_dining_room_key", "1");
				mInfoController.SetStringData("Get_item_1_6_dining_room_key", "Y");
			}
		}
	}
}

/// <summary>
/// 식당의 장미
/// </summary>
public class csTileEvent_1_6_Rose : csEventObjectBase
{
	public GameObject mHolyObj;
	public GameObject mBloodObj;
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			// The sound plays on every ACTION. The message switches from text_1_6_2 to text_1_6_18
			// once the white rose has been obtained.
			csBGMManager.PlayEffect("sound_3_112_waterfall");
			string getItem = mInfoController.GetStringData("Get_item_1_6_white_rose");
			if(getItem != "Y")
			{	
				mPlayController.ShowMessagePopup( LO.String("text_1_6_2"), this, "Not");
			}
			else
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_6_18"), this, "Not");
			}
		}
		
		// 아이템 사용
		else if( _tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == "item_1_10_blood_rose")	// 피묻은 장미 사용
			{
				// Trades the blood rose for the white rose and swaps the two visuals. The white
				// rose's Get flag is what changes the ACTION text.
				mHolyObj.SetActive(false);
				mBloodObj.SetActive(true);
				mInfoController.SubItemCount("item_1_10_blood_rose", "1");
				mInfoController.AddItemCount("item_1_6_white_rose", "1");
				mInfoController.SetStringData("Get_item_1_6_white_rose", "Y");
				
				// Continues through "CharMsg" (a Priscilla line) and "Msg" (a door sound), then
				// NextMsg half a second later.
				mPlayController.ShowMessagePopup( LO.String("text_1_6_15"), this, "CharMsg");
			}
		}
		
		else if(_tag == "CharMsg")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_1_6_16"), "ui_gameplay_priscilla2_smile", this, "Msg");
		}
		
		else if(_tag == "Msg")
		{
			csBGMManager.PlayEffect("sound_2_09_door_kung"); 
			// MonoBehaviour.Invoke finds the method by its name string, so renaming NextMsg breaks
			// this delay silently with no compile error.
			Invoke("NextMsg", 0.5f);
		}
	}
	
	void NextMsg()
	{
		csBGMManager.PlayEffect("sound_0_17_door_lock_open"); 
		mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), this, "Not");
	}
}
