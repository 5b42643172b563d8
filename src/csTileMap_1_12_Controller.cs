/*
 * Once Map_1_9_Arrival is stored as Y, the map start clears the events on two tiles. The sound is
 * picked by character type as on map 1_11. Both Map_1_9_Arrival tags act only when that flag is Y:
 * one hands off to the ending controller, the other forces a map move.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_1_12_Controller : csEventTileMapBase 
{
    public csTileInfo mTile_11_1_Info;
    public csItemHaveEvent mTile_11_1_Event;
    public GameObject mTile_11_5_Obj;


    public override void CustomStart()
    {
        string value = mInfoController.GetStringData("Map_1_9_Arrival");

        // Each tile needs both parts cleared, the mHaveEvent flag and the event type. The second
        // tile is reached through its GameObject's components rather than direct fields.
        if (value == "Y")
        {
            mTile_11_1_Info.mHaveEvent = false;
            mTile_11_1_Event.mEventType = string.Empty;

            mTile_11_5_Obj.GetComponent<csTileInfo>().mHaveEvent = false;
            mTile_11_5_Obj.GetComponent<csItemHaveEvent>().mEventType = string.Empty;
        }

        if (mCharType == "Demian")
        {
            csBGMManager.PlayBGM("BGS_floor1_userthree_dmmmmdmddmmm");
        }
        else if (mCharType == "Priscilla")
        {
            csBGMManager.PlayBGM("BGM_floor_1");
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        // Base handling runs first for every tag. The two checks below then re-read the stored
        // flag, because the tag arriving is not enough on its own.
        base.Listener(_tag, _info);

        if (_tag == "Map_1_9_Arrival")
        {
            string value = mInfoController.GetStringData("Map_1_9_Arrival");

            if (value == "Y")
            {
                Debug.Log("PriscillaToSueEnding");
                mPlayController.mEndingController.Listener("Priscilla_Ending_1");
            }
        }
        else if (_tag == "Map_1_9_Arrival_RIGHT")
        {
            string value = mInfoController.GetStringData("Map_1_9_Arrival");

            if (value == "Y")
            {
                Debug.Log("PriscillaToSueEnding");
                // Same log text as the branch above, but this path moves the player instead of
                // calling the ending controller.
                mPlayController.CompulsionMapMove(new Vector2(1, 9), "DOWN", new Vector2(3, 4));
            }
        }

    }

}
