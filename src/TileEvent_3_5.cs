/*
 * Drives the interactive objects of areas 3_5, 3_6 and 3_7 through one tag-dispatch scheme.
 * Listener handles "ACTION" when the player inspects an object and "ITEMUSE" when an item key
 * arrives in _info. It also handles follow-up tags that it hands to its own popups, fades and
 * moves as callbacks. Demian and Priscilla see different texts and chains. Progress lives in
 * mInfoController as item counts and "Y" flags named Get_ or Use_ plus the item key, which the
 * ACTION branches read back to pick messages. Several objects also toggle scene objects or tile
 * flags, or set another tile's csItemHaveEvent state to "UNLOCK".
 */
using UnityEngine;
using System.Collections.Generic;


public class csTileEvent_3_5_Blood : csEventObjectBase
{
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{				
				// Demian gets a flat message until Map_3_3_Animation is "Y". After that he can
				// take the king piece once.
				string Animstate = mInfoController.GetStringData("Map_3_3_Animation");
				if(Animstate != "Y")
				{
					csBGMManager.PlayEffect("sound_1_69_bed");
					mPlayController.ShowMessagePopup(LO.String("text_3_5_12") , this , "Not");
				}
				else
				{
					csBGMManager.PlayEffect("sound_1_69_bed");
					
					string Getstate = mInfoController.GetStringData("Get_item_3_5_king_piece");
					if(Getstate != "Y")
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_5_22") , this , "AskCon");
					}
					else
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_5_21") , this , "Not");
					}
				} 
			}
			else if(mCharType == "Priscilla")
			{
				csBGMManager.PlayEffect("sound_1_69_bed");
				
				string GeState = mInfoController.GetStringData("Get_item_3_5_Key_S");
				if(GeState != "Y")
				{
					// Priscilla's chain uses Pr_-prefixed tags, so her replies route to the Key_S
					// branches rather than to Demian's king-piece branches. Both chains offer the
					// same two choices.
					mPlayController.ShowMessagePopup(LO.SysString("sys_event_what"),this,"Pr_AskCon");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_5_24") , this , "Not");
				}
			}
		}
		else if(_tag == "AskCon")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_confirmation"));
			strs.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(strs,this,"Confirmation");
		}
		else if(_tag == "Confirmation")
		{
			// "0" is the first entry added in AskCon (confirmation). _info must contain RESULT.
			string result = _info["RESULT"];
			if(result == "0")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_5_23"), this , "AskGet");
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
				mInfoController.AddItemCount("item_3_5_king_piece" , "1");
				mInfoController.SetStringData("Get_item_3_5_king_piece" , "Y");
			}
		}
		else if(_tag == "Pr_AskCon")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_confirmation"));
			strs.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(strs,this,"Pr_Confirmation");
		}
		else if(_tag == "Pr_Confirmation")
		{
			string result = _info["RESULT"];
			
			if(result == "0")
			{
				// The found-item text reuses the key from the 3_3 bed.
				mPlayController.ShowMessagePopup(LO.String("text_3_3_19"), this , "Pr_AskGet");
			} 
		}
		else if(_tag == "Pr_AskGet")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_item_get"));
			strs.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(strs,this,"Pr_GetItem");
		}
		else if(_tag == "Pr_GetItem")
		{
			string result = _info["RESULT"];
			if(result == "0")
			{
				// Writing Get_item_3_5_Key_S makes Priscilla's next inspection show text_3_5_24
				// and closes her chain.
				mInfoController.AddItemCount("item_3_5_Key_S" , "1");
				mInfoController.SetStringData("Get_item_3_5_Key_S" , "Y");
			} 
		}
	}
}

public class csTileEvent_3_5_Book : csEventObjectBase
{
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_75_book2");
			if(mCharType == "Demian")
			{
				// Both characters see text_3_5_16, but only Demian's popup continues to the
				// choice.
				mPlayController.ShowMessagePopup(LO.String("text_3_5_16") ,this , "AskCon");
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_5_16") ,this , "Not");
			}
		}
		else if(_tag == "AskCon")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_confirmation"));
			strs.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(strs,this,"ShowMsg");				
		}
		else if(_tag == "ShowMsg")
		{
			// Choosing "0" (confirmation) shows text_3_5_17 as a single centered message. Any
			// other choice ends silently.
			string result = _info["RESULT"];
			if(result == "0")
			{
				mPlayController.ShowCenterMessageSingle(LO.String("text_3_5_17"), this , "Not" , string.Empty);
			}
		}
	}
}

