/*
 * Runs the plant tile's event chain: each popup or cover call passes this object plus the next
 * tag, so its callback re-enters Listener at the next step. Behavior splits on mCharType: Demian
 * can be eaten or, after using the torch, take a room key; Priscilla can grow the plant with a
 * seed and then trade the doll-head arm. mInfoController "Y" flags record what was used or taken,
 * so a repeated ACTION picks up where the player left off.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_1_1_Plants : csEventObjectBase
{
	public GameObject mAttackObj;
	public GameObject mRedBgObj;
	public GameObject mShowObj;
	public GameObject mSmallObj;
	public GameObject mDefaultObj;
	
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		if (_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_1_10_monster");
			if (mCharType == "Demian")
			{
				// Without the torch flag, Demian goes to AskDie, where taking the item means
				// death.
				string torchUsed = mInfoController.GetStringData("Use_item_1_3_torchlight");
				if (torchUsed != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_1_1_11"), this, "AskDie");
				}
				else
				{
					string keyTaken = mInfoController.GetStringData("Get_item_1_1_room4_key");
					if (keyTaken != "Y")
					{
						// Direct recursive call, so the key prompt shows at once with no popup in
						// between.
						Listener("AskItem");
					}
					else
					{
						mPlayController.ShowMessagePopup(LO.String("text_1_1_6"), this, "Not");
					}
				}
			}
			else if (mCharType == "Priscilla")
			{
				string seedUsed = mInfoController.GetStringData("Use_item_1_4_flower_seed");
				if (seedUsed != "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_1_1_20"), this, "Not");
				}
				else
				{
					mPlayController.ShowMessagePopup(LO.String("text_1_1_21"), this, "Not");
				}
			}
		}
		else if (_tag == "AskDie")
		{
			if (mCharType == "Demian")
			{
				List<string> menuList = new List<string>();
				menuList.Add(LO.SysString("sys_event_item_get"));
				menuList.Add(LO.SysString("sys_event_nothing"));
				mPlayController.ShowActionPopup(menuList, this, "GetDie");
			}
		}
		else if (_tag == "GetDie")
		{
			// _info must hold "RESULT", or the Dictionary indexer throws; "0" is the first menu
			// entry, the item_get option added first in AskDie.
			string select = _info["RESULT"];
			if (select == "0")
			{
				csBGMManager.PlayEffect("sound_1_07_monster_eat");
				// mAttackObj needs an Animator for the "Attack" trigger.
				mAttackObj.SetActive(true);
				mAttackObj.GetComponent<Animator>().SetTrigger("Attack");
				mCharController.CharacterDie("Default", 0.5f);
				mRedBgObj.SetActive(true);
			}
		}
		else if (_tag == "ITEMUSE")
		{
			if (mCharType == "Demian")
			{
				// Any other item, or a missing torch, does nothing here.
				string item = _info["ITEM"];
				if (item == "item_1_3_torchlight")
				{
					csBGMManager.PlayEffect("sound_1_13_flame");
					mShowObj.SetActive(true);
					// The centered message's callback is AskItem, so using the torch leads
					// straight into the key offer.
					mPlayController.ShowCenterMessageSingle(LO.String("text_1_1_5"), this, "AskItem");
					mInfoController.SubItemCount("item_1_3_torchlight", "1");
					// Setting this flag sends later ACTION calls into the key branch instead of
					// AskDie.
					mInfoController.SetStringData("Use_item_1_3_torchlight", "Y");
				}
			}
			else if (mCharType == "Priscilla")
			{
				string item = _info["ITEM"];
				if (item == "item_1_4_flower_seed")
				{
					csBGMManager.PlayEffect("sound_3_67_plant_stem");
					mInfoController.SubItemCount("item_1_4_flower_seed", "1");
					mInfoController.SetStringData("Use_item_1_4_flower_seed", "Y");
					// The scene swap happens in the Pr_Plants_FadeOut callback, while the black
					// cover is up.
					mPlayController.EnableBlackCoverUnderUI(this, "Pr_Plants_FadeOut");
				}
				else if (item == "item_1_2_dollhead_arm")
				{
					string seedUsed = mInfoController.GetStringData("Use_item_1_4_flower_seed");
					// Before the seed flag is set, offering the arm does nothing and consumes
					// nothing.
					if (seedUsed == "Y")
					{
						csBGMManager.PlayEffect("sound_1_08_monster_eat2");
						mInfoController.SubItemCount("item_1_2_dollhead_arm", "1");
						mInfoController.SetStringData("Use_item_1_2_dollhead_arm", "Y");
						mPlayController.EnableBlackCoverUnderUI(this, "Pr_Plants_Arm");
					}
				}
			}
		}
		else if (_tag == "AskItem")
		{
			mPlayController.ShowMessagePopup(LO.String("text_1_1_7"), this, "AskGet");
		}
		else if (_tag == "AskGet")
		{
			List<string> menuList = new List<string>();
			menuList.Add(LO.SysString("sys_event_item_get"));
			menuList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(menuList, this, "GetItem");
		}
		else if (_tag == "GetItem")
		{
			string select = _info["RESULT"];
			// Any other choice leaves the flag unset, so the next ACTION offers the key again.
			if (select == "0")
			{
				mInfoController.AddItemCount("item_1_1_room4_key", "1");
				mInfoController.SetStringData("Get_item_1_1_room4_key", "Y");
			}
		}
		else if (_tag == "Pr_Plants_FadeOut")
		{
			// Replaces the small plant with the grown one, then lifts the cover with no further
			// step.
			mSmallObj.SetActive(false);
			mDefaultObj.SetActive(true);
			mPlayController.DisableBlackCoverUnderUI(this, "Not");
		}
		else if (_tag == "Pr_Plants_Arm")
		{
			// Start of a four-step chain: centered message, remove cover, popup, then character
			// line and rewards.
			mPlayController.ShowCenterMessageSingle(LO.String("text_1_1_16"), this, "Pr_Plants_Arm_1");
		}
		else if (_tag == "Pr_Plants_Arm_1")
		{
			mPlayController.DisableBlackCoverUnderUI(this, "Pr_Plants_Arm_2");
		}
		else if (_tag == "Pr_Plants_Arm_2")
		{
			mPlayController.ShowMessagePopup(LO.String("text_1_1_17"), this, "Pr_Plants_Arm_3");
		}
		else if (_tag == "Pr_Plants_Arm_3")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_1_1_18"), "ui_gameplay_priscilla2_basic", this, "Not");
			// The arm taken earlier is exchanged for two items, each with its own Get_ flag.
			mInfoController.AddItemCount("item_1_5_ugly_arm", "1");
			mInfoController.SetStringData("Get_item_1_5_ugly_arm", "Y");
			mInfoController.AddItemCount("item_1_1_dollhead", "1");
			mInfoController.SetStringData("Get_item_1_1_dollhead", "Y");
		}
	}
}
