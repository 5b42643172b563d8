/*
 * Handles player interactions with five map objects in area 3_3. Each derives from
 * csEventObjectBase, and its Listener branches on a tag string. An "ACTION" tag starts an
 * interaction and picks its text by character type and by "Y" flags read from mInfoController. It
 * then opens a popup that receives this object and the tag of the next branch, so multi-step
 * dialogs walk through Ask, confirm and GetItem branches in turn. "ITEMUSE" branches react to an
 * item key found in _info. Progress is kept as "Y" string flags and item counts written to
 * mInfoController.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_3_3_Bed : csEventObjectBase
{
	/// <summary>
	/// Demian only ever gets a message here, chosen by Map_3_3_Animation. Priscilla can take
	/// item_3_3_Key_E through the ACTION, AskCon, Con, AskGet and GetItem branches in that order.
	/// </summary>
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_69_bed");
			
		    if(mCharType == "Demian")
			{
				string AnimState = mInfoController.GetStringData("Map_3_3_Animation");
				if(AnimState == "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_3_18"),this,"Not");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_3_6"), this , "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				string ItemState = mInfoController.GetStringData("Get_item_3_3_Key_E");
				// Any value other than "Y" counts as not yet taken, so the offer stays open until
				// GetItem writes the flag.
				if(ItemState != "Y")
				{
					mPlayController.ShowMessagePopup(LO.SysString("sys_event_what"),this,"AskCon");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_3_14"), this , "Not");
				}
			}
		}
		else if(_tag == "AskCon")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_confirmation"));
			strs.Add(LO.SysString("sys_event_nothing"));
			// The entry order fixes RESULT in the Con branch: "0" is the confirmation entry, and
			// the other entry ends the chain.
			mPlayController.ShowActionPopup(strs,this,"Con");
		}
		else if(_tag == "Con")
		{
			// _info must carry a RESULT key, or the indexer throws. Any answer other than "0" ends
			// the chain with nothing shown.
			string result = _info["RESULT"];
			if(result == "0")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_3_19"), this , "AskGet");
			}
		}
		else if(_tag == "AskGet")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_item_get"));
			strs.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(strs,this,"GetItem");
		}
		else if(_tag == "GetItem")
		{
			string result = _info["RESULT"];
			if(result == "0")
			{
				// The count and the flag are written together. The flag is what ACTION reads to
				// stop offering the key.
				mInfoController.AddItemCount("item_3_3_Key_E","1");
				mInfoController.SetStringData("Get_item_3_3_Key_E","Y");
			}
		}
	}
}

public class csTileEvent_3_3_Coin : csEventObjectBase
{
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_19_hintringer_kicking_a_stone");
			
			if(mCharType == "Demian")
			{			
				string GeState = mInfoController.GetStringData("Get_item_3_3_coin");
				// Both outcomes show text_3_3_3, and only the callback tag differs. So the pickup
				// offer through What follows only while Get_item_3_3_coin is not "Y".
				if(GeState != "Y")
				{
					mPlayController.ShowCenterMessageSingle(LO.String("text_3_3_3"), this, "What",string.Empty);
				}
				else
				{
					mPlayController.ShowCenterMessageSingle(LO.String("text_3_3_3"), this , "Not" , string.Empty);
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowCenterMessageSingle(LO.String("text_3_3_15"), this , "Not",string.Empty);
			}
		}
		else if(_tag == "What")
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_3_4") , this , "AskGet");
		}
		else if(_tag == "AskGet")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_item_get"));
			strs.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(strs,this,"GetItem");
		}
		else if(_tag == "GetItem")
		{
			string result = _info["RESULT"];
			if(result == "0")
			{
				// Same closing pattern as the bed: "0" is the item-get entry. Setting the flag
				// turns later Demian inspections into a plain message.
				mInfoController.AddItemCount("item_3_3_coin" , "1");
				mInfoController.SetStringData("Get_item_3_3_coin" , "Y");
			}
		}
	}
}

public class csTileEvent_3_3_Mirror : csEventObjectBase
{
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				csBGMManager.PlayEffect("sound_3_98_Vanity");
				
				string str = mInfoController.GetStringData("TileEvent_BrokenMirror");
				if(str != "Y" )
					mPlayController.ShowMessagePopup(LO.String("text_3_3_1") ,this , "SetString");
				else
					mPlayController.ShowMessagePopup(LO.String("text_3_3_2") ,this , "Not");
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_3_2") ,this , "Not");
			}
		}
		else if(_tag == "SetString")
		{
			// Runs when the text_3_3_1 popup calls back, and records the Mirror_Action flag.
			mInfoController.SetStringData("Mirror_Action" , "Y");
		}
	}
}

public class csTileEvent_3_3_Pyramid : csEventObjectBase
{
	public GameObject mShowObj ;
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				// Demian's text has three states: before Map_3_3_Animation is set, after it but
				// before the king piece is placed, and after placement. Priscilla always gets the
				// final text.
				string AnimState = mInfoController.GetStringData("Map_3_3_Animation");
				if(AnimState != "Y")
					mPlayController.ShowMessagePopup(LO.String("text_3_2_7") ,this , "Not");
				else
				{
					string ItemState = mInfoController.GetStringData("Use_item_3_5_king_piece");
					if(ItemState != "Y")
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_3_13") ,this , "Not");
					}
					else
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_2_14") ,this , "Not");
					}
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_2_14") ,this , "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			// ITEMUSE is not gated by character or by the animation flag. Any use of
			// item_3_5_king_piece reveals mShowObj, takes one piece and sets the Use flag that
			// ACTION reads.
			string item = _info["ITEM"];
			if(item == "item_3_5_king_piece")
			{
				mShowObj.SetActive(true);
				mInfoController.SubItemCount("item_3_5_king_piece" , "1");
				mInfoController.SetStringData("Use_item_3_5_king_piece" , "Y");
				mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2") , this , "Not");
			}
		}
	}
}

public class csTileEvent_3_3_UpDoor : csEventObjectBase
{
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			string AnimState = mInfoController.GetStringData("Map_3_3_Animation");
			// The character line appears only when the first animation flag is "Y" and the second
			// is not. Both other cases show the closed-door system text.
			if(AnimState != "Y")
				mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1") ,this , "Not");
			else
			{
				string SndAnimState = mInfoController.GetStringData("Map_3_3_Animation_Second");
				if(SndAnimState != "Y")
					mPlayController.ShowCharacterMessagePopup(LO.String("text_3_3_12"),"ui_gameplay_demian1_hate",this , "Not");
				else
				{
					mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1") ,this , "Not");
				}
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == "item_3_2_scale_room_key")
			{
				csBGMManager.PlayEffect("sound_0_17_door_lock_open");
				mInfoController.SubItemCount("item_3_2_scale_room_key" , "1");
				mInfoController.SetStringData("Use_item_3_2_scale_room_key" , "Y");
				// This object must carry a csItemHaveEvent component, or GetComponent returns null
				// and the assignment throws. The DOOR type is set on that component.
				this.gameObject.GetComponent<csItemHaveEvent>().mEventType = "DOOR";				
			}
		}
	}
}