public class csTileEvent_3_5_Joker : csEventObjectBase
{
	/// <summary>
	/// Tile event set to UNLOCK in the OpenDoor branch. It must be assigned before that popup calls
	/// back.
	/// </summary>
	public csItemHaveEvent mTile_3_7_Event;
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_33_Chest_of_drawers");
			if(mCharType == "Demian")
			{
				string str = mInfoController.GetStringData("Get_item_3_5_joker");
				if(str != "Y")
					mPlayController.ShowMessagePopup(LO.String("text_3_5_14") ,this , "Not");
				else
					mPlayController.ShowMessagePopup(LO.String("text_3_5_15")  ,this , "Not");
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_5_15"),this,"Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			// Swaps one diamond key for the joker. Both counts and both flags change before the
			// popup opens, and the Get flag switches Demian's ACTION text to text_3_5_15.
			if(item == "item_3_5_diamond_key")
			{
				mInfoController.SubItemCount("item_3_5_diamond_key" , "1");
				mInfoController.SetStringData("Use_item_3_5_diamond_key" , "Y");
				mInfoController.AddItemCount("item_3_5_joker" , "1");
				mInfoController.SetStringData("Get_item_3_5_joker" , "Y");
				
			    List<string> strs = new List<string>();				
				strs.Add( LO.String("text_3_5_25") );				
			    strs.Add( LO.SysString("sys_event_open2") );				
			    // Two texts go into one user popup, and its OpenDoor callback unlocks
			    // mTile_3_7_Event.
			    mPlayController.ShowUserMessagePopup(strs , this , "OpenDoor");
			}
		}
		else if(_tag == "OpenDoor")
		{
			mTile_3_7_Event.mEventState = "UNLOCK";
		}
	}
}

public class csTileEvent_3_5_Mirror : csEventObjectBase
{
	public GameObject mShowObj;
	public GameObject mHideObj;
	
	public csTileInfo mTile_4_4_Info;
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_3_43_flower_wither");
			
			if(mCharType == "Demian")
			{
				// Demian's centered text depends on whether the diamond key tail has been taken
				// here. The sound plays for either character.
				string ItemState = mInfoController.GetStringData("Get_item_3_5_diamond_key_tail");
				if(ItemState != "Y")
				{
					mPlayController.ShowCenterMessageSingle(LO.String("text_3_5_12"), this , "Not" , string.Empty);
				}
				else
				{
					mPlayController.ShowCenterMessageSingle(LO.String("text_3_5_13"), this , "Not" , string.Empty);
				}
			}
			else if(mCharType == "Priscilla")
			{
				
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == "item_3_5_club_key")
			{
				// Starts the black cover with Fade_Out as its callback. The item count and flag
				// change at once, while the visible swap waits for the Fade_Out branch.
				mPlayController.EnableBlackCoverUnderUI(this,"Fade_Out");
				mInfoController.SubItemCount("item_3_5_club_key" , "1");
				mInfoController.AddItemCount("item_3_5_diamond_key_tail" , "1");
				mInfoController.SetStringData("Get_item_3_5_diamond_key_tail" , "Y");
			}
		}
		else if(_tag == "Fade_Out")
		{
			csBGMManager.PlayEffect("sound_2_83_breaking");
			mShowObj.SetActive(true);
			mHideObj.SetActive(false);
			
			// Walks the character to grid cell (4,5) facing UP, using the csCharacterNav on the
			// character object, with MoveChar as the callback tag.
			mCharController.gameObject.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(4,5) , "UP" , this , "MoveChar");
		}
		else if(_tag == "MoveChar")
		{
			// Makes the tile in mTile_4_4_Info non-walkable and marks it as holding an event, then
			// records Map_3_5_Mirror_Event.
			mTile_4_4_Info.mEnableMove = false;
			mTile_4_4_Info.mHaveEvent = true;
			
			mInfoController.SetStringData("Map_3_5_Mirror_Event" , "Y");
			// The closing message waits until the cover is lifted, through the Msg callback.
			mPlayController.DisableBlackCoverUnderUI(this , "Msg");
		}
		else if(_tag == "Msg")
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_5_11") , this , "Not");
		}
	}
}

