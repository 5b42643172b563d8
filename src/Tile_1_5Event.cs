/*
 * Handles the interactive objects of tile area 1_5: a barrel, a coffin-style box, a second-floor
 * key spot, configurable pickups and a wardrobe. Each class reacts to tags sent to Listener.
 * "ACTION" starts an interaction, and each popup is given this object plus the tag of the next
 * step, which Listener handles when that tag comes back. Progress is kept as "Y" string flags in
 * mInfoController, such as "Get_<item>" and "Use_<item>". Any other value, including an unset
 * flag, counts as not done, which is what makes each pickup one-time.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 1_5 타일과 관련된 이벤트들이 들어있다
/// 
/// 버려진 통
/// 장롱
/// 에드거의 관 & 열쇠
/// 2층 열쇠 & 커피
/// </summary>

/// <summary>
/// 버려진 통
/// </summary>
public class csTileEvent_1_5_Barrel : csEventObjectBase
{
	/// <summary>
	/// Chain for Demian: ACTION, AskCheck, Con_Item, AskGet, GetItem. Priscilla only gets a message
	/// on ACTION, but she can turn the ugly arm into a magic stone through ITEMUSE.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			// Once Demian has the arm, ACTION does nothing at all for him: no sound and no popup.
			if(mCharType == "Demian")
			{
				string getItem = mInfoController.GetStringData("Get_item_1_5_ugly_arm");
				if(getItem != "Y")
				{
					csBGMManager.PlayEffect("sound_1_32_barrel");
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_what"), this, "AskCheck");
				}
			}
			else if(mCharType == "Priscilla")
			{
				// For Priscilla the sound plays before the flag check, so she hears it whichever
				// message follows.
				csBGMManager.PlayEffect("sound_1_32_barrel");
				string getItem = mInfoController.GetStringData("Get_item_1_5_magic_stone");
				if(getItem != "Y")
				{
					mPlayController.ShowMessagePopup( LO.String("text_1_5_8"), this, "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup( LO.String("text_1_5_11"), this, "Not");
				}
			}
		}
				
		else if(_tag == "AskCheck") // 확인합니까?
		{
			// The confirm entry is added first, and the handler for the "Con_Item" step goes on
			// only on a RESULT of "0". Reordering these entries changes which button continues the
			// chain.
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_confirmation"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(btns, this, "Con_Item");
		}
		else if(_tag == "Con_Item")
		{
			// Declining, or any RESULT other than "0", ends the chain without setting a flag, so
			// the next ACTION offers the barrel again.
			string res = _info["RESULT"];
			// 확인
			if(res == "0")
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_5_3"), this, "AskGet");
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
				mInfoController.AddItemCount("item_1_5_ugly_arm", "1");
				// This flag is what stops Demian's ACTION branch from offering the arm a second
				// time.
				mInfoController.SetStringData("Get_item_1_5_ugly_arm", "Y");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			// Only Priscilla's item use is handled here; Demian using any item on the barrel has
			// no effect.
			if(mCharType == "Priscilla")
			{
				string item = _info["ITEM"];
				if(item == "item_1_5_ugly_arm")
				{
					mInfoController.SubItemCount("item_1_5_ugly_arm", "1");
					// The arm is removed and the stone granted in one step. The stone's Get flag
					// also switches Priscilla's ACTION text from text_1_5_8 to text_1_5_11.
					mInfoController.SetStringData("Use_item_1_5_ugly_arm", "Y");
					
					mInfoController.AddItemCount("item_1_5_magic_stone", "1");
					mInfoController.SetStringData("Get_item_1_5_magic_stone", "Y");
					
					// Starts a three-popup sequence: this character line, then "MagicStone" (sound
					// and message), then "MagicStone_1" (a second character line) before ending on
					// "Not".
					mPlayController.ShowCharacterMessagePopup(LO.SysString("sys_event_q2"), "ui_gameplay_priscilla2_basic", this, "MagicStone");
				}
			}
		}
		
		else if(_tag == "MagicStone")
		{
			csBGMManager.PlayEffect("sound_1_48_caiogracco_crystal");
			mPlayController.ShowMessagePopup( LO.String("text_1_5_9"), this, "MagicStone_1");
		}
		
		else if(_tag == "MagicStone_1")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_1_5_10"), "ui_gameplay_priscilla2_sigh", this, "Not");
		}
	}
}

/// <summary>
/// 에드거의 관 & 열쇠
/// </summary>
public class csTileEvent_1_5_EndingBox : csEventObjectBase
{
	/// <summary>
	/// Object switched on when the box opens; it is never switched off here.
	/// </summary>
	public GameObject mOpenObj;
	/// <summary>
	/// Suffix of the csPlayerSecure key "Demian_EndingBox_&lt;mIndex&gt;". It lets several box
	/// instances share one global "opened" flag while remembering which one was opened.
	/// </summary>
	public string mIndex = string.Empty;
	/// <summary>
	/// Item granted on opening. Its "Get_" flag is set alongside.
	/// </summary>
	public string mItemKey = string.Empty;
	/// <summary>
	/// Only used to build the "Use_&lt;mUseItemKey&gt;" flag written when opening through the popup
	/// path.
	/// </summary>
	public string mUseItemKey = string.Empty;
	
	/// <summary>
	/// Two flags drive this box. The game-data flag "Demian_EndingBox_Open" records that some box
	/// was opened. The csPlayerSecure key "Demian_EndingBox_&lt;mIndex&gt;" records this box in
	/// particular and is checked before the popup path is offered.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			string getItem = mInfoController.GetStringData("Demian_EndingBox_Open");
			if(getItem != "Y")
			{
				// Both branches show the same magicbox1 text. Without the secure flag for this
				// index the box plays the lock sound and stops. With it, the popup leads on to
				// "AskGet" and the confirm buttons.
				string getMap = csPlayerSecure.GetInstance().GetString("Demian_EndingBox_" + mIndex);
				if(getMap != "Y")
				{
					csBGMManager.PlayEffect("sound_2_33_box_lock");
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_magicbox1"), this, "Not");
					return;
				}
				else
				{
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_magicbox1"), this, "AskGet");
				}
			}
			else
			{
				csBGMManager.PlayEffect("sound_2_33_box_lock");
				mPlayController.ShowMessagePopup( LO.SysString("sys_event_magicbox2"), this, "Not");
			}
		}
				
		else if(_tag == "AskOpen") // 확인합니까?
		{
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_confirmation"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			// Both "AskOpen" and "AskGet" lead to the same "OpenOk" handler.
			mPlayController.ShowActionPopup(btns, this, "OpenOk");
		}
		
		else if(_tag == "AskGet") // 확인합니까?
		{
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_confirmation"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(btns, this, "OpenOk");
		}
		
		else if(_tag == "OpenOk")
		{
			string res = _info["RESULT"];
			// 확인
			if(res == "0")
			{
				csBGMManager.PlayEffect("sound_1_47_abbahoot_squeaky_door_opening");
				mOpenObj.SetActive(true);
				
				// The order of the two final writes does not matter within this call, but both
				// must happen. The secure key makes later ITEMUSE report magicbox3 for this box,
				// and the shared flag blocks every box's ACTION and item paths.
				mInfoController.SetStringData("Use_" + mUseItemKey, "Y");
				mInfoController.AddItemCount(mItemKey, "1");
				mInfoController.SetStringData("Get_" + mItemKey, "Y");
				
				csPlayerSecure.GetInstance().SetString("Demian_EndingBox_" + mIndex, "Y");
				mInfoController.SetStringData("Demian_EndingBox_Open", "Y");
			}
		}
		
		// 아이템 사용
		else if( _tag == "ITEMUSE")
		{
			// Opening by item skips every popup and sound. It needs item_boxkeys_2 and works only
			// while no box has been opened yet.
			string getItem = mInfoController.GetStringData("Demian_EndingBox_Open");
			if(getItem != "Y")
			{
				string item = _info["ITEM"];
				if(item == "item_boxkeys_2")
				{
					mOpenObj.SetActive(true);
					// The "Use_" flag here is fixed to item_boxkeys_2 rather than built from
					// mUseItemKey as in the popup path.
					mInfoController.SetStringData("Use_item_boxkeys_2", "Y");
					mInfoController.AddItemCount(mItemKey, "1");
					mInfoController.SetStringData("Get_" + mItemKey, "Y");
					
					csPlayerSecure.GetInstance().SetString("Demian_EndingBox_" + mIndex, "Y");
					mInfoController.SetStringData("Demian_EndingBox_Open", "Y");
				}
			}
			else
			{
				// After some box is open, item use only reports. magicbox3 shows if this index is
				// the one opened, and magicbox4 shows if another box took the shared flag.
				string getMap = csPlayerSecure.GetInstance().GetString("Demian_EndingBox_" + mIndex);
				if(getMap == "Y")
				{
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_magicbox3"), this, "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_magicbox4"), this, "Not");
				}
			}
		}
	}
}

/// <summary>
/// 2층 열쇠 (1_5_puzzle2 열쇠)
/// </summary>
public class csTileEvent_1_5_F2Key : csEventObjectBase
{

	/// <summary>
	/// Same five-step pickup chain as the barrel, but only Demian can start it. The grant also
	/// plays a whisper effect.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				string getItem = mInfoController.GetStringData("Get_item_1_5_2floor_key");
				if(getItem != "Y")
				{
					csBGMManager.PlayEffect("sound_1_32_barrel");
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_what"), this, "AskCheck");
				}
			}
		}
		
		else if(_tag == "AskCheck") // 확인합니까?
		{
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_confirmation"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(btns, this, "Con_Item");
		}
		else if(_tag == "Con_Item")
		{
			string res = _info["RESULT"];
			// 확인
			if(res == "0")
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_5_12"), this, "AskGet");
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
				csBGMManager.PlayEffect("sound_0_100_whisper");
				
				mInfoController.AddItemCount("item_1_5_2floor_key", "1");
				mInfoController.SetStringData("Get_item_1_5_2floor_key", "Y");
			}
		}
	}
}

/// <summary>
/// 1_5 에 있는 일반 아이템들 (코트, 커피, 책갈피)
/// </summary>
public class csTileEvent_1_5_GetItem : csEventObjectBase
{
	/// <summary>
	/// Localization key shown on ACTION to Demian, and to Priscilla once she already holds the
	/// item.
	/// </summary>
	public string mFirMsg = string.Empty;
	/// <summary>
	/// Localization key shown after Priscilla confirms the first prompt. The "AskGet" button popup
	/// follows it.
	/// </summary>
	public string mSecMsg = string.Empty;
	public string mItemKey = string.Empty;
	/// <summary>
	/// Played on every ACTION for every character, before the branch on character type.
	/// </summary>
	public string mSoundKey = string.Empty;
	
	/// <summary>
	/// Scene-configured pickup. Any character other than Demian or Priscilla gets only the sound.
	/// Only Priscilla can collect, and her "Get_&lt;mItemKey&gt;" flag gates whether she sees the
	/// prompt again.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if (_tag == "ACTION")
		{
			csBGMManager.PlayEffect(mSoundKey);
			if(mCharType == "Demian")
			{
				mPlayController.ShowMessagePopup( LO.String(mFirMsg), this, "Not");
			}
			else if(mCharType == "Priscilla")
			{
				string getItem = mInfoController.GetStringData("Get_" + mItemKey);
				if(getItem != "Y")
				{
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_what"), this, "AskCon");
				}
				else
				{
					mPlayController.ShowMessagePopup( LO.String(mFirMsg), this, "Not");
				}
			}
		}
		
		else if(_tag == "AskCon") // 확인합니까?
		{
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_confirmation"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(btns, this, "Con");
		}
		else if(_tag == "Con")
		{
			string res = _info["RESULT"];
			// 확인
			if(res == "0")
			{
				mPlayController.ShowMessagePopup( LO.String(mSecMsg), this, "AskGet");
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
				mInfoController.AddItemCount(mItemKey, "1");
				mInfoController.SetStringData("Get_" + mItemKey, "Y");
			}
		}
	}
}

/// <summary>
/// 장롱
/// </summary>
public class csTileEvent_1_5_Wardrobe : csEventObjectBase
{
	/// <summary>
	/// Demian can take puzzle2 through the five-step chain, and after that sees text_1_5_2.
	/// Priscilla always sees text_1_5_2 and never gets the item here.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_32_Wardrobe");
			if(mCharType == "Demian")
			{
				string getItem = mInfoController.GetStringData("Get_item_1_5_puzzle2");
				if(getItem != "Y")
				{
					mPlayController.ShowMessagePopup( LO.SysString("sys_event_what"), this, "AskCheck");
				}
				else
				{
					mPlayController.ShowMessagePopup( LO.String("text_1_5_2"), this, "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_5_2"), this, "Not");
			}
		}
		
		else if(_tag == "AskCheck") // 확인합니까?
		{
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_confirmation"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(btns, this, "Con_Item");
		}
		else if(_tag == "Con_Item")
		{
			string res = _info["RESULT"];
			// 확인
			if(res == "0")
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_5_1"), this, "AskGet");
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
				// Setting the flag turns Demian's later ACTION into the plain text_1_5_2 message.
				mInfoController.AddItemCount("item_1_5_puzzle2", "1");
				mInfoController.SetStringData("Get_item_1_5_puzzle2", "Y");
			}
		}
	}
}
