/*
 * Runs Demian's scenes on map 7-1 from tags that the map controller sends. The prologue spawns a
 * masked Demian who walks, talks and leaves before player control returns. Ending 2 spawns him at
 * another marker and then shows an image, an ending label and a reload of scene 0. Endings 3 and 5
 * use a pre-placed object, a story popup and a map move. Steps chain through tags passed to
 * controller calls and through Invoke timers that reach Listener through small wrapper methods.
 * Album flags are written to csPlayerSecure when ending images are shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_7_1_Demian : csEventTileMapBase
{
	public GameObject	mProDemian_Start_Pos = null;
	public GameObject	mDemian_Ending_2_Start_Pos = null;
	/// <summary>
	/// This is a pre-placed scene object that is only enabled for the Ending 3 and Ending 5 scene;
	/// CreateDemian is not used there.
	/// </summary>
	public GameObject	mDemian_Ending_3_Obj = null;
	GameObject			mDemianObj = null;
    /// <summary>
    /// This is cached once at start, and CreateDemian checks it. Any value other than
    /// "PROLOGUE_DEMIAN" or "Demian_Ending_2" leaves the spawned Demian without an animator swap or
    /// camera callback, so the chain stops there.
    /// </summary>
    string              mState = string.Empty;

    public override void CustomStart()
    {
        base.CustomStart();
        
        mState = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
    }

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		if( _tag == "Demian_Pro_Start" )
		{
			CreateDemian();
		}
		else if( _tag == "Demian_Pro_Anim_1" )
		{
			mDemianObj.GetComponent<csCharacterNav>().MoveAndShowDirection( new Vector2(13, 8), "UP", this, "Demian_Pro_Anim_2" );
		}
		else if( _tag == "Demian_Pro_Anim_2" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.String("text_7_1_1"), "ui_gameplay_demian1_basic", this, "Demian_Pro_Anim_3");
		}
		else if( _tag == "Demian_Pro_Anim_3" )
		{
            // After the sound, Demian faces down. Demian_Pro_CharDir runs after 0.5 s and plays
            // "DoriDori", and 0.8 s later "Demian_Pro_Anim_4" arrives, so the talk starts 1.3 s
            // after this branch.
            csBGMManager.PlayEffect("sound_6_01_sue_laughs");
			mDemianObj.GetComponent<csCharacterNav>().SetCharAnimState( "DOWN_idle" );

			Invoke( "Demian_Pro_CharDir", 0.5f );
		}
		else if( _tag == "Demian_Pro_Anim_4" )
		{
			List <ConversationData>		t_msg_list = new List <ConversationData>();
			t_msg_list.Add( ConversationData.CreateData( LO.SysString("sys_event_c1"), "ui_gameplay_demian1_hate" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.SysString("sys_event_q2"), "ui_gameplay_demian1_basic" ) );
			mPlayController.ShowCharacterUserMessagePopup(t_msg_list, this, "Demian_Pro_Anim_5");
		}
		else if( _tag == "Demian_Pro_Anim_5" )
		{
			mDemianObj.GetComponent<csCharacterNav>().MoveAndShowDirection( new Vector2(13, 6), "UP", this, "Demian_Pro_Anim_6" );
		}
		else if( _tag == "Demian_Pro_Anim_6" )
		{
			// Demian is hidden before the fade so that he is gone once the screen is covered.
			mDemianObj.SetActive( false );
			mPlayController.EnableBlackCoverUnderUI( this, "Demian_Pro_Anim_7" );
		}
		else if( _tag == "Demian_Pro_Anim_7" )
		{
			mPlayController.ShowMask();
			// The player character is re-enabled and the keypad is turned back on before the
			// camera moves to the player. "Not" has no branch here, so nothing follows the camera
			// move.
			mCharController.gameObject.SetActive( true );
			mPlayController.CompulsionMapMove( new Vector2(1, 3), "UP", new Vector2(6, 9) );
			mPlayController.SettingEnableKeyPad( true );
			mPlayController.ShowKeyPad();
			mPlayController.mPlayerCamera.GetComponent <csCameraTracking>().ChangeTarget(mCharController.gameObject, 200, this, "Not" );
		}
		else if( _tag == "Demian_Ending_2" )
		{
			// This overwrites the prologue start field because CreateDemian reads only
			// mProDemian_Start_Pos. The new value stays on this component afterwards.
			mProDemian_Start_Pos = mDemian_Ending_2_Start_Pos;
			
			CreateDemian();
		}
		else if( _tag == "Demian_Ending_2_1" )
		{
			mDemianObj.GetComponent<csCharacterNav>().MoveAndShowDirection( new Vector2(13, 10), "DOWN", this, "Demian_Ending_2_2" );
		}
		else if( _tag == "Demian_Ending_2_2" )
		{
			List <ConversationData>		t_msg_list = new List <ConversationData>();
			t_msg_list.Add( ConversationData.CreateData( LO.SysString("sys_event_c1"), "ui_gameplay_demian2_basic" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_3_10"), "ui_gameplay_demian2_hate" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.SysString("sys_event_c2"), "ui_gameplay_demian2_smile" ) );
			mPlayController.ShowCharacterUserMessagePopup(t_msg_list, this, "Demian_Ending_2_3");
		}
		else if( _tag == "Demian_Ending_2_3" )
		{
			csBGMManager.PlayEffect("sound_7_01_duckduckpony_gun_reload");
			// The reload sound plays first, then the cover fades in. "Demian_Ending_2_4" shows the
			// image only once the screen is dark.
			mPlayController.EnableBlackCoverUnderUI( this, "Demian_Ending_2_4" );
		}
		else if( _tag == "Demian_Ending_2_4" )
		{
			mPlayController.ShowImage( "Atlas_UI_Image_1", "ui_ending_im2", this, "Demian_Ending_2_5" );
            // The album flag is set as soon as the image is requested, not when it is closed.
            csPlayerSecure.GetInstance().SetString("Album_Image_5", "Y");
		}
		else if( _tag == "Demian_Ending_2_5" )
		{
            csBGMManager.PlayEffect("sound_7_02_shades_gun_pistol");
			// Timing runs 0.8 s after the pistol effect to the "Bad" label, then another 1.0 s
			// until END reloads scene 0.
			Invoke( "Demian_Ending_2_6", 0.8f );
		}
		else if( _tag == "Demian_Ending_2_6" )
		{
			mPlayController.ShowEndingLabel( "Bad" );
			Invoke( "END", 1.0f );
		}
		else if( _tag == "Demian_Ending_3" )
		{
			// The dialogue is the same three lines used by "Priscilla_Ending_3" in the Priscilla
			// script.
			mDemian_Ending_3_Obj.SetActive( true );
			List <ConversationData>		t_msg_list = new List <ConversationData>();
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_4_1"), "ui_gameplay_demian2_basic" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_4_2"), "ui_gameplay_demian2_basic" ) );
			t_msg_list.Add( ConversationData.CreateData( LO.String("text_7_4_3"), "ui_gameplay_demian2_hate" ) );
			mPlayController.ShowCharacterUserMessagePopup(t_msg_list, this, "Demian_Ending_3_1");
		}
		else if( _tag == "Demian_Ending_3_1" )
		{
			mPlayController.EnableBlackCoverUnderUI(this, "Demian_Ending_3_2");
		}
		else if( _tag == "Demian_Ending_3_2" )
		{
			List <StoryData>		t_data_list = new List <StoryData>();
			StoryData				t_data = new StoryData();
            // The state is read again here rather than taken from mState to pick the image.
            // "Demian_Ending_3" gives ui_ending_im7_1 and Album_Image_6, and "Demian_Ending_5"
            // gives ui_ending_im7_2 and Album_Image_9. Any other state leaves mImageFileName
            // unset.
            string state = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
            if (state == "Demian_Ending_3")
            {
                t_data.mImageFileName = "ui_ending_im7_1";
                csPlayerSecure.GetInstance().SetString("Album_Image_6", "Y");
            }
            else if (state == "Demian_Ending_5")
            {
                t_data.mImageFileName = "ui_ending_im7_2";
                csPlayerSecure.GetInstance().SetString("Album_Image_9", "Y");
            }  
			t_data.mAtlasFileName = "Atlas_UI_Image_2";
			// Each line is "speaker: text". The first speaker comes from a converter key, and the
			// second is shown as "???".
			t_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage55 + ": " + LO.String("text_7_4_4") );
			t_data.mMessageContainer.Add( "???: " + LO.String("text_7_4_5") );
			t_data.mMessageContainer.Add( csUIStringConverter.StringKeyMessage55 + ": " + LO.String("text_7_4_6") );
			t_data.mMessageContainer.Add( "???: " + LO.String("text_7_4_7") );
			t_data_list.Add( t_data );
			
			mPlayController.ShowStoryPopup( t_data_list, this, "Demian_Ending_3_3" );
		}
		else if( _tag == "Demian_Ending_3_3" )
		{
			mPlayController.CompulsionMapMove( new Vector2(7, 2), "UP", new Vector2(5, 6) );
		}
	}
	
	
	/// <summary>
	/// This is reached only by Invoke from the "Demian_Pro_Anim_3" branch, and it schedules the
	/// next step 0.8 s later.
	/// </summary>
	void Demian_Pro_CharDir()
	{
		mDemianObj.GetComponent<csCharacterNav>().SetCharAnimState("DoriDori");
		
		Invoke( "Demian_Pro_Anim_4", 0.8f );
	}
	
	
	/// <summary>
	/// This wrapper exists because Invoke can only call a parameterless method, so the timer needs
	/// it to reach Listener with a tag.
	/// </summary>
	void Demian_Pro_Anim_4()
	{
		Listener( "Demian_Pro_Anim_4" );
	}
	
	
	void Demian_Ending_2_6()
	{
		Listener( "Demian_Ending_2_6" );
	}
	
	
	void END()
	{
		// Build index 0 is loaded, which ends the current map.
		Application.LoadLevel( 0 );
	}
	
	
	/// <summary>
	/// The prefab is spawned under the map container and bound to this map's csTileController. It
	/// is placed at mProDemian_Start_Pos, so that field must be set for the current state.
	/// </summary>
	void CreateDemian()
	{
		csPlayGameController		t_game_controller = mPlayObject.GetComponent <csPlayGameController>();
		GameObject					t_player_character = t_game_controller.mPlayerObject;
		
		mDemianObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianBase" );
		mDemianObj.transform.parent = t_game_controller.mMapContainer.transform;
		
		csCharacterNav				t_nav = mDemianObj.GetComponent <csCharacterNav>();
		t_nav.mTileController = gameObject.GetComponent <csTileController>();
		t_nav.mStartPosition = mProDemian_Start_Pos;
		mDemianObj.transform.position = mProDemian_Start_Pos.transform.position;

		// The spawned copy's csCharacterController is disabled, and t_nav is given the child
		// Animator so that its animation states play on this object.
		mDemianObj.GetComponentInChildren <csCharacterController>().enabled = false;
		t_nav.mAnimator = mDemianObj.GetComponentInChildren <Animator>();
		
		if( mState == "PROLOGUE_DEMIAN" )
		{
			// Resources.Load with "as" gives null if the asset at this path is missing or is not
			// an animator controller.
			mDemianObj.GetComponentInChildren <Animator>().runtimeAnimatorController = 
				Resources.Load("images/object_animation/character_demian/Anim/Demian_mask") as RuntimeAnimatorController;
			
			t_nav.SetCharAnimState( "UP_idle" );
			
			// The camera callback "Demian_Pro_Anim_1" starts the walk once the camera has reached
			// Demian.
			mPlayController.mPlayerCamera.GetComponent <csCameraTracking>().ChangeTarget( mDemianObj, 2, this, "Demian_Pro_Anim_1" );
		}
		else if( mState == "Demian_Ending_2" )
		{
			mDemianObj.GetComponentInChildren <Animator>().runtimeAnimatorController = 
				Resources.Load("images/object_animation/character_demian/Anim/Demian_face") as RuntimeAnimatorController;
			
			t_nav.SetCharAnimState( "DOWN_idle" );
			mPlayController.mPlayerCamera.GetComponent <csCameraTracking>().ChangeTarget( mDemianObj, 200, this, "Demian_Ending_2_1" );
		}
	}
}
