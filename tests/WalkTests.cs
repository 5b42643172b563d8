/*
 * Tests the player's movement in a built play scene: path finding, keypad steps against walls,
 * event and pass tiles, doors, a scripted walk, and monster chases that kill the player. Scene
 * resets the engine, uses a new prefs file and clears the shared WalkRecorder log. Tile rewrites a
 * tile's walk and event flags in place, so each test shapes the map it needs. World positions put
 * tile (x, y) at (x, -y). Callbacks are logged as "tag objectName", so the asserts can tell which
 * object got which call.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Records the tags it gets, with the name of its object.</summary>
	public class WalkRecorder : csEventReceiver
	{
		/// <summary>
		/// Log is static and shared by every recorder, so it must be cleared before each test, as
		/// Scene does.
		/// </summary>
		public static List<string> Log = new List<string>();
		public override void Listener(string _tag = "", Dictionary<string, string> _info = null) { Log.Add(_tag + " " + name); }
	}

	public class WalkTests
	{
		csPlayGameController mPlay;
		csCharacterController mPlayer;

		// The host's play scene in the room, the player on PlayScene.StartTile (1,1) facing down.
		void Scene(string _charType, string _room)
		{
			EngineLoop.Reset();
			PlayerPrefs.FilePath = Path.GetTempFileName();
			WalkRecorder.Log.Clear();
			mPlay = PlayScene.Build(_charType, _room);
			mPlayer = mPlay.mPlayerObject.GetComponent<csCharacterController>();
		}

		/// <summary>
		/// Both flags are always written, so calling Tile(x, y) with the defaults also turns an
		/// earlier wall or event on that tile back into a plain walkable tile.
		/// </summary>
		GameObject Tile(int _x, int _y, bool _walk = true, bool _event = false)
		{
			GameObject tile = mPlay.mCurrentMapObject.GetComponent<csTileController>().GetTile(_x, _y);
			tile.GetComponent<csTileInfo>().mEnableMove = _walk;
			tile.GetComponent<csTileInfo>().mHaveEvent = _event;
			return tile;
		}

		[Fact]
		public void PathGoesAroundABlockedTileAndNoneLeadsIntoAnEnclosedOne()
		{
			Scene("Demian", "1_1");
			csTileController tiles = mPlay.mCurrentMapObject.GetComponent<csTileController>();
			Tile(1, 0, false);
			// With (1,0) blocked, the path detours through row 1. It leaves out the start tile and
			// ends on the goal tile.
			List<GameObject> path = tiles.FindPath(new Vector2(0, 0), new Vector2(2, 0), "a");
			Assert.Equal(new[] { "Tile_0_1", "Tile_1_1", "Tile_2_1", "Tile_2_0" }, path.ConvertAll(t => t.name));

			Tile(0, 1, false);
			// Once (0,1) is also blocked, (0,0) is enclosed, and FindPath returns null rather than
			// an empty list.
			Assert.Null(tiles.FindPath(new Vector2(1, 1), new Vector2(0, 0), "a"));
		}

		[Fact]
		public void KeypadStopsAtAWallTouchesAnEventAndFiresAPassTile()
		{
			Scene("Demian", "1_1");
			Tile(0, 1, false);
			Tile(1, 0, false, true).AddComponent<WalkRecorder>();
			csEventPassTile pass = Tile(1, 2).AddComponent<csEventPassTile>();
			// The pass tile reports to a recorder on the same tile, so its message is logged with
			// the tile's own name.
			pass.mTileController = pass.gameObject.AddComponent<WalkRecorder>();
			pass.mTileMessage = "Passed";

			// Player at (1,1): LEFT hits the wall at (0,1), so the player only turns to LEFT_idle
			// and nothing is logged.
			mPlayer.KeyPadMove("LEFT");
			EngineLoop.Run(0.5f);
			Assert.Equal(new Vector2(1, 1), mPlayer.mCurrentIndex);
			Assert.Equal("LEFT_idle", mPlayer.mCurrentCharState);
			Assert.Empty(WalkRecorder.Log);

			mPlayer.KeyPadMove("UP");
			// The unwalkable tile with an event gets ACTION and the player does not move.
			Assert.Equal(new[] { "ACTION Tile_1_0" }, WalkRecorder.Log);
			Assert.Equal(new Vector2(1, 1), mPlayer.mCurrentIndex);

			mPlayer.KeyPadMove("DOWN");
			Assert.Equal(1, mPlayer.mIsPlayerMove);
			EngineLoop.Step(0.1f);
			// The pass message waits for arrival: after 0.1 s the move is still running and only
			// the ACTION entry is logged.
			Assert.Single(WalkRecorder.Log);
			EngineLoop.Run(0.2f);
			Assert.Equal(new Vector2(1, 2), mPlayer.mCurrentIndex);
			Assert.Equal(new Vector3(1, -2, 0), mPlayer.transform.position);
			Assert.Equal(0, mPlayer.mIsPlayerMove);
			Assert.Equal("Passed Tile_1_2", WalkRecorder.Log[1]);
		}

		[Fact]
		public void LockedDoorShowsItsTextAndOpenDoorLeavesTheMapBeforeTheNextStarts()
		{
			Scene("Demian", "1_1");
			GameObject oldMap = mPlay.mCurrentMapObject;
			oldMap.AddComponent<WalkRecorder>();
			csItemHaveEvent door = Tile(1, 2, false, true).AddComponent<csItemHaveEvent>();
			door.mEventType = "DOOR";
			door.mEventState = "LOCK";
			door.mEventCurrentInfo = "sys_event_close3";
			door.mMoveMap = new Vector2(2, 3);
			door.mMoveTile = new Vector2(0, 1);
			door.mMoveDirection = "UP";

			mPlayer.KeyPadMove("DOWN");
			Assert.Equal(LO.SysString("sys_event_close3"), mPlay.GetTopPopup().mMessageLabel.text);
			mPlay.GetTopPopup().mButtonList[0].ButtonAction();
			Assert.Null(mPlay.GetTopPopup());
			Assert.Empty(WalkRecorder.Log);

			door.mEventState = "UNLOCK";
			mPlayer.KeyPadMove("DOWN");
			// The old map is told RemoveDoneListener and destroyed within the same call. The check
			// uses Unity's overloaded == null for destroyed objects.
			Assert.Equal(new[] { "RemoveDoneListener TileMap_1_1" }, WalkRecorder.Log);
			Assert.True(oldMap == null);
			csTileMap_2_3_Controller room = mPlay.mCurrentMapObject.GetComponent<csTileMap_2_3_Controller>();
			Assert.Null(room.mPlayController);
			Assert.Equal(new Vector2(0, 1), mPlayer.mCurrentIndex);
			Assert.Equal(new Vector3(0, -1, 0), mPlayer.transform.position);
			Assert.Equal("UP", mPlayer.mCharacterDirection);
			// The new room's controller gets its play controller only after a frame, so the room's
			// start runs after the move has placed the player.
			EngineLoop.Step(0.1f);
			Assert.NotNull(room.mPlayController);
		}

		[Fact]
		public void ScriptedWalkCallsBackOnceOnArrivalFacingTheDirection()
		{
			Scene("Demian", "1_1");
			WalkRecorder receiver = mPlay.mCurrentMapObject.AddComponent<WalkRecorder>();
			mPlayer.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(0, 0), "RIGHT", receiver, "Arrived");
			// Walking from (1,1) to (0,0) takes longer than 0.4 s and is done by 1.4 s. The
			// callback comes once, with the map's name.
			EngineLoop.Run(0.4f);
			Assert.Empty(WalkRecorder.Log);
			EngineLoop.Run(1f);
			Assert.Equal(new[] { "Arrived TileMap_1_1" }, WalkRecorder.Log);
			Assert.Equal(new Vector3(0, 0, 0), mPlayer.transform.position);
			Assert.Equal(new Vector2(0, 0), mPlayer.mCurrentIndex);
			Assert.Equal("RIGHT_idle", mPlayer.GetComponentInChildren<Animator>().Triggers[^1]);
			Assert.Equal("RIGHT", mPlayer.mCharacterDirection);
		}

		[Fact]
		public void RatOfRoom_2_2_ChasesAroundAWallKillsThePlayerAndTheMapStartsOver()
		{
			Scene("Demian", "2_2");
			csTileMap_2_2_Controller room = mPlay.mCurrentMapObject.GetComponent<csTileMap_2_2_Controller>();
			room.mMonsterStartTile = Tile(1, 6);
			Tile(1, 3, false);
			room.Listener("CreateMonster");
			EngineLoop.Run(2.1f);
			GameObject rat = Object.FindObjectOfType<csMonsterNav>().gameObject;
			// After 2.1 s the rat is still near its spawn tile, (1,-6) in world units.
			Assert.True(Vector2.Distance(rat.transform.position, new Vector2(1, -6)) < 0.5f);

			for (int i = 0; i < 60 && mPlayer.mIsEnable; i++)
			{
				EngineLoop.Step(0.1f);
				// Tile (1,3) sits at world (1,-3). The rat never comes within half a tile of it,
				// so it goes around the wall. The loop gives it up to 6 s.
				Assert.True(Vector2.Distance(rat.transform.position, new Vector2(1, -3)) > 0.5f);
			}
			Assert.False(mPlayer.mIsEnable);
			Assert.Equal("die", mPlayer.GetComponentInChildren<Animator>().Triggers[^1]);
			mPlayer.CharacterDie();

			// Within 1.1 s of CharacterDie, the rat and the room are destroyed, and the player
			// comes back enabled on the start tile (1,1).
			EngineLoop.Run(1.1f);
			Assert.True(rat == null);
			Assert.True(room == null);
			Assert.True(mPlayer.mIsEnable);
			Assert.Equal(new Vector2(1, 1), mPlayer.mCurrentIndex);
		}

		[Fact]
		public void PriscillasDollIn_1_1_MakesTheRoomShowTheDeathMessageThenDie()
		{
			Scene("Priscilla", "1_1");
			mPlay.GetComponent<csGameInfoController>().SetStringData("Map_1_7_Pr_Tile_Event_2", "Y");
			// Moving into 1_1 again, with that flag set, restarts the room. The centre text shows
			// by 1.3 s while the player is alive, and by 3.5 s the player is disabled.
			mPlay.CompulsionMapMove(new Vector2(1, 1), "DOWN", new Vector2(1, 1));
			EngineLoop.Run(1.3f);
			Assert.Equal(LO.String("text_1_7_3"), Object.FindObjectOfType<csPopupCenterMessage>().mMessageLabel.text);
			Assert.True(mPlayer.mIsEnable);
			EngineLoop.Run(2.2f);
			Assert.False(mPlayer.mIsEnable);
		}

		// In 1_3 the doll comes a second after the room starts, already chasing: it follows the player down and kills.
		[Fact]
		public void PriscillasDollIn_1_3_ChasesAsItComes()
		{
			Scene("Priscilla", "1_1");
			csGameInfoController info = mPlay.GetComponent<csGameInfoController>();
			info.SetStringData("Map_1_7_Pr_Tile_Event_2", "Y");
			info.SetStringData("Get_item_1_6_white_rose", "Y");
			info.SetStringData("Map_1_3_Priscilla_Start_Anim", "Y");
			mPlay.CompulsionMapMove(new Vector2(1, 3), "DOWN", new Vector2(5, 5));
			// The player is put at (5,9) after the move, so the doll must follow down past y -7.5
			// within 3 s, and kill within 6 s.
			mPlayer.PlaceOnTile(Tile(5, 9), "DOWN");
			EngineLoop.Run(3.0f);
			Assert.True(Object.FindObjectOfType<csMonsterNav>().transform.position.y < -7.5f);
			EngineLoop.Run(3.0f);
			Assert.False(mPlayer.mIsEnable);
		}
	}
}
