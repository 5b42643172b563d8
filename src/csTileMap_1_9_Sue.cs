/*
 * Plays two scripted endings featuring Sue, chosen by the ending state read once in CustomStart.
 * Listener works as a tag-driven state machine: each step starts a popup, a movement or a delayed
 * Invoke and passes the tag of a later branch, so the steps run in sequence. Both endings share
 * the steps up to Sue_Ending_1_2, where mState picks the branch. mSueObj is created in the first
 * step and used by later ones, and both endings load scene 0 one second after the ending label.
 */
using UnityEngine;
using System.Collections.Generic;


public class csTileMap_1_9_Sue : csEventTileMapBase
{
	public GameObject mSueEnding_1_Start_Pos;
	public GameObject mRealSueEnding_1_Start_Pos;
	public GameObject mI_Sue;
	
	GameObject mSueObj;
	GameObject mRealSueObj;
	
	/// <summary>
	/// Holds the ending key. Only "Sue_Ending_1" and "Sue_Ending_2" lead anywhere; any other value
	/// leaves Sue idle at her start marker.
	/// </summary>
	string mState = string.Empty;
	
	public override void CustomStart()
	{
		base.CustomStart();

		mState = mInfoController.GetStringData( "CURRENT_ENDING_STATE_LEVEL" );
	}
	
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null )
	{
		if( _tag == "Sue_Ending_1_Start" )
		{
			CreateSue();
		}
		else if( _tag == "Sue_Ending_1_1" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.String("text_7_8_1") , "ui_gameplay_sue2_sneaky", this, "Sue_Ending_1_2" );
		}
		else if( _tag == "Sue_Ending_1_2" )
		{
			// The two endings split here. With any other state no tag is raised and the sequence
			// stops.
			if( mState == "Sue_Ending_1" )
			{
				csBGMManager.PlayEffect("sound_6_01_sue_laughs");
				// Invoke calls a method by name with no arguments, so each delayed step goes
				// through a small wrapper that re-enters Listener with the same tag.
				Invoke( "Sue_Ending_1_3", 0.5f );
			}
			else if( mState == "Sue_Ending_2" )
			{
				csBGMManager.PlayEffect("sound_6_25_clock_chime");
				Invoke( "Sue_Ending_2_1", 1f );
			}
		}
		else if( _tag == "Sue_Ending_1_3" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.SysString("sys_event_c1"), "ui_gameplay_sue2_smile", this, "Sue_Ending_1_4" );
		}
		else if( _tag == "Sue_Ending_1_4" )
		{
			mSueObj.GetComponent<csCharacterNav>().SetCharAnimState("UP_idle");
			mPlayController.ShowCharacterMessagePopup( LO.SysString("sys_event_q2") , "ui_gameplay_sue2_basic", this, "Sue_Ending_1_5" );
		}
		else if( _tag == "Sue_Ending_1_5" )
		{
			// Walks Sue from (3, 5), where CreateSue left her, to (3, 4) facing up, passing
			// Sue_Ending_1_6 as the follow-up tag.
			mSueObj.GetComponent<csCharacterNav>().MoveAndShowDirection( new Vector2( 3, 4 ), "UP", this, "Sue_Ending_1_6"  );
		}
		else if( _tag == "Sue_Ending_1_6" )
		{
			// In this ending Sue is only hidden, not destroyed.
			mSueObj.SetActive(false);
			mPlayController.EnableBlackCoverUnderUI( this, "Sue_Ending_1_7" ); 
		}
		else if( _tag == "Sue_Ending_1_7" )
		{
			mPlayController.ShowEndingLabel( ":||" );
			
			Invoke( "END", 1 );
		}
		else if( _tag == "Sue_Ending_2_1" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.SysString("sys_event_c1"), "ui_gameplay_sue2_smile", this, "Sue_Ending_2_2" );
		}
		else if( _tag == "Sue_Ending_2_2" )
		{
			// Needs mSueObj from CreateSue, which is still in the scene at this point of ending 2.
			mSueObj.GetComponent<csCharacterNav>().SetCharAnimState("RIGHT_idle");
			
			List<ConversationData> _convList = new List<ConversationData>();
			_convList.Add( ConversationData.CreateData( LO.SysString("sys_event_q2"), "ui_gameplay_sue2_basic" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_2"), "ui_gameplay_sue2_basic" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_3"), "ui_gameplay_unknown_basic" ) );
			
			mPlayController.ShowCharacterUserMessagePopup( _convList, this, "Sue_Ending_2_3" );
		}
		else if( _tag == "Sue_Ending_2_3" )
		{
			// The second Sue comes from the same prefab but is stored in mRealSueObj, so mSueObj
			// still refers to the first one.
			CreateRealSue();
		}
		else if( _tag == "Sue_Ending_2_4" )
		{
			List<ConversationData> _convList = new List<ConversationData>();
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_4"), "ui_gameplay_sue2_basic" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_5"), "ui_gameplay_sue1_sneaky" ) );

			
			mPlayController.ShowCharacterUserMessagePopup( _convList, this, "Sue_Ending_2_5" );
		}
		else if( _tag == "Sue_Ending_2_5" )
		{
			csBGMManager.PlayEffect("sound_7_08_magic_shield");
			// The first Sue is destroyed here and replaced by the scene's mI_Sue object, whose
			// Animator receives the alpha trigger.
			GameObject.Destroy( mSueObj );
			mI_Sue.SetActive(true);
			mI_Sue.GetComponent<Animator>().SetTrigger("alpha");
			
			Invoke( "Sue_Ending_2_6", 0.5f );
		}
		else if( _tag == "Sue_Ending_2_6" )
		{
			List<ConversationData> _convList = new List<ConversationData>();
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_6"), "ui_gameplay_ai_basic" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_7"), "ui_gameplay_sue1_smile" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_8"), "ui_gameplay_ai_basic" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_9"), "ui_gameplay_sue1_smile" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_10"), "ui_gameplay_ai_upset" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_4_5"), "ui_gameplay_sue1_sneaky" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_11"), "ui_gameplay_ai_upset" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_12"), "ui_gameplay_sue1_smile" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_8_13"), "ui_gameplay_ai_lol" ) );
			_convList.Add( ConversationData.CreateData( LO.String("text_7_5_47"), "ui_gameplay_sue1_sneaky" ) );
			
			mPlayController.ShowCharacterUserMessagePopup( _convList, this, "Sue_Ending_2_7" );
		}
		else if( _tag == "Sue_Ending_2_7" )
		{
			mPlayController.EnableBlackCoverUnderUI( this, "Sue_Ending_2_8" ); 
		}
		else if( _tag == "Sue_Ending_2_8" )
		{
			List<StoryData> _storyDataList = new List<StoryData>();

			StoryData _data = new StoryData();
			_data.mImageFileName = "ui_ending_im6";
			_data.mAtlasFileName = "Atlas_UI_Image_1";
			_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage36 + ": " + LO.String("text_7_8_14") );
			_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage54 + ": " + LO.SysString("sys_event_q2") );
			_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage54 + ": " + LO.String("text_7_8_15") );
			_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage36 + ": " + LO.String("text_7_8_16") );
			
			
			_storyDataList.Add( _data );
			
			mPlayController.ShowStoryPopup( _storyDataList, this, "Sue_Ending_2_9" );
			// The album flag is written to csPlayerSecure in the same step that requests the story
			// popup, not in a later step.
			csPlayerSecure.GetInstance().SetString( "Album_Image_10", "Y" );
		}
		else if( _tag == "Sue_Ending_2_9" )
		{
			mPlayController.ShowEndingLabel( "fine" );
			
			Invoke( "END", 1 );
		}
	}
	
	void END()
	{
		// Loads the scene at build index 0, ending this map. Only the two final steps reach it,
		// through Invoke.
		Application.LoadLevel(0);
	}
	
	void Sue_Ending_1_3()
	{
		Listener( "Sue_Ending_1_3", null );
	}
	
	void Sue_Ending_2_1()
	{
		Listener( "Sue_Ending_2_1", null );
	}
	
	void Sue_Ending_2_6()
	{
		Listener( "Sue_Ending_2_6", null );
	}
	
	/// <summary>
	/// Spawns the first Sue from the DemianSueBase prefab under the map container and places her on
	/// the ending start marker. For either ending state it then walks her to tile (3, 5) facing
	/// down, passing Sue_Ending_1_1 as the follow-up tag.
	/// </summary>
	void CreateSue()
	{
		csPlayGameController _playGameController = mPlayObject.GetComponent<csPlayGameController>();
		GameObject _player = _playGameController.mPlayerObject;
		
		mSueObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianSueBase");
		mSueObj.transform.parent = _playGameController.mMapContainer.transform;
		
		csCharacterNav _charNav = mSueObj.GetComponent<csCharacterNav>();

		// The tile controller and start marker are set before the movement call below uses them.
		_charNav.mTileController = gameObject.GetComponent<csTileController>();
		_charNav.mStartPosition = mSueEnding_1_Start_Pos;
		
		mSueObj.transform.position = mSueEnding_1_Start_Pos.transform.position;
		// Only this Sue has her child csCharacterController disabled; CreateRealSue does not touch
		// it.
		mSueObj.GetComponentInChildren<csCharacterController>().enabled = false;
	
		_charNav.SetCharAnimState("DOWN_idle");

		_charNav.mPlayerController = mSueObj.GetComponentInChildren<csCharacterController>();
		
		if( mState == "Sue_Ending_1" || mState == "Sue_Ending_2" )
		{
			_charNav.MoveAndShowDirection( new Vector2( 3, 5 ), "DOWN", this, "Sue_Ending_1_1" );
		}
	}
	
	/// <summary>
	/// Spawns a second instance of the same prefab on its own marker. Only in ending 2 does it play
	/// a fade sound and walk to (4, 5) facing left, passing Sue_Ending_2_4 as the follow-up tag.
	/// </summary>
	void CreateRealSue()
	{
		csPlayGameController _playGameController = mPlayObject.GetComponent<csPlayGameController>();
		GameObject _player = _playGameController.mPlayerObject;
		
		mRealSueObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianSueBase");
		mRealSueObj.transform.parent = _playGameController.mMapContainer.transform;
		
		csCharacterNav _charNav = mRealSueObj.GetComponent<csCharacterNav>();

		_charNav.mTileController = gameObject.GetComponent<csTileController>();
		_charNav.mStartPosition = mRealSueEnding_1_Start_Pos;
		
		mRealSueObj.transform.position = mRealSueEnding_1_Start_Pos.transform.position;
		_charNav.mPlayerController = mRealSueObj.GetComponentInChildren<csCharacterController>();
	
		_charNav.SetCharAnimState("DOWN_idle");

		if( mState == "Sue_Ending_2" )
		{
			csBGMManager.PlayEffect("sound_5_13_fade_in_fade_out");
			_charNav.MoveAndShowDirection( new Vector2( 4, 5 ), "LEFT", this, "Sue_Ending_2_4" );
		}
	}
}
