/*
 * Handles tile 2_1's ivy-covered door and the openings it reveals. The responses depend on the
 * character and on flags in mInfoController. Two handlers reach the GameObject's other components:
 * one makes the tile walkable after a pickup, and the other turns an object into a door.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 2_1 타일과 관련된 이벤트들이 들어있다
/// 
/// 덩굴
/// 덩굴을 뚫고나온 공간
/// </summary>


/// <summary>
/// 덩굴 (문)
/// </summary>
public class csTileEvent_2_1_Ivy : csEventObjectBase
{
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			// The sound plays for any character. Only Demian and Priscilla also get a message.
			csBGMManager.PlayEffect("sound_3_43_flower_wither");
			if(mCharType == "Demian")
			{
				mPlayController.ShowMessagePopup( LO.String("text_2_1_8"), this, "Not");
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup( LO.String("text_2_1_12"), this, "Not");
			}
		}
	}
}

/// <summary>
/// 덩굴을 뚫고 나온 문
/// </summary>
public class csTileEvent_2_1_IvyFall : csEventObjectBase
{
	public GameObject mHideObj;
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			string getItem = mInfoController.GetStringData("Get_item_2_1_catcher_room_box_key");
			// After the box key has been taken, ACTION is silent. By then the tile has also
			// stopped reporting an event.
			if(getItem != "Y")
			{
				mPlayController.ShowMessagePopup( LO.SysString("sys_event_what"), this, "AskGet");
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
				mInfoController.AddItemCount("item_2_1_catcher_room_box_key", "1");
				mInfoController.SetStringData("Get_item_2_1_catcher_room_box_key", "Y");
				
				// Needs a csTileInfo on the same GameObject. Clearing the event and allowing
				// movement turns this spot into ordinary walkable floor.
				gameObject.GetComponent<csTileInfo>().mHaveEvent = false;
				gameObject.GetComponent<csTileInfo>().mEnableMove = true;
			}
		}
	}
}

/// <summary>
/// 2_1_puzzle4 문 (엔와 함께)
/// </summary>
public class csTileEvent_2_1_NextDoor : csEventObjectBase
{
	/// <summary>
	/// Each character has a different unlock condition. Demian needs the third-floor key used;
	/// Priscilla needs the rabbit doll flag. Once unlocked, ACTION here stays silent for that
	/// character.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				string getItem = mInfoController.GetStringData("Use_item_2_6_3floor_key");
				if(getItem != "Y")
				{
					csBGMManager.PlayEffect("sound_0_19_door_lock_already");
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_close1"), this, "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				string getItem = mInfoController.GetStringData("Get_item_2_7_rabbit_doll");
				if(getItem != "Y")
				{
					csBGMManager.PlayEffect("sound_0_19_door_lock_already");
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_close1"), this, "Not");
				}
			}
		}
		
		// 아이템 사용
		else if( _tag == "ITEMUSE")
		{	
			string item = _info["ITEM"];
			// Either character can use the key. That sets Demian's unlock flag and switches the
			// event type to "DOOR".
			if(item == "item_2_6_3floor_key")
			{
				mInfoController.SubItemCount("item_2_6_3floor_key", "1");
				mInfoController.SetStringData("Use_item_2_6_3floor_key", "Y");
				
				// 여기서 이벤트 타입 바꿔주기
				gameObject.GetComponent<csItemHaveEvent>().mEventType = "DOOR";
			}
		}
	}
}
