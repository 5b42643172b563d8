/**********************************
 * 
 * EpisodeGame : Episode 07.
 * 7-2. 데미안 : 처음. 
 * 
 * 맵은 '후미진 골목길 2' 이지만... 
 * 
 * 눈도장 찍으러 가는 화면
 * 
 **********************************/
using UnityEngine;
using System;

/// <summary>
/// Chooses the scene to play when this map starts. It reads the CURRENT_ENDING_STATE_LEVEL string
/// from mInfoController and lifts the black cover. Half a second later, a named Invoke wrapper
/// sends a start tag to one of the two linked event receivers.
/// </summary>
public class csTileMap_7_2_Controller : csEventTileMapBase
{ 
	public csEventReceiver mAnimation_2;
	public csEventReceiver mDemianPro;

	public override void CustomStart()
	{
		// Any value not matched below starts nothing and leaves the black cover and the music as
		// they are.
		String l_scenario = mInfoController.GetStringData( "CURRENT_ENDING_STATE_LEVEL" );
		if( l_scenario == "ANIMATION_2" )
		{
			Invoke ( "Animation_2_Start", 0.5f );
			mPlayController.DisableBlackCoverUnderUI(  this, "Not" );
		}
		else if( l_scenario == "PROLOGUE_DEMIAN" )
		{
			mPlayController.DisableBlackCoverUnderUI(  this, "Not" );
			Invoke ( "Demian_Pro_Start", 0.5f );
		}
		else if( l_scenario == "Demian_Ending_3" )
		{
			csBGMManager.CompusionStopBGM();	
			
			mPlayController.DisableBlackCoverUnderUI(  this, "Not" );

			Invoke ( "Demian_Ending_3_Start", 0.5f );
		}
		else if( l_scenario == "Demian_Ending_5" || l_scenario == "Priscilla_Ending_3" )
		{
			// These two endings also stop the music and hide the player, then run the same
			// Demian_Ending_3_Start step.
			csBGMManager.CompusionStopBGM();

			mPlayController.mPlayerObject.SetActive( false );
			
			mPlayController.DisableBlackCoverUnderUI(  this, "Not" );
			
			Invoke ( "Demian_Ending_3_Start", 0.5f );			
		}
	}
	
	void Animation_2_Start() 		{ mAnimation_2.Listener( "Animation_1_Start" ); }
	void Demian_Pro_Start() 		{ mDemianPro.Listener(  "Demian_Pro_Start" ); }
	void Demian_Ending_3_Start() 	{ mDemianPro.Listener(  "Demian_Ending_3_Start" ); }
	void Demian_Ending_5_Start() 	{ mDemianPro.Listener(  "Demian_Ending_5_Start" ); }
}
