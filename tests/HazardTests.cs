using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HazardTests
	{
		// Sue, after the book, goes down from 6_4 into 6_3: the quake shakes the camera, a thorn springs
		// each second, and the timer runs out into the death ("SueBookStoryDie").
		[Fact]
		public void The6_3QuakeTimerRunsOutIntoTheDeath()
		{
			PlayConsole console = FreshStart.Console("Sue", "6_4");
			console.Run("send PlayGameController SetStringData Sue_book_success Y");
			console.Run("send PlayGameController SetStringData Get_item_6_2_holy_leaf Y");
			string screen = console.Run("send TileMap_6_4 Listener Move_6_3_Map");
			Assert.StartsWith("room 6_3", screen);
			Assert.Contains("sound_4_02_earthquake_cracking_stone", screen);
			Assert.Contains("text: 60", screen);
			Assert.Contains("shake_weak", GameObject.Find("TrackingCameraBase").GetComponent<Animator>().Triggers);

			Assert.DoesNotContain("(not enabled)", console.Run("wait 59"));
			Assert.Contains("(not enabled)", console.Run("wait 1"));
			Assert.True(Object.FindObjectOfType<csTileMap_6_3_Controller>().mThorn_Anim.Count(a => a.Triggers.Contains("On")) > 5);
			Assert.Empty(EngineLoop.Errors);
		}

		// The safe of 3_6 reads the code as typed: "47" only buzzes and keeps the coin, "047" opens it.
		[Fact]
		public void TheSafeOpensOn047AndNotOn47()
		{
			PlayConsole console = FreshStart.Console("Demian", "3_6");
			console.Run("send PlayGameController AddItemCount item_3_3_coin 1");
			console.Run("act csTileEvent_3_6_Safe");
			console.Run("click 0");
			console.Run("item 0");
			console.Run("click 4");
			console.Run("click 7");
			string screen = console.Run("click 10");
			Assert.Contains("sound_3_10_buzzer", screen);
			Assert.Contains("[0] item_3_3_coin x1", screen);

			console.Run("item 0");
			console.Run("click 0");
			console.Run("click 4");
			console.Run("click 7");
			screen = console.Run("click 10");
			Assert.Contains("sound_3_09_answer", screen);
			Assert.Contains("popup: text_3_6_3", screen);
			Assert.Contains("[0] item_3_5_diamond_key_head x1", screen);
			Assert.DoesNotContain("item_3_3_coin", screen);
			Assert.Empty(EngineLoop.Errors);
		}

		// Demian puts the white king on the board; a tap on cell 43 (screen 344,682 through the UI
		// camera) wins: the door opens and the win is saved.
		[Fact]
		public void AKingOnTheRightCellWinsTheChess()
		{
			PlayConsole console = FreshStart.Console("Demian", "2_4");
			console.Run("send PlayGameController AddItemCount item_2_1_white_king 1");
			console.Run("act csTileEvent_2_4_Chess");
			console.Run("click 0");
			console.Run("item 0");
			Assert.Contains("[image chess_board]", console.Run("click 0"));
			Assert.Contains("sound_2_22_chess2", console.Run("click 0 344,682"));

			string screen = console.Run("wait 1");
			Assert.Contains("sound_0_17_door_lock_open", screen);
			Assert.Contains("popup: sys_event_open2", screen);
			Assert.DoesNotContain("chess_board", screen);
			Assert.Equal("Y", console.mPlay.GetComponent<csGameInfoController>().GetStringData("Success_Chess"));
			Assert.Empty(EngineLoop.Errors);
		}

		// The 2_6 trap kills a jump of two tiles, once, and not two steps up with a stop between them.
		[Fact]
		public void TheSpeedTrapOf2_6SpringsOnceOnAJumpNotOnTwoSteps()
		{
			PlayConsole console = FreshStart.Console("Demian", "2_6");
			console.Run("key DOWN");
			console.Run("key DOWN");
			console.Run("key UP");
			string screen = console.Run("key UP");
			Assert.StartsWith("room 2_6  player (1,1) facing UP  keypad on", screen);
			Assert.DoesNotContain("sound_5_83_dragon_scream", screen);

			csCharacterController player = console.mPlay.mPlayerObject.GetComponent<csCharacterController>();
			player.mCurrentIndex += new Vector2(0, 2);
			player.mCurrentCharState = "DOWN";
			Assert.Contains("sounds: sound_5_83_dragon_scream, sound_2_29_monster_eye", console.Run("wait 1"));
		}
	}
}
