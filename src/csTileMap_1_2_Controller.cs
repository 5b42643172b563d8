/*
 * Sets up one map's tile events and monster spawns from the current character and from flags
 * stored as "Y" strings in the info controller. CustomStart reads saved flags to restore the scene
 * (vase, statue animation, door tiles, music) and schedules monster creation one second later.
 * Listener reacts to tags from tiles and popups, shows each dialogue once per flag, and chains the
 * death message to the actual death. Both monster creators place the same prefab on the player's
 * start tile, switch to monster music and turn saving off through mSaveState, which
 * "RemoveDoneListener" turns back on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csTileMap_1_2_Controller : csEventTileMapBase 
{
	public csItemHaveEvent 	mTile_3_5_Event;
	public csItemHaveEvent 	mTile_10_1_Event;

	public Animator 		mStatueAnim;
	public GameObject		mVaseObj;
	/// <summary>
	/// Stays null until CreateMonsterFireDoll runs, and that method returns early once it is set,
	/// so at most one fire monster exists per controller.
	/// </summary>
	GameObject 				mFireMonsterObject;
	GameObject 				mDollMonsterObj;

	public override void CustomStart()
	{
		// Each flag is compared exactly with "Y", so any other returned value counts as not done.
		if( mCharType == "Demian" ) {
			// 전시 유무.
			string getVase = mInfoController.GetStringData( "Get_item_1_2_empty_vase" );
			string getsword  = mInfoController.GetStringData( "Get_item_1_2_rusty_sword" );
			string openDoor  = mInfoController.GetStringData( "Use_item_1_5_2floor_key" );
			string createFireMonster  = mInfoController.GetStringData( "Create_Monster_FireMonster" );

			csBGMManager.PlayBGM( "BGS_floor1_staticpony1_dmmmmdmddmmm" );
			if( createFireMonster == "Y" ) 
			{
				// Invoke finds the method by its name string, so this string must match
				// CreateMonsterFireDoll exactly; the one-second delay lets the scene finish
				// starting first.
				Invoke("CreateMonsterFireDoll", 1.0f );
			}

			if( getVase == "Y" ) mVaseObj.SetActive( false );		// off
			if( getsword == "Y" ) mStatueAnim.SetTrigger("Empty"); 		// Empty
			if( openDoor == "Y") {
				// Reapplies the opened door after a reload by turning the tile's event into a
				// door.
				mTile_3_5_Event.mEventType = "DOOR";					// type change 문으로 변경.
			}
		}
		else if( mCharType == "Priscilla") {
			csBGMManager.PlayBGM ( "BGM_floor_1" );

			string sFindDollHead  = mInfoController.GetStringData( "Get_item_1_2_dollhead_arm" );		// 인형팔 획득했는지.
			// Here the statue is empty until the doll arm flag is set, the opposite of the Demian
			// branch, where the sword flag empties it.
			if( sFindDollHead != "Y" ) mStatueAnim.SetTrigger("Empty");
			else mStatueAnim.SetTrigger ("Default");								// 인형팔 건네준 후.


			string sMap7state = mInfoController.GetStringData( "Map_1_7_Pr_Tile_Event_2" );		// 플레이어가 들어온 타일.
			if( sMap7state == "Y" ) {
				// 인형 큰놈에게 마주쳤을때 
				string monster = mInfoController.GetStringData( "Map_1_Doll_Monster_Stop" );		// 몬스터가 213 으로 온적있는지.
				// Once the stop flag is "Y" the doll no longer spawns, but the doors below still
				// open.
				if( monster != "Y" ) 
				{
					Invoke("CreateMonsterDoll", 1.0f );
				}
				mTile_3_5_Event.mEventType = "DOOR";										// 문을 연다.
				mTile_10_1_Event.mEventState = "UNLOCK";									// 문을 연다.
			}

			string getUglyArm = mInfoController.GetStringData( "Get_item_1_5_ugly_arm" );
			if( getUglyArm == "Y" ) {
				string getWhiteRose = mInfoController.GetStringData( "Get_item_1_6_white_rose" );

				if( getWhiteRose != "Y" ) {
					// Plays only in the window between getting the ugly arm and getting the white
					// rose.
					csBGMManager.PlayEffect("sound_1_17_hurt_man");
				}
			}
		}
	}



	public override void Listener( string _tag = "", Dictionary< string, string > _info = null ) 
	{
		// The base listener sees every tag first, before the map-specific branches below.
		base.Listener( _tag, _info );

		if( _tag == "Map_1_2_Anim_1" ) {
			// 불러오기 데미안 일때 1번타일 거리만큼 떨어진 부분에서 데미안 실행.
			if( mCharType == "Demian" ) {
				string _holywater_vase  = mInfoController.GetStringData( "Get_item_1_1_holywater_vase" );		// 성수 꽃병 획득.
				if( _holywater_vase == "Y" ) {
					
					string state = mInfoController.GetStringData( "Map_1_2_TileAni" );		// 일정거리 이상 떨어졌으면.
					// Setting Map_1_2_TileAni afterward makes the slam, the shake and the popup
					// happen only once per save.
					if( state != "Y" ) {
						csBGMManager.PlayEffect( "sound_3_103_door_slam" );
						mPlayController.ShakeScreen( false );

						// 웅성웅성.
						mPlayController.ShowCharacterMessagePopup( LO.SysString( "sys_event_q2" ), "ui_gameplay_demian1_upset", this );
						mInfoController.SetStringData( "Map_1_2_TileAni", "Y" );
					}
				}
			}
		}
		else if( _tag == "Pr_TileEvent_1" ) {
			if( mCharType == "Priscilla" ) {
				// 팔찾지 않았을때.
				string talking1  = mInfoController.GetStringData( "Pr_Map_1_2_TileEvent_1_State" );		// 사건 조사중.

				// Runs only once, and only after the ugly arm is obtained; the flag set here
				// unlocks Pr_TileEvent_2.
				if( talking1 != "Y" ) {
					string getUglyArm = mInfoController.GetStringData( "Get_item_1_5_ugly_arm" );	// 앉는다.
					
					if( getUglyArm == "Y" ) {
						mCharController.gameObject.GetComponent< csCharacterNav >().SetCharAnimState("LEFT_idle");
						mPlayController.ShowCharacterMessagePopup( LO.SysString( "sys_event_c2" ), "ui_gameplay_priscilla2_basic", this );
						mInfoController.SetStringData( "Pr_Map_1_2_TileEvent_1_State", "Y" );
					}
				}
			}
		}
		else if( _tag == "Pr_TileEvent_2" ) {
			if( mCharType == "Priscilla" ) {
				string talking1  = mInfoController.GetStringData( "Pr_Map_1_2_TileEvent_1_State" );		// 사건 조사중.
				// Requires event 1's flag, so this talk cannot play before event 1, and its own
				// flag stops it from repeating.
				if( talking1 == "Y" ) {
					string talking2 = mInfoController.GetStringData( "Pr_Map_1_2_TileEvent_2_State" );		// 데미안 이야기 체크.
					if( talking2 != "Y") {
						List<ConversationData> sData = new List<ConversationData>();
						sData.Add ( ConversationData.CreateData( LO.String("text_1_2_16"), "ui_gameplay_priscilla2_basic") );		// "그 일 이후로   그이는 달라진 것 같았어요..."
						sData.Add ( ConversationData.CreateData( LO.SysString("sys_event_c1"), "ui_gameplay_priscilla2_basic" ) );

						mPlayController.ShowCharacterUserMessagePopup( sData, this );
						mInfoController.SetStringData( "Pr_Map_1_2_TileEvent_2_State", "Y" );
					}
				}
			}
		}

		else if( _tag == "CharacterDie" ) {
			// The popup is given "CharacterDie_1" as its tag, and that tag returns to this
			// Listener to run the actual death.
			mPlayController.ShowCenterMessageSingle( LO.String( "text_1_7_3" ), this, "CharacterDie_1" );
		}
		else if( _tag == "CharacterDie_1" ) {
			mCharController.CharacterDie();
		}

		else if( _tag == "RemoveDoneListener" ) {
			// Re-enables the saving that was turned off when a monster was created.
			mPlayController.mSaveState = true;
			csBGMManager.StopEffect ("sound_1_16_footstep");
		}
	}

	void CreateMonsterFireDoll()
	{
		// Nothing spawns once the pyramid state flag is "Y"; only after that check come the
		// character check and the duplicate check.
		string state = mInfoController.GetStringData( "Map_3_Pyramid_State" );		
		if( state != "Y" ) {
			if( mCharType != "Demian" ) return;
			if( mFireMonsterObject != null ) return;

			GameObject sPlay = mPlayController.mPlayerObject;
			GameObject sTile = mCharController.mPlayerStartTile;

			mFireMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianSmallDollBase" );
			mFireMonsterObject.transform.parent = mPlayController.mMapContainer.transform;
			
			csCharacterController sCharController = sPlay.GetComponent<csCharacterController>();
			csMonsterNav sMonsterController = mFireMonsterObject.GetComponent<csMonsterNav>();
			sMonsterController.enabled = true;
			sMonsterController.mTileController = gameObject.GetComponent<csTileController>();
			sMonsterController.mStartPosition = sTile;
			// The monster starts on the player's start tile taken from the character controller.
			mFireMonsterObject.transform.position = sMonsterController.mStartPosition.transform.position;
			
			csMonsterDirection sMonsterDir = mFireMonsterObject.GetComponent<csMonsterDirection>();
			sMonsterDir.enabled = true;
			sMonsterDir.mPlayerObject = sPlay;
			
			// Persisting this flag makes CustomStart schedule the monster again on the next load.
			mInfoController.SetStringData( "Create_Monster_FireMonster", "Y" );
			csBGMManager.PlayBGM ( "BGM_monster" );
			csBGMManager.PlayEffect ("sound_1_16_footstep");
			mPlayController.mSaveState = false;
		}
	}
	
	/// <summary>
	/// Unlike the fire version, there is no pyramid check and no persisted flag; the monster is
	/// also given this controller as its listener and the special death setting.
	/// </summary>
	void CreateMonsterDoll()
	{
		if( mCharType != "Priscilla" ) return;
		if( mDollMonsterObj != null ) return;

		GameObject sPlay = mPlayController.mPlayerObject;
		GameObject sTile = mCharController.mPlayerStartTile;

		mDollMonsterObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "DemianSmallDollBase" );
		mDollMonsterObj.transform.parent = mPlayController.mMapContainer.transform;
		
		csCharacterController sCharController = sPlay.GetComponent<csCharacterController>();
		csMonsterNav sMonsterController = mDollMonsterObj.GetComponent<csMonsterNav>();
		sMonsterController.enabled = true;
		sMonsterController.mTileController = gameObject.GetComponent<csTileController>();
		sMonsterController.mStartPosition = sTile;
		mDollMonsterObj.transform.position = sMonsterController.mStartPosition.transform.position;
		
		csMonsterDirection sMonsterDir = mDollMonsterObj.GetComponent<csMonsterDirection>();
		sMonsterDir.enabled = true;
		sMonsterDir.mPlayerObject = sPlay;
		sMonsterDir.mSpecailDie = true;
		// Lets the monster send tags back to this controller's Listener.
		sMonsterDir.mListener = this;
		
		csBGMManager.PlayBGM ( "BGM_monster" );
		csBGMManager.PlayEffect ("sound_1_16_footstep");
		mPlayController.mSaveState = false;
	}
}
