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
using System.Collections.Generic;

/// <summary>
/// Plays a scripted encounter as a chain of string tags fed to Listener. Each step shows something,
/// then hands on the next tag in one of two ways: Invoke calls a same-named wrapper after a delay,
/// or a controller or nav call is given this as the listener along with the tag. The chain runs
/// Animation_1_Start, Anim_1_1, Anim_1 and Anim_2 through Anim_5, and ends in a forced map move.
/// The priest object spawned at the start is shared state that Anim_2 and Anim_3 use, so the steps
/// must arrive in that order.
/// </summary>
public class csTileMap_7_2_Animation_2 : csEventTileMapBase
{
	/// <summary>
	/// Two Demian scene objects: Animation_1_Start shows the first, and Anim_1_1 swaps it for the
	/// second half a second later.
	/// </summary>
	public GameObject mDemianObj;
	public GameObject mDemianObj_2;
	public GameObject mPriestStartPos;
	/// <summary>
	/// Set by CreatePreist during Animation_1_Start; that step must have run before Anim_2 and
	/// Anim_3 touch it.
	/// </summary>
	private GameObject mPriestObj;

	public override void Listener( string _tag ="", Dictionary<string,string> _info = null )
	{
		// The base handler sees every tag before this class's own steps run.
		base.Listener ( _tag, _info );
		
		if( _tag == "Animation_1_Start" )
		{		
			// 데미안 얼굴 등장
			mDemianObj.SetActive( true );

			// 사제 캐릭터의 등장
			CreatePreist();

			// Invoke finds Anim_1_1 by its method name, so the wrapper below must keep exactly
			// that name.
			Invoke( "Anim_1_1", 0.5f );
		}
		else if( _tag == "Anim_1_1" )
		{		
			mDemianObj.SetActive( false );
			mDemianObj_2.SetActive( true );
			
			Invoke( "Anim_1", 0.5f );
		}
		// 대화
		else if( _tag == "Anim_1" )
		{
			// Nineteen lines are queued as one popup, which is given this and Anim_2 as the next
			// step.
			List<ConversationData> l_conversations = new List<ConversationData>();
			
			l_conversations.Add( ConversationData.CreateData( LO.SysString("sys_event_c1") , "ui_gameplay_demian5_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_1"  ) , "ui_gameplay_demian5_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_2" ) , "ui_gameplay_priest_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_3" ) , "ui_gameplay_demian5_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_4" ) , "ui_gameplay_priest_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_5"  ) , "ui_gameplay_priest_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_6" ) , "ui_gameplay_demian5_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_7" ) , "ui_gameplay_demian5_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_8" ) , "ui_gameplay_priest_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_9" ) , "ui_gameplay_demian5_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_10" ) , "ui_gameplay_priest_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_11" ) , "ui_gameplay_demian5_upset") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_12" ) , "ui_gameplay_demian5_upset") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_13" ) , "ui_gameplay_demian5_upset") );
			l_conversations.Add( ConversationData.CreateData( LO.SysString("sys_event_c1") , "ui_gameplay_demian5_upset") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_14" ) , "ui_gameplay_priest_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_15" ) , "ui_gameplay_priest_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_16" ) , "ui_gameplay_demian5_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_2_17" ) , "ui_gameplay_demian5_basic") );

			mPlayController.ShowCharacterUserMessagePopup ( l_conversations, this, "Anim_2" );
		}
		else if( _tag == "Anim_2" )
		{
			// Input stays hidden while the priest walks to tile (5,8) and shows the DOWN
			// direction; the nav is handed Anim_3 to continue the chain.
			mPlayController.HideKeyPad();
			// 사제는 떠난다.
			mPriestObj.GetComponent< csCharacterNav >().MoveAndShowDirection( new Vector2(5,8),  "DOWN", this, "Anim_3"  );
		}
		// 사제는 사라지고
		else if( _tag == "Anim_3" )
		{	
			// The priest is only deactivated before the screen is covered, not destroyed.
			mPriestObj.SetActive( false );

			mPlayController.EnableBlackCoverUnderUI( this, "Anim_4" );
		} 
		else if( _tag == "Anim_4" )
		{			
			// 캐릭터 게임 오브젝트 on
			mCharController.gameObject.SetActive( true );

			mPlayController.ShowMessagePopup ( LO.String("text_7_2_18"), this, "Anim_5" );
		}
		else if( _tag == "Anim_5" )
		{	
			//map으로 이동하는 mask 이펙트. 표시.
			mPlayController.ShowMask();
			// The keypad is re-enabled and shown before CompulsionMapMove sends the player to
			// (5,1) facing DOWN.
			mPlayController.SettingEnableKeyPad( true );
			mPlayController.ShowKeyPad();

			mPlayController.CompulsionMapMove( new Vector2( 5, 1 ) , "DOWN", new Vector2( 8, 5 ) );
		}
	}
	
	/// <summary>
	/// These parameterless wrappers exist so that Invoke can reach the delayed steps by name.
	/// </summary>
	void Anim_1_1()	{	Listener( "Anim_1_1" ); }
	void Anim_1()	{	Listener( "Anim_1" ); }

	private void CreatePreist()
	{
		csPlayGameController l_playCon = mPlayObject.GetComponent<csPlayGameController>();
		GameObject	l_player = l_playCon.mPlayerObject;
		
		// 얘는 EventObject 라서.
		mPriestObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianPriestBase" );
		
		// 이벤트 오브젝트의 부모를 map으로 한다. 
		mPriestObj.transform.parent = l_playCon.mMapContainer.transform;
		
		// 사제의 caracter Nav 설정.
		csCharacterNav l_charNav = mPriestObj.GetComponent<csCharacterNav>();
		// The nav is tied to this map's tile controller and to the start marker whose position is
		// copied just below.
		l_charNav.mTileController = gameObject.GetComponent<csTileController>() ;
		l_charNav.mStartPosition = mPriestStartPos;
		
		// 오브젝트 위치 설정
		mPriestObj.transform.position = mPriestStartPos.transform.position;
		
		// 사제는 오른쪽을 바라보면서 온다.
		l_charNav.SetCharAnimState( "RIGHT_idle"  );
	}
}
