/*
 * A doll tile with a rock-paper-scissors style game and item swaps. For Demian without the black
 * stone, ACTION leads through a confirm popup to a three-choice game. A loss kills the character,
 * a draw returns to the choice, and a win grants the black stone. Once Map_2_2_Donw_Doll_Anim_2 is
 * set, using the black stone trades it for the machete and plays a short dialog. Priscilla can
 * take the glove only after Map_2_2_Hide_Character is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_2_CenterDoll : csEventObjectBase
{
	/// <summary>
	/// Game writes this and GameEnd reads it. It stays empty until a round is played, and while
	/// empty GameEnd shows nothing.
	/// </summary>
	private string mGameResult = string.Empty;
	/// <summary>
	/// This is per instance and not saved, so only the first round on this component uses the
	/// weighted doll pick.
	/// </summary>
	private bool mFirstGame = true;

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			if(mCharType == "Demian")
			{
				csBGMManager.PlayEffect("sound_2_68_small_doll");
				// A set stone flag means the game was already won, and the text then depends on
				// whether the machete was obtained.
				var lBlackItem = mInfoController.GetStringData("Get_item_2_2_black_stone");
				if(lBlackItem != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_2_2_4"), this, "AskGame");
				}
				else if(lBlackItem == "Y")
				{
					var lMachete = mInfoController.GetStringData("Get_item_2_2_machete");
					if(lMachete != "Y") { mPlayController.ShowMessagePopup(LO.String("text_2_2_17"), this, "Not"); }
					else if(lMachete == "Y") { mPlayController.ShowMessagePopup(LO.String("text_2_2_30"), this, "Not"); }
				}
			}
			else if(mCharType == "Priscilla")
			{
				var lGlove = mInfoController.GetStringData("Get_item_2_2_glove");
				if(lGlove != "Y")
				{
					var lState = mInfoController.GetStringData("Map_2_2_Hide_Character");
					if(lState == "Y") { mPlayController.ShowMessagePopup(LO.String("text_2_2_41"), this, "Pr_AskGet"); }
					else { mPlayController.ShowMessagePopup(LO.String("text_2_2_43"), this, "Not"); }
				}
				else
					mPlayController.ShowMessagePopup(LO.String("text_2_2_42"), this, "Not");	
			}
			
		}
		else if(_tag == "AskGame")
		{
			var lMSG = new List<string>();
			lMSG.Add(LO.String("text_2_2_5"));
			lMSG.Add(LO.String("text_2_2_6"));
			mPlayController.ShowActionPopup(lMSG, this, "PlayGame");
		}
		else if(_tag == "PlayGame")
		{
			var lResult = _info["RESULT"];
			// Only the first option starts the game; the second ends the chain.
			if(lResult == "0") { mPlayController.ShowMessagePopup(LO.String("text_2_2_7"), this, "SelectGame"); }
		}
		else if(_tag == "SelectGame")
		{
			var lMSG = new List<string>();
			lMSG.Add(LO.String("text_2_2_8"));
			lMSG.Add(LO.String("text_2_2_9"));
			lMSG.Add(LO.String("text_2_2_10"));
			
			mPlayController.ShowActionPopup(lMSG, this, "ResultGame");
		}
		else if(_tag == "ResultGame")
		{
			var lResult = _info["RESULT"];
			
			
			
			if(mFirstGame)
			{
				// The int overload excludes the upper bound, so the roll is 0 to 9. Rolls 0 to 7
				// map to pick 1, 8 to pick 0 and 9 to pick 2, so pick 1 comes up eight times in
				// ten. A player choosing pick 2 therefore wins the first round with that chance,
				// since 2 beats 1.
				var lComputer = Random.RandomRange(0, 10);
				if(0 <= lComputer && lComputer <= 7)
					lComputer = 1;
				else if(lComputer == 8)
					lComputer = 0;
				else 
					lComputer = 2;
				
				mFirstGame = false;
				// RESULT is the index of the chosen entry among the three, which matches Game's
				// encoding.
				var lGame = Game(int.Parse(lResult), lComputer);
				mPlayController.ShowMessagePopup(lGame, this, "GameEnd");
			}
			else
			{
				// Later rounds, including replays after a draw, are uniform over 0, 1 and 2.
				var lComputer = Random.RandomRange(0, 3);
				var lGame = Game(int.Parse(lResult), lComputer);
				mPlayController.ShowMessagePopup(lGame, this, "GameEnd");
			}
		}
		else if(_tag == "GameEnd")
		{
			// This branches on the value Game just stored, while the popup showed the pairing
			// string Game returned.
			if(mGameResult == "L")
				mPlayController.ShowMessagePopup(LO.String("text_2_2_12"), this, "Lose");
			else if(mGameResult == "V")
				mPlayController.ShowMessagePopup(LO.String("text_2_2_11"), this, "Victory");
			else if(mGameResult == "D")
				mPlayController.ShowMessagePopup(LO.String("text_2_2_13"), this, "Draw");
		}
		else if(_tag == "Lose")
		{
			mPlayController.ShowMessagePopup(LO.String("text_2_2_16"), this, "CharacterDie");
		}
		else if(_tag == "CharacterDie")
		{
			csBGMManager.PlayEffect("sound_5_13_fade_in_fade_out");
			mCharController.CharacterDie("dis");
		}
		else if(_tag == "Victory")
		{
			mPlayController.ShowMessagePopup(LO.String("text_2_2_15"), this, "GetItem");
		}
		else if(_tag == "GetItem")
		{
			mInfoController.AddItemCount("item_2_2_black_stone", "1");
			mInfoController.SetStringData("Get_item_2_2_black_stone", "Y");
		}
		else if(_tag == "Draw")
		{
			// A draw loops back to SelectGame, so rounds repeat until there is a win or a loss.
			mPlayController.ShowMessagePopup(LO.String("text_2_2_14"), this, "SelectGame");
		}
		else if(_tag == "ITEMUSE")
		{
			// Item use does nothing until the second dagger step on the down doll has set this
			// flag.
			var lState = mInfoController.GetStringData("Map_2_2_Donw_Doll_Anim_2");
			if(lState == "Y")
			{
				var lItem = _info["ITEM"];
				if(lItem == "item_2_2_black_stone")
				{
					mInfoController.SubItemCount("item_2_2_black_stone", "1");
					mInfoController.SetStringData("Use_Map_2_2_item_2_2_black_stone", "Y");
					mPlayController.ShowMessagePopup(LO.String("text_2_2_26"), this, "GetItem_Machete");
				}
			}
		}
		else if(_tag == "GetItem_Machete")
		{
			// The machete is added and flagged while this message is still open, before the Msg
			// chain plays.
			mPlayController.ShowMessagePopup(LO.String("text_2_2_27"), this, "Msg_1");
			mInfoController.AddItemCount("item_2_2_machete", "1");
			mInfoController.SetStringData("Get_item_2_2_machete", "Y");
		}
		else if(_tag == "Msg_1")
		{
			csBGMManager.PlayEffect("sound_2_47_laugh2");
			mPlayController.ShowMessagePopup(LO.String("text_2_2_28"), this, "Msg_2");
		}
		else if(_tag == "Msg_2")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_2_2_29"), "ui_gameplay_demian1_basic", this, "Msg_3");
		}
		else if(_tag == "Msg_3")
		{
			csBGMManager.PlayEffect("sound_2_47_laugh2");
			mPlayController.ShowMessagePopup(LO.String("text_2_2_30"), this, "Msg_4");
		}
		else if(_tag == "Msg_4")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_2_2_31"), "ui_gameplay_demian1_upset", this, "Not");
		}
		else if(_tag == "Pr_AskGet")
		{
			var lMSG = new List<string>();
			lMSG.Add(LO.SysString("sys_event_item_get"));
			lMSG.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(lMSG, this, "Pr_GetItem");	
		}
		else if(_tag == "Pr_GetItem")
		{
			var lResult = _info["RESULT"];
			// The first option takes the glove; any other choice leaves it for a later visit.
			if(lResult == "0")
			{	
				mInfoController.AddItemCount("item_2_2_glove", "1");
				mInfoController.SetStringData("Get_item_2_2_glove", "Y");
			}
		}
    }

	/// <summary>
	/// Both picks are encoded 0, 1, 2 in the order of the three popup entries. Sets mGameResult
	/// from the player's side. Out-of-range input returns an empty string and leaves mGameResult
	/// unchanged.
	/// </summary>
	private string Game(int _playerPick, int _dollPick)
	{
		// Pick p beats pick (p + 2) % 3 and loses to (p + 1) % 3: 0 beats 2, 1 beats 0 and 2 beats
		// 1. The returned pairing lists the player's pick first.
		if(_playerPick == 0)
		{
			if(_dollPick == 0) { mGameResult = "D"; return "가위 VS 가위"; }
			else if(_dollPick == 1) { mGameResult = "L"; return "가위 VS 바위"; }
			else if(_dollPick == 2) { mGameResult = "V"; return "가위 VS 보"; }
		}
		else if(_playerPick == 1)
		{
			if(_dollPick == 0) { mGameResult = "V"; return "바위 VS 가위"; }
			else if(_dollPick == 1) { mGameResult = "D"; return "바위 VS 바위"; }
			else if(_dollPick == 2) { mGameResult = "L"; return "바위 VS 보"; }
		}
		else if(_playerPick == 2)
		{
			if(_dollPick == 0) { mGameResult = "L"; return "보 VS 가위"; }
			else if(_dollPick == 1) { mGameResult = "V"; return "보 VS 바위"; }
			else if(_dollPick == 2) { mGameResult = "D"; return "보 VS 보"; }
		}
		
		return string.Empty;
	}
}
