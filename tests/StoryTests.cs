using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StoryTests
	{
		PlayConsole mConsole;

		// The start's own scene; the story state is set and the room entered as the title and the ending
		// controller would.
		string Start(string _charType, string _state, string _moveArgs)
		{
			mConsole = FreshStart.Console(_charType, "1_1");
			mConsole.Run("send PlayGameController SetStringData CURRENT_ENDING_STATE_LEVEL " + _state);
			return mConsole.Run("send PlayGameController CompulsionMapMove " + _moveArgs);
		}

		// The player's part: the open popup's button 0, else a second of waiting, until the screen shows _until.
		string PlayUntil(string _until)
		{
			string screen = mConsole.Run("look");
			for (int i = 0; i < 400 && !screen.Contains(_until); i++)
				screen = mConsole.Run(screen.Contains("popup:") ? "click 0" : "wait 1");
			return screen;
		}

		// Sue leaves 6_5 for her ending while the chapter-6 countdown runs: the move stops it, so the
		// ending, played slowly, still ends at scene 0.
		[Fact]
		public void SueEndingPlayedSlowlyDuringTheCountdownReachesScene0()
		{
			mConsole = FreshStart.Console("Sue", "6_4");
			mConsole.Run("send PlayGameController SetStringData Sue_book_success Y");
			Assert.Contains("text: 60", mConsole.Run("send PlayGameController CompulsionMapMove 6,5 DOWN 1,1"));
			Assert.StartsWith("room 1_9", mConsole.Run("send TileMap_6_5 Listener Sue_Ending"));
			mConsole.Run("wait 60");
			Assert.StartsWith("scene 0", PlayUntil("scene 0"));
			Assert.Empty(EngineLoop.Errors);
		}

		// The ending controller sends each state to the first map of its chain, which plays it to its end.
		[Theory]
		[InlineData("Demian", "Demian_Ending_1", "room 3_9", "popup: text_7_3_1", "scene 0")]
		[InlineData("Demian", "Demian_Ending_4", "room 5_3", "popup: sys_event_gotit2  (ui_gameplay_demian2_hate)", "scene 0")]
		[InlineData("Priscilla", "Priscilla_Ending_2", "room 6_6", "popup: text_7_10_1", "scene 0")]
		[InlineData("Priscilla", "Priscilla_Ending_3", "room 4_8", "popup: sys_event_c1  (ui_gameplay_priscilla1_basic)", "scene 0")]
		[InlineData("Priscilla", "PROLOGUE_PRISCILLA", "room 7_1", "popup: sys_event_c1  (ui_gameplay_priscilla1_spooky)", "room 1_3")]
		public void EachEndingStatePlaysOnItsOwnMap(string _charType, string _state, string _room, string _firstText, string _end)
		{
			mConsole = FreshStart.Console(_charType, "1_1");
			mConsole.Run("send EndingController Listener " + _state);
			string screen = PlayUntil("popup:");
			Assert.StartsWith(_room, screen);
			Assert.Contains(_firstText, screen);
			Assert.StartsWith(_end, PlayUntil(_end));
			Assert.Empty(EngineLoop.Errors);
		}

		// 7_2: the bed, the knock, the priest walks in, the letter and the talk, then the forced move to 7_1.
		[Fact]
		public void DemianPrologueIn7_2RunsToItsForcedMoveTo7_1()
		{
			Start("Demian", "PROLOGUE_DEMIAN", "7,2 UP 5,6");
			Assert.Contains("popup: text_7_2_19  (ui_gameplay_demian1_basic)", PlayUntil("text_7_2_19"));
			Assert.Contains("popup:   [image ui_play_im2]", PlayUntil("ui_play_im2"));
			Assert.StartsWith("room 7_1  player (13,8) facing DOWN", PlayUntil("room 7_1"));
			Assert.Empty(EngineLoop.Errors);
		}

		// 5_3 from the ending controller: Sue sits until her StandUp clip ends (its animation event, sent
		// here), then the present day, the closing label and scene 0.
		[Fact]
		public void PriscillaEnding1In5_3RunsThroughSuesAnimationEventToScene0()
		{
			mConsole = FreshStart.Console("Priscilla", "1_1");
			mConsole.Run("send EndingController Listener Priscilla_Ending_1");
			Assert.Contains("text: 600 year ago", mConsole.Run("wait 1"));
			Animator sit = GameObject.Find("mPr_Ending_1_Sue_SitObj").GetComponent<Animator>();
			for (int i = 0; i < 200 && !sit.Triggers.Contains("StandUp"); i++)
				mConsole.Run(mConsole.Screen().Contains("popup:") ? "click 0" : "wait 1");
			Assert.DoesNotContain("popup:", mConsole.Run("wait 3"));

			mConsole.Run("send mPr_Ending_1_Sue_SitObj EndAnim");
			Assert.Contains("popup: text_7_9_23  (ui_gameplay_sue2_smile)", PlayUntil("text_7_9_23"));
			Assert.Contains("text: Girl meets Boy", PlayUntil("Girl meets Boy"));
			Assert.StartsWith("scene 0", mConsole.Run("wait 1"));
			Assert.Empty(EngineLoop.Errors);
		}

		// A camera move or zoom that its own callback starts runs to its end and calls back in turn.
		[Fact]
		public void AMoveOrZoomStartedInACameraCallbackCallsBackToo()
		{
			mConsole = FreshStart.Console("Demian", "1_1");
			Chain chain = mConsole.mPlay.gameObject.AddComponent<Chain>();
			chain.mCamera = mConsole.mPlay.mPlayerCamera.GetComponent<csCameraTracking>();
			chain.mCamera.ChangeTarget(mConsole.mPlay.mPlayerObject, 20f, chain, "move_1");
			mConsole.Run("wait 1");
			chain.mCamera.ChangeCameraSize(1f, 10f, chain, "size_1");
			mConsole.Run("wait 3");
			Assert.Equal("move_1 move_2 size_1 size_2", string.Join(" ", chain.mTags));
		}

		// Notes each callback; the first move and the first zoom each start another.
		class Chain : csEventReceiver
		{
			public csCameraTracking mCamera;
			public List<string> mTags = new List<string>();

			public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
			{
				mTags.Add(_tag);
				if (_tag == "move_1")
					mCamera.ChangeTarget(mCamera.mTargetObject, 20f, this, "move_2");
				else if (_tag == "size_1")
					mCamera.ChangeCameraSize(2f, 10f, this, "size_2");
			}
		}

		// 7_1, Demian's ending 2: the camera pans to the spawned Demian and its arrival callback starts his walk.
		[Fact]
		public void CameraArrivalOnDemianStartsEnding2In7_1()
		{
			Start("Demian", "Demian_Ending_2", "7,1 DOWN 13,8");
			csCameraTracking camera = mConsole.mPlay.mPlayerCamera.GetComponent<csCameraTracking>();
			Assert.DoesNotContain("popup:", mConsole.Run("wait 0.6"));
			Assert.Equal("DemianBase", camera.mTargetObject.name);

			Assert.Contains("popup: sys_event_c1  (ui_gameplay_demian2_basic)", PlayUntil("popup:"));
			Assert.False(camera.mIsChanging);
			Assert.Equal(new Vector2(13, -10), (Vector2)camera.mTargetObject.transform.position - (Vector2)mConsole.mPlay.mCurrentMapObject.transform.position);
			Assert.Empty(EngineLoop.Errors);
		}
	}
}
