/*
 * Spawns the young Demian for the prologue two seconds after the start tag and walks him into
 * place. It then runs a short message, fade and centered-text sequence that ends in a forced map
 * move. Listener dispatches by tag, and each popup, fade or move is given this object and the next
 * tag, so the steps run one after another. A separate "RemoveDoneListener" tag stops the
 * background music when the stored ending state is the prologue.
 */
using UnityEngine;
using System.Collections.Generic;//List<>사용시 임포트

public class csTileMap_5_3_DemianPro : csEventTileMapBase
{


    public GameObject mPro_StartPos;
    
    GameObject mDadObj;
    GameObject mDemianObj;
    /// <summary>
    /// Cached once in CustomStart; CreateDemian starts the walk only when it equals
    /// "PROLOGUE_DEMIAN".
    /// </summary>
    string mState = string.Empty;

    public override void CustomStart()
    {
        base.CustomStart();
        mState = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");

    }


    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if(_tag == "Demian_Pro_Start")
        {
            // Waits two seconds, then ProCharCreate runs CreateDemian.
            Invoke("ProCharCreate", 2);
        }
        else if(_tag == "Pro_Anim_1")
        {
            Debug.Log("Pro_Anim_1----------------------->");
            List<string> mess = new List<string>();
            mess.Add(LO.String("text_5_3_12"));
            mess.Add(LO.SysString("sys_event_c2"));
            mPlayController.ShowUserMessagePopup(mess, this, "Pro_Anim_2");
        }
        else if( _tag == "Pro_Anim_2")
        {
            mPlayController.EnableBlackCoverUnderUI(this,"Pro_Anim_3");
        }
        else if( _tag == "Pro_Anim_3")
        {
            List<string> _tempMessage = new List<string>();
            _tempMessage.Add(LO.String("text_7_1_2"));
            _tempMessage.Add(LO.String("text_7_1_3"));

            mPlayController.ShowCenterMessageMulti(_tempMessage, this, "Pro_Anim_4", "1");
        }
        else if(_tag == "Pro_Anim_4")
        {
            //여주로맵 남주로방으로 넘어감!
            mPlayController.CompulsionMapMove(new Vector2(7, 2), "UP", new Vector2(5f,6f));
        }
        else if(_tag == "RemoveDoneListener")
        {
            // Reads the state fresh at this point rather than using the cached mState.
            string _Ending_Data = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");

            if(_Ending_Data == "PROLOGUE_DEMIAN")
            {
                csBGMManager.CompusionStopBGM();
            }
        }
    }



    void ProCharCreate()
    {

        CreateDemian();

    }



    void CreateDemian()
    {
        // 플레이 컨트롤러 얻기
        csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();
        GameObject playerObject = playController.mPlayerObject;

        // 남자친구 - 만들기
        mDemianObj = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianBase");
        mDemianObj.GetComponentInChildren<Animator>().runtimeAnimatorController =
            Resources.Load("images/object_animation/character_demian/Anim/Demian_young_black") as RuntimeAnimatorController;
        mDemianObj.transform.parent = playController.mMapContainer.transform;

        // 놈이 참조할것들 넘기기
        csCharacterNav demianNavigator = mDemianObj.GetComponent<csCharacterNav>();
        demianNavigator.mTileController = gameObject.GetComponent<csTileController>();
        demianNavigator.mStartPosition = mPro_StartPos;

        mDemianObj.transform.position = mPro_StartPos.transform.position;

        // 컨트롤러 비활성화(플레이어 조작용임)
        mDemianObj.GetComponentInChildren<csCharacterController>().enabled = false;
        // The navigator gets the child Animator before SetCharAnimState is called below.
        demianNavigator.mAnimator = mDemianObj.GetComponentInChildren<Animator>();
        demianNavigator.SetCharAnimState("UP_idle");

        // In any other state Demian stays idle at mPro_StartPos and Pro_Anim_1 never fires.
        if (mState == "PROLOGUE_DEMIAN")
        {
            csBGMManager.PlayEffect("sound_7_04_cgeffex_dungeon_gates");
            demianNavigator.mPlayerController = mDemianObj.GetComponentInChildren<csCharacterController>();
            // Arrival at tile (5, 8) facing down calls Listener with "Pro_Anim_1", which starts
            // the rest of the chain.
            demianNavigator.MoveAndShowDirection(new Vector2(5, 8), "DOWN", this, "Pro_Anim_1");
        }

    }

}