/// <summary>
/// Works like the 3_3 pyramid but is keyed on the queen piece. Placing the piece here shows no
/// popup.
/// </summary>
public class csTileEvent_3_5_Pyranid : csEventObjectBase
{
	public GameObject mShowObj ;
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null)
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				string AnimState = mInfoController.GetStringData("Map_3_3_Animation");
				if(AnimState != "Y")
					mPlayController.ShowMessagePopup(LO.String("text_3_2_7") ,this , "Not");
				else
				{
					string ItemState = mInfoController.GetStringData("Use_item_3_6_queen_piece");
					if(ItemState != "Y")
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_5_19") ,this , "Not");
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
			string item = _info["ITEM"];
			// Not gated by character or animation flag. A matching item reveals mShowObj, takes
			// one piece and sets the Use flag read above.
			if(item == "item_3_6_queen_piece")
			{
				mShowObj.SetActive(true);
				mInfoController.SubItemCount("item_3_6_queen_piece" , "1");
				mInfoController.SetStringData("Use_item_3_6_queen_piece" , "Y");
			}
		}
	}
}

public class csTileEvent_3_6_Closet : csEventObjectBase
{
	/// <summary>
	/// Counts of right and left turns chosen since the last "place" choice. They are held only in
	/// this instance and never written to mInfoController.
	/// </summary>
	private int mLeft;
	private int mRight;
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_66_wardrobe_close");
			
			if(mCharType == "Demian")
			{
				string str = mInfoController.GetStringData("Get_item_3_5_club_key");
				
				if(str != "Y") 
				{
					// The turn puzzle is offered only after the heart gear is used and until the
					// club key is taken.
					string str1 = mInfoController.GetStringData("Use_item_3_5_heart_gear");
					if(str1 != "Y")
					{
						mPlayController.ShowMessagePopup(LO.String("text_3_5_9") ,this , "Not");
					}
					else
					{
						// Calls Listener directly with null info. The SelectDirection branch never
						// reads _info, so null is accepted.
						Listener("SelectDirection",null);
					}
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_5_10"), this , "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_5_10"),this,"Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == "item_3_5_heart_gear")
			{
				mInfoController.SubItemCount("item_3_5_heart_gear" , "1");
				mInfoController.SetStringData("Use_item_3_5_heart_gear" , "Y");
				Listener("SelectDirection",null);
			}
		}
		else if(_tag == "SelectDirection")
		{
			List<string> strs = new List<string>();
			
			strs.Add(LO.SysString("sys_event_right"));
			strs.Add(LO.SysString("sys_event_left"));
			strs.Add(LO.SysString("sys_event_place"));
			// Entry order fixes RESULT: "0" is right, "1" is left and "2" is place, which resets
			// both counts.
			mPlayController.ShowActionPopup(strs , this , "RecodeRotation");	
		}
		else if(_tag == "RecodeRotation")
		{
			string result = _info["RESULT"];
			if(result == "0")
			{
				mRight += 1;
			}
			else if(result == "1")
			{
				mLeft += 1;
			}
			else if(result == "2")
			{
				mRight = 0;
				mLeft = 0;
			}
			
			// Opens only on exactly three lefts with no right since the last reset. For example,
			// left, left, left gives mLeft 3 and mRight 0 and opens. Left, right, left, left gives
			// mRight 1 and cannot open until place zeroes both counts. A fourth left passes 3 and
			// also needs a reset. Each ACTION asks for a single turn, so the sequence spans
			// several interactions.
			if(mRight == 0 && mLeft == 3)
			{
				mPlayController.ShowMessagePopup(LO.SysString("sys_event_open1"),this,"GetItem");
			}
		}
		else if(_tag == "GetItem")
		{
			// Reads no RESULT. The club key is added as the message opens, and its Get flag makes
			// ACTION show text_3_5_10 instead of offering turns.
			mPlayController.ShowMessagePopup(LO.String("text_3_5_8") ,this , "Not");
			mInfoController.AddItemCount("item_3_5_club_key" , "1");
		    mInfoController.SetStringData("Get_item_3_5_club_key" , "Y");
		}
	}
}

public class csTileEvent_3_6_ItemUse : csEventObjectBase
{
	/// <summary>
	/// Item keys set per instance. Flag names are built by prefixing Get_ or Use_, so an
	/// mUseItemKey of item_3_5_trowel gives Use_item_3_5_trowel.
	/// </summary>
	public string mUseItemKey = string.Empty;
	public string mGetItemKey = string.Empty;
	
