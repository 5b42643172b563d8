/*
 * Offers a one-time item pickup. ACTION shows a message unless the pickup flag is "Y", the
 * follow-up tag opens a two-choice popup, and RESULT "0" hides the object, adds the item and sets
 * the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_6_5_Pick : csEventObjectBase
{
	public GameObject	mPickObj;

	public override void Listener( string _tag = "", Dictionary<string, string> _info = null )
	{
		base.Listener( _tag, _info );
		
		if( _tag == "ACTION" )
		{
			string _itemGet = mInfoController.GetStringData( "Get_item_6_5_pick" );
			
			if( _itemGet != "Y" )
			{
				mPlayController.ShowMessagePopup( LO.String("text_6_5_1"), this, "AskGet" );
			}
		}
		else if( _tag == "AskGet" )
		{
			List<string> _list = new List<string>();
			_list.Add( LO.SysString ( "sys_event_item_get" ) );
			_list.Add( LO.SysString ( "sys_event_nothing" ) );
			
			mPlayController.ShowActionPopup( _list, this, "GetItem" );
		}
		else if( _tag == "GetItem" )
		{
			string _resultStr = _info[ "RESULT" ];
			
			if( _resultStr == "0" )
			{
				mPickObj.SetActive(false);
				mInfoController.AddItemCount( "item_6_5_pick", "1" );
				// The flag is set last, and once it is "Y" every later ACTION skips the prompt.
				mInfoController.SetStringData( "Get_item_6_5_pick", "Y" );
			}
		}
	}
}
