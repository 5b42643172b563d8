/*
 * Checks the play scene that PlayScene.Build makes around room 1_1's wardrobe: touching it, using
 * an inventory item on it, the popup queue and its callbacks, timed UI callbacks, the ending
 * controller's map change, and the per-character save. Each scene starts from EngineLoop.Reset and
 * its own prefs file, so no state carries over from another test unless a prefs path is passed on
 * purpose. Recorder turns each csEventReceiver callback into a string that can be compared, and
 * Click presses a button of the popup on top. Time moves only through EngineLoop.Step and Run, so
 * each assert between them checks what has or has not happened yet.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PlaySceneTests
	{
		// Records every callback it gets.
		class Recorder : csEventReceiver
		{
			public List<string> mCalls = new List<string>();
			public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
			{
				// A call with tag "Choice" and RESULT "2" is stored as "Choice=2". A call with no
				// info, or with info that has no RESULT key, is stored as the bare tag.
				mCalls.Add(_info != null && _info.ContainsKey("RESULT") ? _tag + "=" + _info["RESULT"] : _tag);
			}
		}

		// The host's play scene in room 1_1, with the player standing above the wardrobe, facing it.
		static csPlayGameController MakeScene(string _charType, string _prefsFile = null)
		{
			EngineLoop.Reset();
			// Passing the same file to two calls lets a later scene read what an earlier one
			// saved. Null gives a new empty file.
			PlayerPrefs.FilePath = _prefsFile ?? Path.GetTempFileName();
			csPlayGameController play = PlayScene.Build(_charType, "1_1");
			csTileInfo wardrobe = Object.FindObjectOfType<csTileEvent_1_1_Wardrobe>().GetComponent<csTileInfo>();
			GameObject above = play.mCurrentMapObject.GetComponent<csTileController>().GetTile(wardrobe.mTileIndexX, wardrobe.mTileIndexY - 1);
			// Facing DOWN from the tile above means a single KeyPadMove("DOWN") touches the
			// wardrobe instead of walking.
			play.mPlayerObject.GetComponent<csCharacterController>().PlaceOnTile(above, "DOWN");
			return play;
		}

		static void Click(csPlayGameController _play, int _button)
		{
			// The List indexer throws if the top popup has fewer buttons than _button + 1.
			_play.GetTopPopup().mButtonList[_button].ButtonAction();
		}

		[Fact]
		public void TouchingTheWardrobeOffersThePuzzlePieceAndTakingItSavesItemAndFlag()
		{
			csPlayGameController play = MakeScene("Demian");
			csGameInfoController info = play.GetComponent<csGameInfoController>();
			// This flag is the one the inventory test sees set when the sword is used, so here the
			// door counts as already cut and the touch goes straight to the get-item choice.
			info.SetStringData("Use_item_1_2_rusty_sword", "Y");

			play.mPlayerObject.GetComponent<csCharacterController>().KeyPadMove("DOWN");

			// The labels hold the keys themselves because LO gives back each src key unchanged, as
			// LanguageTableTests checks.
			Assert.Equal(new[] { "sys_event_item_get", "sys_event_nothing" },
				play.GetTopPopup().mButtonList.ConvertAll(b => b.mDescLabel.text));
			Assert.False(play.IsKeyPadActive());
			Click(play, 0);
			Assert.Null(play.GetTopPopup());
			Assert.True(play.IsKeyPadActive());
			Assert.Equal("Y", info.GetStringData("Get_item_1_1_puzzle3"));
			// The inventory slot is only checked after a step, because it shows up after the next
			// frame rather than when the flag is saved.
			EngineLoop.Step(0.1f);
			csInventoryButtonItem slot = Object.FindObjectOfType<csInventoryButtonItem>();
			Assert.Equal("item_1_1_puzzle3", slot.mItemInfo.mItemKey);
			Assert.Equal("1", slot.mCountLabel.text);

			// Touched again, it says there is nothing more.
			play.mPlayerObject.GetComponent<csCharacterController>().KeyPadMove("DOWN");
			Assert.Equal("text_1_1_9", play.GetTopPopup().mMessageLabel.text);
		}

		// 1_2's vase is a tile event on its own tile: Demian is offered it, Priscilla sees another text.
		[Fact]
		public void TheVaseOf1_2AnswersEachCharacter()
		{
			Assert.Contains("popup: text_1_2_4", FreshStart.Console("Demian", "1_2").Run("act csTileMap_1_2_Vase"));
			EngineLoop.Reset();
			Assert.Contains("popup: text_1_4_1", new PlayConsole("Priscilla", "1_2").Run("act csTileMap_1_2_Vase"));
		}

		[Fact]
		public void AnInventoryButtonUsesItsItemOnTheFacedTile()
		{
			csPlayGameController play = MakeScene("Demian");
			csGameInfoController info = play.GetComponent<csGameInfoController>();
			info.AddItemCount("item_1_1_holywater_vase", "1");
			info.AddItemCount("item_1_2_rusty_sword", "1");

			// Index 1 is the button whose use spends the sword, as the asserts below show. The
			// holy water stays, which is why the list holds a single item.
			Object.FindObjectsOfType<csInventoryButtonItem>()[1].ButtonAction();

			// The sword is spent, the door cut open, and two pages come before the get-item choice.
			Assert.Equal("", info.GetStringData("Get_item_1_1_puzzle3"));
			Assert.Equal("Y", info.GetStringData("Use_item_1_2_rusty_sword"));
			Assert.Single(info.GetItemList());
			Assert.False(Object.FindObjectOfType<csTileEvent_1_1_Wardrobe>().mHideObj.activeSelf);
			Assert.Equal("text_1_1_8", play.GetTopPopup().mMessageLabel.text);
			Click(play, 0);
			Assert.Equal("text_1_1_10", play.GetTopPopup().mMessageLabel.text);
			Click(play, 0);
			Assert.Equal(2, play.GetTopPopup().mButtonList.Count);
			// Button 1 declines the item, so the puzzle flag stays empty.
			Click(play, 1);
			Assert.Null(play.GetTopPopup());
			Assert.Equal("", info.GetStringData("Get_item_1_1_puzzle3"));
		}

		[Fact]
		public void PopupsShowInTurnAndCallBackOnceWhenTheyEnd()
		{
			csPlayGameController play = MakeScene("Demian");
			Recorder recorder = new GameObject("Recorder").AddComponent<Recorder>();

			// The four popups are queued and shown one at a time in call order. Each receiver is
			// called only when its own popup closes.
			play.ShowUserMessagePopup(new List<string> { "a", "b", "c" }, recorder, "Pages");
			play.ShowActionPopup(new List<string> { "x", "y", "z" }, recorder, "Choice");
			play.ShowPasswordPopup(3, recorder, "Code");
			play.ShowMessagePopup("no receiver", null, "Lost");

			Click(play, 0);
			Click(play, 0);
			Assert.Empty(recorder.mCalls);
			Assert.Equal("c", play.GetTopPopup().mMessageLabel.text);
			Click(play, 0);
			Assert.Equal(new[] { "Pages" }, recorder.mCalls);
			// In the three-button choice, button 2 reports RESULT "2".
			Click(play, 2);
			foreach (int digit in new[] { 0, 4, 7, 9 })
				Click(play, digit);
			// Button 10 confirms the code. Of the digits 0, 4, 7 and 9, only the first three count
			// for a length of 3, so the result is "047".
			Click(play, 10);
			Assert.Equal(new[] { "Pages", "Choice=2", "Code=047" }, recorder.mCalls);
			Assert.Equal("no receiver", play.GetTopPopup().mMessageLabel.text);
			Click(play, 0);
			Assert.Null(play.GetTopPopup());
			// The last popup had a null receiver, so closing it adds no call.
			Assert.Equal(3, recorder.mCalls.Count);
		}

		[Fact]
		public void CoverCentreMessageAndTimerCallBackAfterTheirGameTime()
		{
			csPlayGameController play = MakeScene("Demian");
			Recorder recorder = new GameObject("Recorder").AddComponent<Recorder>();

			// The timer is stopped before any time passes, so "Stopped" never arrives.
			play.ShowTimerUI(3, recorder, "Stopped");
			play.StopTimerUI();
			play.EnableBlackCoverUnderUI(recorder, "Black");
			play.ShowCenterMessageSingle("centre", recorder, "Centre");
			EngineLoop.Run(0.3f);
			Assert.Empty(recorder.mCalls);
			Assert.False(play.IsKeyPadActive());
			// The black cover calls back between 0.3 s and 0.6 s, and the keypad stays off until
			// then.
			EngineLoop.Run(0.3f);
			Assert.Equal(new[] { "Black" }, recorder.mCalls);
			Assert.True(play.IsKeyPadActive());
			EngineLoop.Run(3f);
			Assert.Equal(new[] { "Black", "Centre" }, recorder.mCalls);

			// With 2 seconds on the timer, the label reads "1" at 1.5 s and "TimeOut" arrives by
			// 2.5 s.
			play.ShowTimerUI(2, recorder, "TimeOut");
			EngineLoop.Run(1.5f);
			Assert.Equal("1", play.mTimerUIController.mTimeLabel.text);
			Assert.Equal(2, recorder.mCalls.Count);
			EngineLoop.Run(1f);
			Assert.Equal(new[] { "Black", "Centre", "TimeOut" }, recorder.mCalls);
		}

		[Fact]
		public void TheEndingControllerStoresTheEndingAndMovesToItsMap()
		{
			csPlayGameController play = MakeScene("Demian");
			// The Recorder on the current map catches what the map is told before it is removed.
			Recorder oldMapController = play.mCurrentMapObject.AddComponent<Recorder>();

			play.mEndingController.Listener("Demian_Ending_5");
			EngineLoop.Run(0.6f);

			Assert.Equal("Demian_Ending_5", play.GetComponent<csGameInfoController>().GetStringData("CURRENT_ENDING_STATE_LEVEL"));
			Assert.Equal(new[] { "RemoveDoneListener" }, oldMapController.mCalls);
			Assert.Equal(new Vector2(7, 1), play.mCurrentMapIndex);
			Assert.Equal("TileMap_7_1", play.mCurrentMapObject.name);
			Assert.Equal(new Vector2(13, 8), play.mPlayerObject.GetComponent<csCharacterController>().mCurrentIndex);
			// The old map object is gone from the scene, not just hidden.
			Assert.Null(GameObject.Find("TileMap_1_1"));
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void TheStorySaveIsPerCharacterAndLastsToTheNextRun()
		{
			string prefs = Path.GetTempFileName();
			csPlayGameController play = MakeScene("Demian", prefs);
			play.GetComponent<csGameInfoController>().SetStringData("Map_1_1_Flag", "Y");
			play.GetComponent<csGameInfoController>().AddItemCount("item_1_1_puzzle3", "1");

			play = MakeScene("Priscilla", prefs);
			Assert.Equal("", play.GetComponent<csGameInfoController>().GetStringData("Map_1_1_Flag"));
			Assert.Null(Object.FindObjectOfType<csInventoryButtonItem>());

			// The prefs are reloaded from the shared file, so Demian's flag and item below must
			// come from what was written there. Priscilla's scene above saw none of them.
			PlayerPrefs.Load();
			play = MakeScene("Demian", prefs);
			Assert.Equal("Y", play.GetComponent<csGameInfoController>().GetStringData("Map_1_1_Flag"));
			Assert.Equal("item_1_1_puzzle3", Object.FindObjectOfType<csInventoryButtonItem>().mItemNameLabel.text);
		}
	}
}
