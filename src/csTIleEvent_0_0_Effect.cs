/*
 * Drives the first tutorial pickup as a chain of tags: a message, then a two-choice popup. On
 * RESULT "0" the effect is hidden, a key item is added and the Tutorial_1 flag is set, then two
 * follow-up messages run while the arrow moves to its new marker.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_0_0_Effect : csEventObjectBase
{
	public GameObject	mArrowObj;
	public GameObject	mArrowPos;
	public GameObject	mEffectObj;

	public override void Listener( string _tag = "", Dictionary<string, string> _info = null )
	{
		base.Listener( _tag, _info );
		
		if( _tag == "ACTION" )
		{
			string _tu_1 = mInfoController.GetStringData( "Tutorial_1" );
			
			if( _tu_1 != "Y" )
			{
				mPlayController.ShowMessagePopup( LO.String("text_0_0_11"), this, "Tu_2" );
			}
		}
		else if( _tag == "Tu_2" )
		{
			List<string> _list = new List<string>();
			_list.Add( LO.SysString ( "sys_event_item_get" ) );
			_list.Add( LO.SysString ( "sys_event_nothing" ) );
			
			mPlayController.ShowActionPopup( _list, this, "Tu_3" );
		}
		else if( _tag == "Tu_3" )
		{
			string _resultStr = _info[ "RESULT" ];
			
			if( _resultStr == "0" )
			{
				mEffectObj.SetActive( false );
				mInfoController.AddItemCount( "item_0_0_tutorial_box_key", "1" );
				mInfoController.SetStringData( "Tutorial_1", "Y" );
												
				mPlayController.ShowMessagePopup( LO.String( "text_0_0_4" ), this, "Tu_4" );
				mArrowObj.transform.position = mArrowPos.transform.position;
			}
		}
		else if( _tag == "Tu_4" )
		{
			// No branch handles "Not", so the chain ends after this message.
			mPlayController.ShowMessagePopup( LO.String( "text_0_0_5"), this, "Not" );
		}
	}
}
