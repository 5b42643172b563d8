/*
 * Runs Priscilla's prologue and the Priscilla Ending 3 scene on map 7-1 from tags that the map
 * controller sends. The prologue hides the player and spawns an adult Priscilla. Timers then drive
 * her lines, a walk and a fade, and the game returns to play mode through a forced map move.
 * Ending 3 enables pre-placed objects and shows dialogue and a two-page story popup. It then
 * restores the player, runs a long conversation and moves maps. Timed steps reach Listener through
 * wrappers named in Invoke strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_7_1_Priscilla : csEventTileMapBase
{
	public GameObject			mPr_StartPos = null;
	/// <summary>
	/// These pre-placed objects are enabled only during the "Priscilla_Ending_3" chain.
	/// </summary>
	public GameObject			mEnding_3_DemianObj = null;
	public GameObject			mEnding_3_SueObj = null;
	public GameObject			mEnding_3_IObj = null;
	GameObject					mPriscillaObj = null;
    /// <summary>
    /// This is cached at start. CreatePrscilla starts the prologue timers only when it equals
    /// "PROLOGUE_PRISCILLA".
    /// </summary>
    string                      mState = string.Empty;

	public override void CustomStart()
    {
		base.CustomStart();

        mState = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
    }

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		if( _tag == "PROLOGUE_PRISCILLA_Start" )
		{
            // The player is hidden before the spawn so that only Priscilla appears during the
            // prologue.
            mPlayController.mPlayerObject.SetActive(false);
			CreatePrscilla();
		}
		else if( _tag == "Pro_1" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.SysString("sys_event_c1"), "ui_gameplay_priscilla1_spooky",  this, "Pro_2" );
		}
		else if( _tag == "Pro_2" )
		{
			// "Pro_2" is only a delay step. The Pro_3 wrapper runs 0.5 s later and turns Priscilla
			// up, and Pro_4 follows 0.5 s after that.
			Invoke( "Pro_3", 0.5f );
		}
		else if( _tag == "Pro_3" )
		{
			mPriscillaObj.GetComponent<csCharacterNav>().SetCharAnimState( "UP_idle" );
			Invoke( "Pro_4", 0.5f );
		}
		else if( _tag == "Pro_4" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.SysString("sys_event_c2"), "ui_gameplay_priscilla1_spooky",  this, "Pro_5" );
		}
		else if( _tag == "Pro_5" )
		{
			mPriscillaObj.GetComponent<csCharacterNav>().MoveAndShowDirection( new Vector2(13, 6), "UP", this, "Pro_6" );
		}
		else if( _tag == "Pro_6" )
		{
			// Priscilla is hidden before the cover fades in, so she is gone when the screen is
			// dark.
			mPriscillaObj.SetActive( false );
			mPlayController.EnableBlackCoverUnderUI( this, "Pro_7" );
		}
		else if( _tag == "Pro_7" )
		{
			mPlayController.ShowMask();
			mPlayController.mPlayerCamera.GetComponent <csCameraTracking>().ChangeTarget( mPlayController.mPlayerObject, 100, this, "Not" );
			mPlayController.SettingEnableKeyPad(true);
			mPlayController.ShowKeyPad();
            // The state is set to PlayGame before the map move, so the map entered next starts in
            // play mode and the prologue does not play again.
            mInfoController.SetStringData("CURRENT_ENDING_STATE_LEVEL", "PlayGame");
			// Because the state is now "PlayGame", the map that loads next will not match a
			// prologue state.
			mPlayController.CompulsionMapMove( new Vector2(1, 3), "UP", new Vector2(5, 9) );
		}
		else if( _tag == "Priscilla_Ending_3" )
		{
			// The three lines and portraits match the Demian script's "Demian_Ending_3" branch.
			mEnding_3_DemianObj.SetActive( true );
			List <ConversationData>		t_msg_list = new List <ConversationData>();
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_4_1"), "ui_gameplay_demian2_basic" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_4_2"), "ui_gameplay_demian2_basic" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_4_3"), "ui_gameplay_demian2_hate" ) );
			mPlayController.ShowCharacterUserMessagePopup(t_msg_list, this, "Priscilla_Ending_3_1");
		}
		else if( _tag == "Priscilla_Ending_3_1" )
		{
			
			mPlayController.EnableBlackCoverUnderUI(this, "Priscilla_Ending_3_2");
		}
		else if( _tag == "Priscilla_Ending_3_2" )
		{
			List <StoryData>		t_data_list = new List <StoryData>();
			StoryData				t_data = new StoryData();
			t_data.mImageFileName = "ui_ending_im7_3";
			t_data.mAtlasFileName = "Atlas_UI_Image_2";
			t_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage55 + ": " + LO.String("text_7_4_4") );
			// Lines alternate between two speaker prefixes from converter keys, in the "speaker:
			// text" form.
			t_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage35 + ": " + LO.String("text_7_4_5") );
			t_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage55 + ": " + LO.String("text_7_4_6") );
			t_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage35 + ": " + LO.String("text_7_4_7") );
			t_data_list.Add( t_data );


			StoryData	t_data1 = new StoryData();
			t_data1.mImageFileName = "ui_ending_im9";
			t_data1.mAtlasFileName = "Atlas_UI_Image_1";
			// The second page gets one empty message, so it shows only its image.
			t_data1.mMessageContainer.Add( string.Empty );
			t_data_list.Add( t_data1 );

			
			mPlayController.ShowStoryPopup( t_data_list, this, "Priscilla_Ending_3_3" );
            
            // Both album flags are set when the popup is requested, before the player closes it.
            csPlayerSecure.GetInstance().SetString("Album_Image_18", "Y");
            csPlayerSecure.GetInstance().SetString("Album_Image_19", "Y");
		}
		else if( _tag == "Priscilla_Ending_3_3" )
		{
			// Once the story popup closes, the aura is removed and the player is shown facing
			// down. Sue and the other object appear before the cover lifts, and
			// "Priscilla_Ending_3_4" runs after that.
			mPlayController.DestroyAura();
			mPlayController.mPlayerObject.SetActive( true );
			mPlayController.mPlayerObject.GetComponent <csCharacterNav>().SetCharAnimState( "DOWN_idle" );
			mEnding_3_IObj.SetActive( true );
			mEnding_3_SueObj.SetActive( true );
			mPlayController.DisableBlackCoverUnderUI( this, "Priscilla_Ending_3_4" );
		}
		else if( _tag == "Priscilla_Ending_3_4" )
		{
			// The ten lines appear in list order, and each portrait key picks the speaker shown
			// with its text.
			List <ConversationData>		t_msg_list = new List <ConversationData>();
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_29"), "ui_gameplay_sue1_smile" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_30"), "ui_gameplay_ai_lol" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.SysString("sys_event_c2"), "ui_gameplay_priscilla1_spooky" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_31"), "ui_gameplay_priscilla1_sad" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_32"), "ui_gameplay_ai_lol" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_33"), "ui_gameplay_priscilla1_sad" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_35"), "ui_gameplay_sue1_sneaky" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_36"), "ui_gameplay_priscilla1_sad" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_34"), "ui_gameplay_sue1_smile" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_11_37"), "ui_gameplay_priscilla1_basic" ) );
			mPlayController.ShowCharacterUserMessagePopup(t_msg_list, this, "Priscilla_Ending_3_5");
		}
		else if( _tag == "Priscilla_Ending_3_5" )
		{
			// This is the last step, and the forced move leaves the map.
			mPlayController.CompulsionMapMove( new Vector2(7, 2), "UP", new Vector2(4, 5) );
		}

	}
	
	/// <summary>
	/// Pro_1, Pro_3 and Pro_4 are Invoke targets, so their names must match the Invoke strings, and
	/// each one passes its own name to Listener.
	/// </summary>
	void Pro_1()
	{
		Listener( "Pro_1" );
	}
	
	void Pro_3()
	{
		Listener( "Pro_3" );
	}
	
	void Pro_4()
	{
		Listener( "Pro_4" );
	}
	
	/// <summary>
	/// The prefab is spawned under the map container and given the adult animator. It is bound to
	/// this map's csTileController and placed at mPr_StartPos.
	/// </summary>
	void CreatePrscilla()
	{
		csPlayGameController		t_game_controller = mPlayObject.GetComponent <csPlayGameController>();
		GameObject					t_player_character = t_game_controller.mPlayerObject;
		
		mPriscillaObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianPriscillaBase" );
		mPriscillaObj.transform.parent = t_game_controller.mMapContainer.transform;

		Animator					t_animator = mPriscillaObj.GetComponentInChildren <Animator>();
		t_animator.runtimeAnimatorController = Resources.Load("images/object_animation/character_priscilla/Priscilla_Adult") as RuntimeAnimatorController;
		
		csCharacterNav				t_nav = mPriscillaObj.GetComponent <csCharacterNav>();
		t_nav.mTileController = gameObject.GetComponent <csTileController>();
		t_nav.mStartPosition = mPr_StartPos;
		mPriscillaObj.transform.position = mPr_StartPos.transform.position;

        // Only the prologue state moves the camera and starts the timers; otherwise Priscilla
        // stays at the marker with nothing more to do.
        if (mState == "PROLOGUE_PRISCILLA")
        {
            mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget(mPriscillaObj, 100, this, "Not");
            // Both timers start from the same moment. The arm pose comes at 0.5 s and the first
            // line at 1.5 s, one second apart.
            Invoke("PrSetAnim", 0.5f);
            Invoke("Pro_1", 1.5f);
        }
    }

    void PrSetAnim()
    {
        mPriscillaObj.GetComponentInChildren<csCharacterNav>().SetCharAnimState("Arm_Down");
    }
}
