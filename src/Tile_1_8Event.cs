/*
 * Handles tile 1_8's broken mirror and scrap of paper. Each gives its item through a get/ignore
 * popup, and the mirror needs a sledgehammer first. Taking an item sets its "Get_" flag in
 * mInfoController and changes scene objects; those flags both end the interaction and change the
 * texts shown.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 1_8 타일과 관련된 이벤트들이 들어있다
/// 
/// 깨진 거울
/// 종이 쪼가리
/// </summary>

/// <summary>
/// 깨진 거울 (1_8_puzzle3)
/// </summary>
public class csTileEvent_1_8_Crack : csEventObjectBase
{
	public GameObject mShowObj;
	public GameObject mFlickeringlyObj;
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			// Demian always sees text_1_8_5. Any other character sees text_1_8_7 once the mirror
			// shard has been taken.
			if(mCharType == "Demian")
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_8_5"), this, "Not");
			}
			else
			{
				string getItem = mInfoController.GetStringData("Get_item_1_8_mirror_N");
				if(getItem != "Y")
				{
					mPlayController.ShowMessagePopup( LO.String("text_1_8_5"), this, "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup( LO.String("text_1_8_7"), this, "Not");
				}
			}
		}
		
		// 아이템 사용
		else if( _tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			// The sledgehammer is not removed from the inventory. Until the shard's flag is set,
			// it can be used again, so declining the prompt lets the player retry.
			if(item == "item_3_7_sledgehammer")	// 망치 사용
			{
				string getItem = mInfoController.GetStringData("Get_item_1_8_mirror_N");
				if(getItem != "Y")
				{	
					csBGMManager.PlayEffect("sound_1_56_breaking_glass_2");
					csBGMManager.PlayEffect("sound_0_100_whisper_loop");
					csBGMManager.PlayEffect("sound_1_25_flashing_lamp");
					mPlayController.ShowMessagePopup( LO.String("text_1_8_6"), this, "AskGet");
				}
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
				// mFlickeringlyObj may be left unassigned, but mShowObj must be assigned.
				if(mFlickeringlyObj != null)
				{
					mFlickeringlyObj.SetActive(true);
				}
				mShowObj.SetActive(true);
				mInfoController.AddItemCount("item_1_8_mirror_N", "1");
				mInfoController.SetStringData("Get_item_1_8_mirror_N", "Y");
			}
		}
	}
}

/// <summary>
/// 종이쪼가리
/// </summary>
public class csTileEvent_1_8_Paper : csEventObjectBase
{
	public GameObject mHideObj;
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{	
			// After the page has been taken, ACTION does nothing at all.
			string getItem = mInfoController.GetStringData("Get_item_1_6_book_page");
			if(getItem != "Y")
			{	
				csBGMManager.PlayEffect("sound_1_82_Bath_Faucet");
				mPlayController.ShowMessagePopup( LO.String("text_1_8_1"), this, "AskGet");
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
				// Hides the paper object so the scene matches the item now being in the inventory.
				mHideObj.SetActive(false);
				mInfoController.AddItemCount("item_1_6_book_page", "1");
				mInfoController.SetStringData("Get_item_1_6_book_page", "Y");
			}
		}
	}
}
