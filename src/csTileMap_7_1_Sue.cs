/**********************************
 * 
 * EpisodeGame : Episode 07.
 * 7-1.소 : 시나리오. 
 * 
 * 맵은 '후미진 골목길' 이지만... 
 * 
 * 한번 밖으로 나갔다가 들어온 상태에서 시작함.  
 * 
 **********************************/
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Drives one scene as a chain of tags. Each step hands the next tag to a popup, the camera, an
/// effect or Invoke, and that hands it back to Listener. Renaming a tag on one side breaks the
/// chain silently.
/// </summary>
public class csTileMap_7_1_Sue : csEventTileMapBase
{
	public GameObject mSueStartPos;
	public GameObject mPrStartPos;
	public GameObject mEffectObj;
	private GameObject mSueObj;
	private GameObject mPriObj;

	

	/// <summary>
	/// This override does not call base.Listener, unlike csTileMap_7_2_Animation_2. Unmatched tags
	/// fall through with no effect.
	/// </summary>
	public override void Listener( string _tag ="", Dictionary<string,string> _info = null )
	{

		/*
		 * Sue의 등장, 화면이 처음 보여질 때 나옴.
		 */
		if( _tag == "PROLOGUE_SUE_Start" )
		{
			// 캐릭터를 이곳 이벤트가 처리 전까지 비활성화 시킨다.
			mPlayController.mPlayerObject.SetActive( false );
			
			// 프롤로그용 소의 등장
			CreateSue();
		}
		// 소가 독서를 하고 플레이어가 사람을 발견했어
		else if( _tag == "Prologue_Sue_1" )
		{
			mPlayController.ShowCharacterMessagePopup ( LO.String("text_7_7_1"), "ui_gameplay_sue1_smile", this, "Prologue_Sue_2_1" );
		} 
		// 소는 놀라서 쳐다보고 선글씨가 뜬다
		else if( _tag == "Prologue_Sue_2_1" )
		{
			// Priscilla must exist before "Prologue_Sue_9", which reads mPriObj. The 0.5 s Invoke
			// gives her entrance sound time before her first line.
			CreatePriscilla();
			Invoke( "Prologue_Sue_2" , 0.5f );
		} 
		else if( _tag == "Prologue_Sue_2" )
		{
			mPlayController.ShowCharacterMessagePopup ( LO.String("text_7_7_2"), "ui_gameplay_priscilla1_basic", this, "Prologue_Sue_3" );
		} 
		// 소의 표정이 바뀌며 사람을 알아보고 책을 떨어트리는 소리
		else if( _tag == "Prologue_Sue_3" )
		{
			// 책을 떨어트리는 소리
			csBGMManager.PlayEffect( "sound_8_23_watch_drop" );

			// 소는 스마일을 한다.
			mSueObj.GetComponent<csCharacterNav>().SetCharAnimState( "ReadStatnd" );

			mPlayController.ShowCharacterMessagePopup ( LO.String("text_7_7_3"), "ui_gameplay_sue1_smile", this, "Prologue_Sue_4" );
		} 
		else if( _tag == "Prologue_Sue_4" )
		{
			// Invoke finds its target by method name. Each delayed tag needs a matching
			// parameterless method below that calls Listener.
			Invoke( "Prologue_Sue_5" , 0.5f );
		} 
		else if( _tag == "Prologue_Sue_5" )
		{
			mPlayController.ShowCharacterMessagePopup ( LO.String("text_7_7_4"), "ui_gameplay_priscilla1_basic", this, "Prologue_Sue_6" );
		} 
		else if( _tag == "Prologue_Sue_6" )
		{
			// 책을 주워준다.
			mSueObj.GetComponent<csCharacterNav>().SetCharAnimState( "Pickup" );

			List<ConversationData> l_conversations = new List<ConversationData>();
			
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_5"  ) , "ui_gameplay_sue1_smile") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_6"  ) , "ui_gameplay_priscilla1_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_7"  ) , "ui_gameplay_sue1_smile") );

			mPlayController.ShowCharacterUserMessagePopup ( l_conversations, this, "Prologue_Sue_7" );
		}
		else if( _tag == "Prologue_Sue_7" )
		{
			List<ConversationData> l_conversations = new List<ConversationData>();
			
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_8"  ) , "ui_gameplay_priscilla1_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_9"  ) , "ui_gameplay_priscilla1_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_10"  ) , "ui_gameplay_sue1_sneaky") );
			
			mPlayController.ShowCharacterUserMessagePopup ( l_conversations, this, "Prologue_Sue_8" );
		}
		else if( _tag == "Prologue_Sue_8" )
		{
			// 소의 고개는 위를 바라보고
			mSueObj.GetComponent<csCharacterNav>().SetCharAnimState( "UP_idle" );

			List<ConversationData> l_conversations = new List<ConversationData>();
			
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_11"  ) , "ui_gameplay_priscilla1_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_12"  ) , "ui_gameplay_sue1_smile") );

			// The same system string appears twice, between two lines. Each entry is shown as its
			// own page of the conversation.
			l_conversations.Add( ConversationData.CreateData( LO.SysString("sys_event_c1")  , "ui_gameplay_priscilla1_basic") );
			l_conversations.Add( ConversationData.CreateData( LO.String( "text_7_7_13" ) , "ui_gameplay_sue1_sneaky") );
			l_conversations.Add( ConversationData.CreateData( LO.SysString("sys_event_c1")  , "ui_gameplay_priscilla1_basic") );

			mPlayController.ShowCharacterUserMessagePopup ( l_conversations, this, "Prologue_Sue_9" );
		}
		else if( _tag =="Prologue_Sue_9" )
		{
			// 프리실라 마법을 준비하는 소리
			csBGMManager.PlayEffect( "sound_0_53_richerlandtv_magic" );

			// 프리실라가 마법을 쓰기 시작한다
			mPriObj.GetComponent<csCharacterNav>().SetCharAnimState( "Magic" );

			// The 0.4 s delay lets the Magic animation start before the effect object is switched
			// on.
			Invoke( "Prologue_Sue_10_1" , 0.4f );
		}
		else if( _tag =="Prologue_Sue_10_1" )
		{
			// 이펙트의 시작. 
			mEffectObj.SetActive(true);
			// 이펙트의 끝나고 메시지를 출력
			mEffectObj.GetComponent<csEvent_Effect>().mListener = this;
			// The listener and tag are set after SetActive(true). The effect must not report
			// completion in the same frame it is enabled, or "Prologue_Sue_10" would never fire.
			mEffectObj.GetComponent<csEvent_Effect>().mTag = "Prologue_Sue_10";
		}
		else if( _tag =="Prologue_Sue_10" )
		{
			// 소의 오브젝트를 사라지게
			mSueObj.SetActive( false );
			
			// 이펙트의 종료
			mEffectObj.SetActive(false);

			mPlayController.ShowCharacterMessagePopup ( LO.String("text_7_7_14"), "ui_gameplay_priscilla1_spooky", this, "Prologue_Sue_11" );
		}
		else if( _tag == "Prologue_Sue_11" )
		{
			// Nothing below runs until the black cover reports back with "Prologue_Sue_12". The
			// map reset happens hidden behind it.
			mPlayController.EnableBlackCoverUnderUI( this, "Prologue_Sue_12" );
		}
		else if( _tag == "Prologue_Sue_12" )
		{
			//map으로 이동하는 mask 이펙트. 표시.
			mPlayController.ShowMask();
			mPlayController.SettingEnableKeyPad( true );
			mPlayController.ShowKeyPad();

			// 카메라를 플레이어를 추적하게 한다.
			mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget( mPlayController.mPlayerObject, 200.0f, null, null );
			
			// 플레이어의 캐릭터를 보여지도록
			mPlayController.mPlayerObject.SetActive( true );

			// Scenario를 진행할 수 있도록 scenario 설정해준다.
			mInfoController.SetStringData( "CURRENT_ENDING_STATE_LEVEL" , "PlayGame" );

			// This must run after the story state is set to "PlayGame" above, so the map entered
			// next starts in play mode rather than replaying this scene.
			mPlayController.CompulsionMapMove( new Vector2( 6, 1 ) , "UP_idle", new Vector2( 24, 25 ) );
		}	
	}

	/// <summary>
	/// These are the Invoke targets. They are only reachable through their string names, so the
	/// compiler will not flag one that is missing or misspelled.
	/// </summary>
	void Prologue_Sue_2() { Listener( "Prologue_Sue_2" ); }
	void Prologue_Sue_5() { Listener( "Prologue_Sue_5" ); }
	void Prologue_Sue_10_1() { Listener( "Prologue_Sue_10_1" );	}
	void Prologue_Sue_10() { Listener( "Prologue_Sue_10" ); }

	private void CreateSue()
	{
		csPlayGameController l_playCon = mPlayObject.GetComponent<csPlayGameController>();
		GameObject	l_player = l_playCon.mPlayerObject;
		
		// 얘는 EventObject 라서.
		mSueObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianSueBase" );

		// 이벤트 오브젝트의 부모를 map으로 한다. 
		mSueObj.transform.parent = l_playCon.mMapContainer.transform;
		
		// 소의 caracter Nav 설정.
		csCharacterNav l_charNav = mSueObj.GetComponent<csCharacterNav>();
		// The tile controller of this map is shared, so Sue's nav resolves tiles on the same grid
		// as the player.
		l_charNav.mTileController = gameObject.GetComponent<csTileController>() ;
		l_charNav.mStartPosition = mSueStartPos;

		// 오브젝트 위치 설정
		mSueObj.transform.position = mSueStartPos.transform.position;
		
		// charaterController는 켜져있어야 Ray가 먹는다.
		mSueObj.GetComponentInChildren<csCharacterController>().enabled = false;
		
		// animation Controller 설정
		l_charNav.mAnimator = mSueObj.GetComponentInChildren<Animator>();
		// "Read" is the pose the dialogue starts from. "Prologue_Sue_3" later swaps it.
		l_charNav.SetCharAnimState( "Read" );

		// 카메라를 소 쪽으로 보내기. 카메라가 들어오면 듄다.
		mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget( mSueObj, 2.0f, this, "Prologue_Sue_1" ); 
	}

	private void CreatePriscilla()
	{
		csPlayGameController l_playCon = mPlayObject.GetComponent<csPlayGameController>();
		GameObject	l_player = l_playCon.mPlayerObject;
		
		// 얘는 EventObject 라서.
		mPriObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianPriscillaBase" );

		// child의 Animation 교체.
		Animator l_priAnimator = mPriObj.GetComponentInChildren< Animator >();
		// This swaps the whole animator controller to the adult set before any animation state is
		// chosen below.
		l_priAnimator.runtimeAnimatorController = Resources.Load ("images/object_animation/character_priscilla/Priscilla_Adult") as RuntimeAnimatorController;

		// 이벤트 오브젝트의 부모를 map으로 한다. 
		mPriObj.transform.parent = l_playCon.mMapContainer.transform;
		
		// 프리실라의 caracter Nav 설정.
		csCharacterNav l_charNav = mPriObj.GetComponent<csCharacterNav>();
		l_charNav.mTileController = gameObject.GetComponent<csTileController>() ;
		l_charNav.mStartPosition = mPrStartPos;
		
		// 오브젝트 위치 설정
		mPriObj.transform.position = mPrStartPos.transform.position;
		
		// charaterController는 켜져있어야 Ray가 먹는다.
		mPriObj.GetComponentInChildren<csCharacterController>().enabled = false;
		
		// animation Controller 설정
		l_charNav.mAnimator = mPriObj.GetComponentInChildren<Animator>();
		l_charNav.SetCharAnimState( "DOWN_idle" );

		csBGMManager.PlayEffect( "sound_5_13_fade_in_fade_out" );
		
		// The camera target stays on Sue. "Not" is passed as the tag, which no branch above
		// handles, so arrival triggers nothing.
		mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().ChangeTarget( mSueObj, 2.0f, this, "Not" ); 
	}
}
