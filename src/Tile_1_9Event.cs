/*
 * Handles tile 1_9's book, bookcase halves, readable book and multi-line messages. Item use moves
 * progress forward: a bookmark yields the glass key, and blackbooks placed on both shelf halves
 * fire "Map_1_9_BookShelf_Event" to an external listener. That same flag then silences the
 * readable book's ACTION.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 1_9 타일과 관련된 이벤트들이 들어있다
/// 블랙북
/// 조각난 책장
/// 책상 위의 책
/// </summary>


/// <summary>
/// 재질거림 책 (1_9_puzzle1 키)
/// </summary>
public class csTileEvent_1_9_Book : csEventObjectBase
{

	/// <summary>
	/// ACTION only reports whether the glass key has been obtained. The trade itself happens in
	/// ITEMUSE with item_1_6_book_page.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			string getItem = mInfoController.GetStringData("Get_item_1_9_glass_key");
			if(getItem != "Y")
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_9_18"), this, "Not");
			}
			else
			{
				mPlayController.ShowMessagePopup( LO.String("text_1_9_20"), this, "Not");
			}
		}
		
		// 아이템 사용
		else if( _tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if(item == "item_1_6_book_page")	// 책갈피 사용
			{
				// The message is requested before the inventory changes, and both happen within
				// this one call.
				mPlayController.ShowMessagePopup( LO.String("text_1_9_19"), this, "Not");
				
				mInfoController.SubItemCount("item_1_6_book_page", "1");
				
				mInfoController.AddItemCount("item_1_9_glass_key", "1");
				mInfoController.SetStringData("Get_item_1_9_glass_key", "Y");
			}
		}
	}
}

public class csTileEvent_1_9_BookCase : csEventObjectBase
{
	public GameObject mShowItem;
	public csEventReceiver mListener;
	/// <summary>
	/// Used inside the flag name "Use_&lt;mState&gt;_item_4_9_blackbook". CheckUseBook reads only
	/// "Up" and "Down", so the two shelf instances must use exactly those values.
	/// </summary>
	public string mState = string.Empty;
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_75_book2");
			mPlayController.ShowMessagePopup( LO.String("text_1_9_17"), this, "Not");
		}
		
		else if( _tag == "ITEMUSE" )
		{
			string item = _info["ITEM"];
			if(item == "item_4_9_blackbook")	// 블랙북 사용
			{
				// Each shelf half accepts only one blackbook. A repeat use on the same half
				// consumes nothing.
				string getItem = mInfoController.GetStringData("Use_" + mState + "_item_4_9_blackbook");
				if(getItem != "Y")
				{
					csBGMManager.PlayEffect("sound_2_42_pick_up_set_down");
					mInfoController.SubItemCount("item_4_9_blackbook", "1");
					mInfoController.SetStringData("Use_" + mState + "_item_4_9_blackbook", "Y");
					mShowItem.SetActive(true);
				}
			}
			
			// Runs after every item use on this shelf, whatever the item.
			CheckUseBook();
		}
	}
	
	/// <summary>
	/// Fires the bookshelf event on mListener only when both halves have been filled. For example,
	/// filling "Up" alone leaves it idle, and the later "Down" fill triggers it.
	/// </summary>
	void CheckUseBook()
	{
		string upBook = mInfoController.GetStringData("Use_Up_item_4_9_blackbook");
		string downBook = mInfoController.GetStringData("Use_Down_item_4_9_blackbook");
		if(upBook == "Y" && downBook =="Y")
		{
			mListener.Listener("Map_1_9_BookShelf_Event", null);
			mInfoController.SetStringData("Map_1_9_BookShelf_Event", "Y");
		}
	}
}

/// <summary>
/// 1_9_puzzle5 책 & 타자기
/// </summary>
public class csTileEvent_1_9_BookRead : csEventObjectBase
{
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{
			// The book can be read only until the bookshelf event has fired.
			string getItem = mInfoController.GetStringData("Map_1_9_BookShelf_Event");
			if(getItem != "Y")
			{
				csBGMManager.PlayEffect("sound_1_75_book2");
				mPlayController.ShowMessagePopup( LO.String("text_1_9_1"), this, "AskRead");
			}
		}

		else if(_tag == "AskRead") // 확인합니까?
		{
			List<string> btns = new List<string>();
			
			btns.Add(LO.SysString("sys_event_read"));
			btns.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(btns, this, "Read");
		}
		else if(_tag == "Read")
		{
			string res = _info["RESULT"];
			// 확인
			if(res == "0")
			{
				mPlayController.ShowCenterMessageSingle( LO.String("text_1_9_2"), this, "Not", string.Empty);
			}
		}
	}
}


/// <summary>
/// 1_9_puzzle5 책 & 타자기의 관련 
/// </summary>
public class csTileEvent_1_9_CenterMsg : csEventObjectBase
{
	/// <summary>
	/// Localization keys, shown in list order. An empty list still plays the sound and passes an
	/// empty list.
	/// </summary>
	public List<string> mMsgList = new List<string>();
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		// 동작
		if (_tag == "ACTION")
		{	
			csBGMManager.PlayEffect("sound_1_75_book2");
		
			List<string> msgList = new List<string>();
			for(int i=0; i<mMsgList.Count; i++)
			{
				msgList.Add( LO.String(mMsgList[i]) );	
			}
			
			mPlayController.ShowCenterMessageMulti(msgList, this, "Not", "1");
		}
	}
}