	public string mFirMsg = string.Empty;
	public string mSecMsg = string.Empty; 
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mUseItemKey == "item_3_5_trowel")
			{
				csBGMManager.PlayEffect("sound_3_43_flower_wither");	
			}
			if(mCharType == "Demian")
			{				
				// Demian's first text shows until the Get flag for mGetItemKey is "Y". Priscilla
				// always sees the second text.
				string GetItemState = mInfoController.GetStringData("Get_" + mGetItemKey);
				if(GetItemState != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String(mFirMsg) , this , "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String(mSecMsg) , this , "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String(mSecMsg),this,"Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			// Trades one mUseItemKey for one mGetItemKey and sets both flags. The Get flag is not
			// consulted here, so every matching use performs the trade.
			if(item == mUseItemKey)
			{
				mInfoController.SubItemCount(mUseItemKey,"1");
				mInfoController.SetStringData("Use_" + mUseItemKey , "Y");	
				mInfoController.AddItemCount(mGetItemKey , "1");	
				mInfoController.SetStringData("Get_" + mGetItemKey , "Y");	
			}
		}
	}
}

public class csTileEvent_3_6_Trowel : csEventObjectBase
{
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				string str = mInfoController.GetStringData("Get_item_3_5_trowel");
				// Once Get_item_3_5_trowel is "Y", Demian gets no sound and no message. Priscilla
				// always sees text_3_5_5 and is never offered the trowel.
				if(str != "Y")
				{
					csBGMManager.PlayEffect("sound_3_102_3_drawer");
					mPlayController.ShowMessagePopup(LO.String("text_3_5_4") ,this , "AskGet");
				}
			}
			else if(mCharType == "Priscilla")
			{
				csBGMManager.PlayEffect("sound_3_102_3_drawer");
				mPlayController.ShowMessagePopup(LO.String("text_3_5_5") ,this , "Not");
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
				mInfoController.AddItemCount("item_3_5_trowel" , "1");
				mInfoController.SetStringData("Get_item_3_5_trowel" , "Y");
			}
		}
	}
}

public class csTileEvent_3_6_Greed : csEventObjectBase
{
	public GameObject mShowObj;
	public csItemHaveEvent mTile_3_12_Event;

	/// <summary>
	/// mItemKey is the piece this slot accepts, mState is the flag suffix written as Use_ plus
	/// mState, and mMsgKey is Demian's text after placement.
	/// </summary>
	public string mItemKey = string.Empty;
	public string mState = string.Empty;
	public string mMsgKey = string.Empty;
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_49_3door");
			
			if(mCharType == "Demian")
			{				
				string useitemState = mInfoController.GetStringData("Use_" + mState);
				if(useitemState == "Y")
				{
					mPlayController.ShowMessagePopup(LO.String(mMsgKey) ,this , "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_6_2") , this , "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_6_10") ,this , "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == mItemKey)
			{
				string useitemState = mInfoController.GetStringData("Use_" + mState);
				// Using the right piece again after its flag is set does nothing, so the count and
				// the flag change only once per slot.
				if(useitemState != "Y")
				{
					csBGMManager.PlayEffect("sound_3_12_esperar_puzzle_piece");
					mShowObj.SetActive(true);
					
					mInfoController.SubItemCount(mItemKey , "1");
					mInfoController.SetStringData("Use_" + mState , "Y");
					
					CheckItemUse();
				}
			}
			else if( item == "item_5_1_puzzle_G" ||
			         item == "item_3_6_puzzle_R" ||
			         item == "item_3_6_puzzle_E" ||
			         item == "item_3_6_puzzle_D" )
			{
				csBGMManager.PlayEffect("sound_0_33_UI_X");
				mPlayController.ShowMessagePopup(LO.String("text_3_6_11"),this,"Not");
			}
		}
		else if(_tag == "GetKnife")
		{
			// Reached from the popup opened by CheckItemUse. It grants the knife and sets its Get
			// flag.
			mPlayController.ShowMessagePopup(LO.String("text_3_6_12"),this,"Not");
			mInfoController.AddItemCount("item_3_6_knife_2" , "1");
			mInfoController.SetStringData("Get_item_3_6_knife_2" , "Y");
		}
	}
	
	/// <summary>
	/// Runs after every placement. It unlocks only when all five fixed flags read "Y", so each
	/// slot's mState must be one of Item_1_G, Item_2_R, Item_3_E, Item_4_E or Item_5_D for its
	/// placement to count. Whichever piece completes the set shows the popup, unlocks
	/// mTile_3_12_Event and sets Map_3_6_Center_Door_State.
	/// </summary>
	private void CheckItemUse()
	{
		string State1 = mInfoController.GetStringData("Use_Item_1_G");
		string State2 = mInfoController.GetStringData("Use_Item_2_R");
		string State3 = mInfoController.GetStringData("Use_Item_3_E");
		string State4 = mInfoController.GetStringData("Use_Item_4_E");
		string State5 = mInfoController.GetStringData("Use_Item_5_D");
		
		if(State1 == "Y" &&
		   State2 == "Y" &&
		   State3 == "Y" && 
		   State4 == "Y" && 
		   State5 == "Y")
		{
			mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"),this,"GetKnife");
			mTile_3_12_Event.mEventState = "UNLOCK";
			
			mInfoController.SetStringData("Map_3_6_Center_Door_State" , "Y");
		}
	}
}

