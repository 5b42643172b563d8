/*
 * Plays a cutscene when the map loads with the stored ending state "Priscilla_Ending_2". A
 * character prefab is spawned and walked to a tile, then shown with a message popup, walked off
 * and hidden. The black cover is then raised and the player is force-moved away. Each step passes
 * this and a follow-up tag to a controller or navigation call, and Listener's next branch handles
 * that tag. The spawned object is kept in mDorothyObj for the later branches.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_6_6_Controller : csEventTileMapBase
{
    public GameObject           mDorothyStartPos = null;
    GameObject                  mDorothyObj = null;


    public override void CustomStart()
    {
        base.CustomStart();

        string      t_state = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");

        if ( t_state == "Priscilla_Ending_2" )
        {
            this.mPlayController.DisableBlackCoverUnderUI(this, "Not");
            // Invoke finds the method by name, so renaming CreateDorothy stops the scene starting
            // without any compile error.
            Invoke("CreateDorothy", 1.0f);
        }
    }
    
    public override void Listener ( string _tag = "", Dictionary <string, string> _info = null)
    {
        if ( _tag == "Priscilla_Ending_2" )
        {
            CreateDorothy();
        }
        else if( _tag == "Priscilla_Ending_2_1" )
        {
            // mDorothyObj is set only in CreateDorothy, so this branch and the ones after it need
            // that method to have run first.
            mPlayController.mPlayerCamera.GetComponent <csCameraTracking>().ChangeTarget( mDorothyObj, 100, null, null );
            mDorothyObj.GetComponent <csCharacterNav>().SetCharAnimState( "DOWN_idle" );
            mPlayController.ShowCharacterMessagePopup( LO.String( "text_7_10_1" ), "ui_gameplay_dorothy_sad", this, "Priscilla_Ending_2_2" );
        }
        else if( _tag == "Priscilla_Ending_2_2" )
        {
            mDorothyObj.GetComponent <csCharacterNav>().MoveAndShowDirection( new Vector2(4, 5), "RIGHT", this, "Priscilla_Ending_2_3_1" );
        }
        else if( _tag == "Priscilla_Ending_2_3_1" )
        {
            // The character is hidden before the cover is enabled, so it is gone once the screen
            // goes dark.
            mDorothyObj.SetActive( false );
            mPlayController.EnableBlackCoverUnderUI( this, "Priscilla_Ending_2_3" );
        }
        else if( _tag == "Priscilla_Ending_2_3" )
        {
            // The camera goes back to the player before the forced map move, so it does not stay
            // on the hidden character.
            mPlayController.mPlayerCamera.GetComponent <csCameraTracking>().ChangeTarget( mPlayController.mPlayerObject, 100, null, null );
            mPlayController.CompulsionMapMove( new Vector2(4, 7), "UP", new Vector2(6, 11) );
        }
    }


    void CreateDorothy()
    {
        csPlayGameController        t_game_controller = mPlayObject.GetComponent <csPlayGameController>();
		GameObject                  t_player_character = t_game_controller.mPlayerObject;
        
        GameObject                  t_char_obj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianDorothyBase" );
        // The object is stored before it is set up so that later Listener branches can reach it.
        mDorothyObj = t_char_obj;
        t_char_obj.transform.parent = t_game_controller.mMapContainer.transform;

        csCharacterNav              t_nav = t_char_obj.GetComponent <csCharacterNav>();
        t_nav.mTileController = gameObject.GetComponent <csTileController>();
        t_nav.mStartPosition = mDorothyStartPos;
        // The spawn position is copied from the mDorothyStartPos marker, which must be assigned in
        // the scene or this throws.
        t_char_obj.transform.position = mDorothyStartPos.transform.position;
        t_nav.SetCharAnimState( "UP_idle" );

        // When the walk ends, Listener receives "Priscilla_Ending_2_1" and the chain continues.
        t_nav.MoveAndShowDirection( new Vector2(2, 9 ), "UP", this, "Priscilla_Ending_2_1" );
    }
}
