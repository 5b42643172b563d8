/*
 * Rebuilds a stone-and-box puzzle, the apple, an ending box and the following rat from saved
 * flags, for Demian only. The ending box reads csPlayerSecure rather than mInfoController. The
 * puzzle has two phases, split by whether the magic marble was taken. Before that, each used stone
 * shows its colored stone and both together open the box. After it, the scene depends on whether
 * the marble was put back.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class csTileMap_2_5_Controller : csEventTileMapBase
{
    /// <summary>
    /// Index 0 is the black stone and index 1 the red stone. The loops index mGrayStone with
    /// mColorStone.Count, so mGrayStone needs at least as many entries.
    /// </summary>
    public List<GameObject> mColorStone = new List<GameObject>();
    public List<GameObject> mGrayStone = new List<GameObject>();
    public GameObject mAppleObj;
    /// <summary>
    /// Three states, indexed 0 to 2; exactly one is made active by each branch.
    /// </summary>
    public List<GameObject> mBoxObj = new List<GameObject>();
    /// <summary>
    /// After the marble is taken, every message is set to text_2_5_7.
    /// </summary>
    public List<csEventInfoMessage> mStoneMsg = new List<csEventInfoMessage>();
    public GameObject mCloseEndingBox;
    public GameObject mOpenEndingBox;

    private GameObject mRatMonsterObject;

    public override void CustomStart() 
    {
        if (this.mCharType == "Demian")
        {
            csBGMManager.PlayBGM("BGM_floor2_vanturus_horror_game_menu");
            // This flag comes from csPlayerSecure, not from mInfoController like the other flags
            // here.
            string tEndingBox = csPlayerSecure.GetInstance().GetString("Demian_EndingBox_3");
            if (tEndingBox == "Y")
            {
                this.mCloseEndingBox.SetActive(false);
                this.mOpenEndingBox.SetActive(true);
            }

            string tApple = this.mInfoController.GetStringData("Get_item_2_5_red_apple");
            string tStoneState01 = this.mInfoController.GetStringData("Use_Map_2_5_item_2_2_black_stone");
            string tStoneState02 = this.mInfoController.GetStringData("Use_Map_2_5_item_2_3_red_stone");
            string tItemState = this.mInfoController.GetStringData("Get_Map_2_5_item_2_1_magic_marble");
            string tItemBoxOpen = this.mInfoController.GetStringData("Use_Map_2_5_item_2_1_magic_marble");
            string tMonster = this.mInfoController.GetStringData("Map_2_3_FollowMonster");
            if (tMonster == "Y")
            {
                this.CreateMonsterRat();
            }
            // Phase one, marble not yet taken: each used stone is shown independently.
            if (tItemState != "Y")
            {
                //-블랙스톤 올라옴
                if (tStoneState01 == "Y")
                {
                    this.mColorStone[0].SetActive(true);
                }
                //-레드스톤 올라옴
                if (tStoneState02 == "Y")
                {
                    this.mColorStone[1].SetActive(true);
                }
                //-상자 열기
                if (tStoneState01 == "Y" && tStoneState02 == "Y")
                {
                    // Black Y and red Y opens the box; with only one stone used, the box stays as
                    // set on the object.
                    this.mBoxObj[0].SetActive(false);
                    this.mBoxObj[1].SetActive(true);
                }
            }
            else
            {
                //-행어에 보석이 없는 경우
                if (tItemState == "Y")
                {
                    //-보석 상태 체크
                    if (tItemBoxOpen != "Y")
                    {
                        // Marble taken but not used: box state 2, and every stone is shown gray.
                        this.mBoxObj[0].SetActive(false);
                        this.mBoxObj[1].SetActive(false);
                        this.mBoxObj[2].SetActive(true);
                        for (int i = 0; i < this.mColorStone.Count; i++)
                        {
                            this.mColorStone[i].SetActive(false);
                            this.mGrayStone[i].SetActive(true);
                        }
                    }
                    else
                    {
                        // Marble used back: each colored stone shows only while its stone has not
                        // been taken again. For example, if black was taken and red not, stone 0
                        // hides and stone 1 shows.
                        string tState01 = this.mInfoController.GetStringData("Get_Map_2_5_item_2_2_black_stone");
                        string tState02 = this.mInfoController.GetStringData("Get_Map_2_5_item_2_3_red_stone");
                        for (int i = 0; i < this.mColorStone.Count; i++)
                        {
                            this.mColorStone[i].SetActive(false);
                            this.mGrayStone[i].SetActive(true);
                        }

                        //-블랙스톤 버튼
                        if (tState01 == "Y")
                        {
                            this.mColorStone[0].SetActive(false);
                        }
                        else
                        {
                            this.mColorStone[0].SetActive(true);
                        }
                        //-레드스톤 버튼
                        if (tState02 == "Y")
                        {
                            this.mColorStone[1].SetActive(false);
                        }
                        else
                        {
                            this.mColorStone[1].SetActive(true);
                        }
                        // The gray stones are reset after the loop turned them on, and the box
                        // returns to state 0.
                        this.mGrayStone[0].SetActive(false);
                        this.mGrayStone[1].SetActive(false);
                        this.mBoxObj[0].SetActive(true);
                        this.mBoxObj[1].SetActive(false);
                        this.mBoxObj[2].SetActive(false);
                    }

                    for (int i = 0; i < this.mStoneMsg.Count; i++)
                    {
                        this.mStoneMsg[i].mMessage = "text_2_5_7";
                    }
                }
            }

            if(tApple == "Y")
            {
                this.mAppleObj.SetActive(false);
            }
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if (_tag == "RemoveDoneListener")
        {
            this.mPlayController.mSaveState = true;
            csBGMManager.StopEffect("sound_2_10_rat_monster_walk");
        }
    }

    /// <summary>
    /// Rat re-created at the player's start tile on entry. It is skipped for non-Demian characters,
    /// after Map_3_Pyramid_State, or if this instance already has one.
    /// </summary>
    private void CreateMonsterRat()
    {
        string tMap3_Mummy = this.mInfoController.GetStringData("Map_3_Pyramid_State");
        if (tMap3_Mummy != "Y")
        {
            if (this.mCharType != "Demian") return;

            if (this.mRatMonsterObject != null)
            {
                return;
            }

            GameObject tPlayer = this.mPlayController.mPlayerObject;
            GameObject tStartTitle = this.mCharController.mPlayerStartTile;

            this.mRatMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("DemianRatDollBase");
            this.mRatMonsterObject.transform.parent = this.mPlayController.mMapContainer.transform;
            csCharacterController tController = tPlayer.GetComponent<csCharacterController>();
            csMonsterNav tNav = this.mRatMonsterObject.GetComponent<csMonsterNav>();
            tNav.mTileController = this.gameObject.GetComponent<csTileController>();
            tNav.mStartPosition = tStartTitle;
            this.mRatMonsterObject.transform.position = tNav.mStartPosition.transform.position;

            csMonsterDirection tMonsterDirection = this.mRatMonsterObject.GetComponent<csMonsterDirection>();
            tMonsterDirection.mPlayerObject = tPlayer;
            csBGMManager.PlayBGM("BGM_monster");
            csBGMManager.PlayEffect("sound_2_10_rat_monster_walk");
            this.mPlayController.mSaveState = false;
        }
    }
}
