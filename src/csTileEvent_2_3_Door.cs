/*
 * Makes the door respond to each character through stored flags. Demian hears the lock and sees a
 * closed message until the catcher room key has been used. Priscilla sees that message only after
 * taking the bat eye. Using the key sets its flag and retypes the attached csItemHaveEvent as a
 * DOOR event.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_3_Door : csEventObjectBase
{
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            if (mCharType == "Demian")
            {
                if (mInfoController.GetStringData("Use_item_2_2_catcher_room_key") != "Y")
                {
                    csBGMManager.PlayEffect("sound_0_19_door_lock_already");

                    mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), this, "Not");
                }
            }
            else if (mCharType == "Priscilla")
            {
                if (mInfoController.GetStringData("Get_item_2_6_bat_eye") == "Y")
                {
                    csBGMManager.PlayEffect("sound_0_19_door_lock_already");

                    mPlayController.ShowMessagePopup(LO.SysString("sys_event_close1"), this, "Not");
                }
            }
        }
        else if (_tag == "ITEMUSE")
        {
            string itemName = _info["ITEM"];
            if (itemName == "item_2_2_catcher_room_key")
            {
                mInfoController.SetStringData("Use_item_2_2_catcher_room_key", "Y");
                mInfoController.SubItemCount("item_2_2_catcher_room_key", "1");

                // A csItemHaveEvent must be on the same GameObject, or this line throws a
                // NullReferenceException.
                gameObject.GetComponent<csItemHaveEvent>().mEventType = "DOOR";
            }
        }
    }
}
