/*
 * Plays the Demian ending as a tag-driven sequence. The start tag shows Demian and spawns the
 * father, whose setup calls straight into the first conversation. The steps then run a dialogue, a
 * black cover, and a sound followed one second later by a story popup that unlocks an album image.
 * A final label comes last, and scene 0 loads one second after it.
 */
using UnityEngine;
using System.Collections.Generic;


public class csTileMap_3_9_Demian : csEventTileMapBase
{
	public GameObject mDadStartPos;
	public GameObject mDemianObj;
	public GameObject mRedObj;
	
	GameObject mDadObj;
	
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null )
	{
		if( _tag == "Demian_Ending_1_Start" )
		{
			mDemianObj.SetActive(true);
			CreateDad();
		}
		else if( _tag == "Ending_1" )
		{
			List<ConversationData> _convList = new List<ConversationData>();
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_1") , "ui_gameplay_theophilus_basic" ) );
			_convList.Add( ConversationData.CreateData( LO.SysString("sys_event_c2"), "ui_gameplay_demian2_angry" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_2"), "ui_gameplay_theophilus_pathetic" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_3"), "ui_gameplay_demian2_angry" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_4"), "ui_gameplay_theophilus_pathetic" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_5"), "ui_gameplay_theophilus_sneaky" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_6"), "ui_gameplay_demian2_upset" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_7"), "ui_gameplay_theophilus_sneaky" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_3_8"), "ui_gameplay_theophilus_sneaky" ) );

			mPlayController.ShowCharacterUserMessagePopup( _convList, this, "Ending_2" );
		}
		else if( _tag == "Ending_2" )
		{
			mPlayController.EnableBlackCoverUnderUI( this, "Ending_3" ); 
		}
		else if( _tag == "Ending_3" )
		{
			csBGMManager.PlayEffect("sound_8_15_body_fall");
			// Invoke needs a parameterless method, so Ending_4 is a wrapper that re-enters
			// Listener with this tag.
			Invoke( "Ending_4", 1 );
		}
		else if( _tag == "Ending_4" )
		{
			List<StoryData> _storyDataList = new List<StoryData>();
			
			StoryData _data = new StoryData();
			_data.mImageFileName = "ui_ending_im1";
			_data.mAtlasFileName = "Atlas_UI_Image_1";
			_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage60 + ": " + LO.String("text_7_3_9") );
			
			
			_storyDataList.Add( _data );
			
			mPlayController.ShowStoryPopup( _storyDataList, this, "Ending_5" );
			// The album flag is written in the same step that requests the story popup.
			csPlayerSecure.GetInstance().SetString( "Album_Image_4", "Y" );
		}
		else if( _tag == "Ending_5" )
		{
			// mRedObj is activated only here, in the last step.
			mRedObj.SetActive(true);
			csBGMManager.PlayEffect("sound_3_14_man_scream_2");
			mPlayController.ShowEndingLabel( "The man who laughs" );
			
			Invoke( "END", 1 );
		}
	}
	
	void Ending_4()
	{
		Listener( "Ending_4", null );
	}
	
	void END()
	{
		Application.LoadLevel(0);
	}
	
	/// <summary>
	/// Spawns the father from the DemianDadBase prefab under the map container, enables his
	/// navigation and puts him on mDadStartPos facing left. It then starts the conversation at
	/// once, with no movement first.
	/// </summary>
	void CreateDad()
	{
		csPlayGameController _playGameController = mPlayObject.GetComponent<csPlayGameController>();
		GameObject _player = _playGameController.mPlayerObject;
		
		mDadObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianDadBase");
		mDadObj.transform.parent = _playGameController.mMapContainer.transform;
		
		csCharacterNav _charNav = mDadObj.GetComponent<csCharacterNav>();
		
		_charNav.enabled = true;
		_charNav.mTileController = gameObject.GetComponent<csTileController>();
		_charNav.mStartPosition = mDadStartPos;
		
		mDadObj.transform.position = mDadStartPos.transform.position;
		_charNav.SetCharAnimState("LEFT_idle");
		
		// This is a direct call, not a movement callback, so the Ending_1 branch runs while the
		// start tag is still being handled.
		Listener("Ending_1", null );
	}
}
