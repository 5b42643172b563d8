/*
 * Runs a yes/no prompt on an ACTION event: a message, then a two-choice popup. On RESULT "0" it
 * records tutorial success and hands control to the ending controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEVent_0_0_DownDoor : csEventObjectBase
{
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null )
	{
		base.Listener( _tag, _info );
		
		if( _tag == "ACTION" )
		{
			mPlayController.ShowMessagePopup( LO.String("text_0_0_17"), this, "Next" );
		}
		else if( _tag == "Next" )
		{
			List<string> _list = new List<string>();
			_list.Add( LO.SysString ( "sys_event_yes" ) );
			_list.Add( LO.SysString ( "sys_event_no" ) );
			
			mPlayController.ShowActionPopup( _list, this, "Next_1" );
		}
		else if( _tag == "Next_1" )
		{
			// _info must be non-null and contain RESULT, or this lookup throws.
			string _resultStr = _info[ "RESULT" ];
			
			if( _resultStr == "0" )
			{
				csPlayerSecure.GetInstance().SetString( "TutorialSuccess", "Y" );
				mPlayController.mEndingController.Listener( "PROLOGUE_DEMIAN", null );
			}
		}
	}
}
