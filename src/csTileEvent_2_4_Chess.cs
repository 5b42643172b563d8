/*
 * Runs a chess-board puzzle: using the white king item opens the board, a tap snaps the king to a
 * cell, and one second later the tapped point decides win or lose. Listener routes every tag,
 * including those it hands to popups as callbacks. CustomStart must run first because it builds
 * the cell grid that RePosition and CheckPosition read, and it builds that grid only for Demian.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_4_Chess : csEventObjectBase
{
	public csItemHaveEvent mTile_9_0_Event;
    public GameObject mRedBgObj;
    /// <summary>
    /// Sixty-four cells at index row*8+column, where x and y are the left and right edges, z is the
    /// top and w is the bottom.
    /// </summary>
    private List<Vector4> mChessRect = new List<Vector4>();
    private int mIndex;
    private Vector3 mMousePos = Vector3.zero;

    public override void CustomStart()
    {
        base.CustomStart();

        if (mCharType == "Demian")
        {
            // Cell 0 spans x -1 to -0.75 and y 9.0 to 9.25, and each column or row adds 0.25, so
            // cell 28 spans x 0 to 0.25 and y 9.75 to 10.
            Vector4 cellRect = new Vector4(-1.0f, -0.75f, 9.25f, 9.0f);
            for (int i = 0; i < 8; ++i)
            {
                for (int j = 0; j < 8; ++j)
                {
                    mChessRect.Add(cellRect);
                    cellRect.x += 0.25f;
                    cellRect.y += 0.25f;
                }
                cellRect.z += 0.25f;
                cellRect.w += 0.25f;
                cellRect.x = -1.0f;
                cellRect.y = -0.75f;
            }
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if (_tag == "ACTION")
        {
            csBGMManager.PlayEffect("sound_2_21_chess");
            mPlayController.ShowMessagePopup(LO.String("text_2_4_11"), this, "Not");
        }
        else if (_tag == "ITEMUSE")
        {
            string itemKey = _info["ITEM"];

            if (itemKey == "item_2_1_white_king")
            {
                mPlayController.HideKeyPad();
                mInfoController.SubItemCount("item_2_1_white_king", "1");
                mInfoController.SetStringData("Use_item_2_1_white_king", "Y");
                // The third argument is the tag that the popup sends back to Listener.
                mPlayController.ShowMessagePopup(LO.String("text_2_4_12"), this, "ShowChess");
            }
        }
        else if(_tag == "ShowChess")
        {
            mPlayController.ShowChess(this);
        }
        else if(_tag == "ButtonActionListener")
        {
            csBGMManager.PlayEffect("sound_2_22_chess2");
            Touch touch = Input.GetTouch(0);
            mMousePos = mPlayController.mUiCamera.ScreenToWorldPoint(Input.mousePosition);
            mMousePos = mPlayController.mUiCamera.ScreenToWorldPoint(touch.position);
            Vector3 kingPosition = RePosition(mMousePos, 28);
            // The 0.05 lift touches only the point CheckPosition tests, since the king's cell is
            // already chosen.
            mMousePos = new Vector3(mMousePos.x, mMousePos.y + 0.05f, mMousePos.z);
            mPlayController.ShowKing(kingPosition);
            Invoke("CheckPosition", 1.0f);
        }
        else if (_tag == "Win")
        {
            csBGMManager.PlayEffect("sound_0_17_door_lock_open");
            mPlayController.HideChess();
            mPlayController.ShowMessagePopup(LO.SysString("sys_event_open2"), this, "Not");
            mInfoController.SetStringData("Success_Chess", "Y");
            mTile_9_0_Event.mEventState = "UNLOCK";
        }
        else if (_tag == "Lose")
        {
            csBGMManager.PlayEffect("sound_2_23_attack");
            mPlayController.HideChess();
            mRedBgObj.SetActive(true);
            mCharController.CharacterDie("Default", 0.5f);
        }
    }

    private void CheckPosition() 
    {
        // Cell 43 (x -0.25 to 0, y 10.25 to 10.5) is the one winning square.
        if (mChessRect[43].x < mMousePos.x && mChessRect[43].y >= mMousePos.x && mChessRect[43].z > mMousePos.y && mChessRect[43].w < mMousePos.y)
            Listener("Win");
        else
            Listener("Lose");
    }

    /// <summary>
    /// Steps from the start cell, by 1 sideways or 8 vertically, until a cell holds the point, and
    /// stores it in mIndex.
    /// </summary>
    private Vector3 RePosition(Vector3 _pos, int _index = 28)
    {
        if (mChessRect[_index].x < _pos.x && mChessRect[_index].y >= _pos.x && mChessRect[_index].z > _pos.y && mChessRect[_index].w <= _pos.y)
            mIndex = _index;
        else
        {
            if (mChessRect[_index].x >= _pos.x)
                RePosition(_pos, _index - 1);
            else
            {
                if (mChessRect[_index].y < _pos.x)
                    RePosition(_pos, _index + 1);
                else
                {
                    if (mChessRect[_index].z <= _pos.y)
                        RePosition(_pos, _index + 8);
                    else
                    {
                        if (mChessRect[_index].w >= _pos.y)
                            RePosition(_pos, _index - 8);
                    }
                }
            }
        }

        // Each recursion level returns from the final mIndex, for example cell 28 gives (0.1375,
        // 9.8625).
        return new Vector3(mChessRect[mIndex].x + 0.25f * 0.55f, mChessRect[mIndex].z - 0.25f * 0.55f);
    }
}