public class csTileEvent_3_6_Peice : csEventObjectBase
{
	public GameObject mHideObj;

	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			// The queen piece is offered on every ACTION, with no flag check.
			mPlayController.ShowMessagePopup(LO.String("text_3_1_7") , this , "AskGet");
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
				mHideObj.SetActive(false);
				mInfoController.AddItemCount("item_3_6_queen_piece" , "1");
				mInfoController.SetStringData("Get_item_3_6_queen_piece" , "Y");
				
				// After mHideObj is hidden, this object's own tile becomes walkable and loses its
				// event mark. The object must carry a csTileInfo component.
				csTileInfo t_Info = this.gameObject.GetComponent<csTileInfo>();
				t_Info.mEnableMove = true;
				t_Info.mHaveEvent = false;
			}
		}
	}
}

public class csTileEvent_3_6_Safe : csEventObjectBase
{
	public csItemHaveEvent mTile_7_2_Event ;
	
	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);	
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_3_08_safe_click");
			
			if(mCharType == "Demian")
			{
				string GetItemState = mInfoController.GetStringData("Get_item_3_5_diamond_key_head");				
				if(GetItemState != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_6_4"), this, "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_6_5"), this, "Not");
				}
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_6_5"),this,"Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == "item_3_3_coin")
			{
				// Using the coin opens the password popup with SafeResult as the callback. The
				// coin is not taken at this point.
				mPlayController.ShowPasswordPopup(3,this,"SafeResult");
			}
		}
		else if(_tag == "SafeResult")
		{
			string result = _info["RESULT"];
			// Only an exact string match opens the safe. A wrong entry plays the buzzer and keeps
			// the coin, so the player can try again.
			if(result == "047")
			{
				csBGMManager.PlayEffect("sound_3_09_answer");
				
				mInfoController.SubItemCount("item_3_3_coin" , "1");
				mInfoController.SetStringData("Use_item_3_3_coin" , "Y");
				mPlayController.ShowMessagePopup(LO.String("text_3_6_3") , this , "Not");
				   
				List<string> strs = new List<string>();
				strs.Add (LO.String("text_3_6_3"));
			    strs.Add (LO.SysString("sys_event_open2"));
			    mPlayController.ShowUserMessagePopup(strs , this , "Not");
				
				// Grants the diamond key head and unlocks mTile_7_2_Event. The Get flag switches
				// Demian's ACTION text to text_3_6_5.
				mInfoController.AddItemCount("item_3_5_diamond_key_head" , "1");
				mInfoController.SetStringData("Get_item_3_5_diamond_key_head" , "Y");
				mTile_7_2_Event.mEventState = "UNLOCK";
			}
			else
			{
				csBGMManager.PlayEffect("sound_3_10_buzzer");
			}
		}
	}
}

public class csTileEvent_3_7_CenterMsg : csEventObjectBase
{
	/// <summary>
	/// mState picks Priscilla's opening text: "Y" gives text_3_7_4 and any other value gives
	/// text_3_7_3. mCenterMsg is the text key shown after confirmation.
	/// </summary>
	public string mState = "Y";
	public string mCenterMsg = string.Empty;

	public override void Listener ( string _tag ="" , Dictionary<string , string> _info=null) 
	{
		base.Listener (_tag, _info);
		
		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_6_07_bone");
			
			// Demian hears the sound but gets no popup.
			if(mCharType == "Priscilla")
			{
				if(mState == "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_7_4"),this,"AskCon");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_3_7_3"),this,"AskCon");
				}
			}
		}
		else if(_tag == "AskCon")
		{
			List<string> strs = new List<string>();
			strs.Add(LO.SysString("sys_event_confirmation"));
			strs.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(strs,this,"Con"); 
		}
		else if(_tag == "Con")
		{
			string result = _info["RESULT"];
			if(result == "0")
			{
				// Choosing "0" (confirmation) shows mCenterMsg as a single centered message.
				mPlayController.ShowCenterMessageSingle(LO.String(mCenterMsg),this,"Not",string.Empty);
			}
		}
	}
}
