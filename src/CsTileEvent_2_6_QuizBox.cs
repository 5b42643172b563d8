/*
 * Handles a box tile. Inspecting it plays a lock sound and shows a message that depends on the
 * character. When Demian uses the catcher room box key on it, mState decides the outcome: the key
 * is traded for the third-floor key, or the character dies.
 */
using UnityEngine;
using System.Collections.Generic;
public class csTileEvent_2_6_QuizBox : csEventObjectBase
{

	public csEvent_2_6_CharMoveSpeed mCharDieCom;

	public GameObject mHideBatObj;
	public GameObject mShowObj;

	/// <summary>
	/// Set per instance. Only the exact value "OK" makes the key use succeed; any other value,
	/// including empty, takes the death branch.
	/// </summary>
	public string mState = string.Empty;
	public string mMsgKey = string.Empty;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			csBGMManager.PlayEffect("sound_2_33_box_lock");

			if(mCharType == "Demian")
			{
				mPlayController.ShowMessagePopup(LO.String(mMsgKey), this, "Not");
			}
			else if(mCharType == "Priscilla")
			{
				mPlayController.ShowMessagePopup(LO.String("text_2_6_11"), this, "Not");
			}
		}
		else if(_tag == "ITEMUSE")
		{
			if(mCharType == "Demian")
			{
				string itemKey = _info["ITEM"];

				if(itemKey == "item_2_1_catcher_room_box_key")
				{
					csBGMManager.PlayEffect("sound_1_53_box_open2");

					// Example: with mState "OK" the box key count drops by one and
					// item_2_6_3floor_key rises by one, each with its own flag.
					if(mState == "OK")
					{
						mShowObj.SetActive(true);

						mInfoController.SubItemCount("item_2_1_catcher_room_box_key", "1");
						mInfoController.SetStringData("Use_item_2_1_catcher_room_box_key", "Y");
						mInfoController.AddItemCount("item_2_6_3floor_key", "1");
						mInfoController.SetStringData("Get_item_2_6_3floor_key", "Y");
					}
					else
					{
						// On the failing path the box key is neither consumed nor flagged as used,
						// and the keypad is hidden before the death call.
						mShowObj.SetActive(true);
						mPlayController.HideKeyPad();
						mCharDieCom.CharDie();
					}
				}
			}
		}

	}
}
