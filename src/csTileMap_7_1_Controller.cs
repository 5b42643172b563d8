/*
 * Starts the scripted scene for map 7-1 by reading the stored ending state and handing off to one
 * of three receivers. A BGM key is played first. For each recognised state, the black cover is
 * lifted and, after 0.5 s, a small method named in Invoke sends a start tag to mDemian, mSue or
 * mPriscilla. An unrecognised state plays only the BGM, and the cover stays as it is.
 */
using UnityEngine;


public class csTileMap_7_1_Controller : csEventTileMapBase
{
    public csEventReceiver mDemian = null;
    public csEventReceiver mSue = null;
    public csEventReceiver mPriscilla = null;

    public override void CustomStart()
    {
        string state = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");

        // This runs before the state checks, so the BGM plays for every state, including ones that
        // match no branch.
        csBGMManager.PlayBGM("BGS_robinhood76_thunde");
        if (state == "PROLOGUE_DEMIAN")
        {
            mPlayController.DisableBlackCoverUnderUI(null, "Not");
            Invoke("DemianProStart", 0.5f);
        }
        else if (state == "Demian_Ending_2")
        {
            csBGMManager.PlayBGM("BGS_robinhood76_thunde");

            mPlayController.DisableBlackCoverUnderUI(null, "Not");
            Invoke("Demian_Ending_2", 0.5f);
        }
        else if (state == "Demian_Ending_3" || state == "Demian_Ending_5")
        {
            csBGMManager.PlayBGM("BGS_robinhood76_thunde");

            mPlayController.DisableBlackCoverUnderUI(null, "Not");
            Invoke("Demian_Ending_3", 0.5f);
        }
        else if (state == "PROLOGUE_SUE")
        {
            mPlayController.DisableBlackCoverUnderUI(null, "Not");
            Invoke("PROLOGUE_SUE_Start", 0.5f);
        }
        else if (state == "PROLOGUE_PRISCILLA")
        {
            mPlayController.DisableBlackCoverUnderUI(null, "Not");
            Invoke("PROLOGUE_PRISCILLA_Start", 0.5f);
        }
        else if (state == "Priscilla_Ending_3")
        {
            csBGMManager.PlayBGM("BGS_robinhood76_thunde");

            // The player is hidden before the scene starts, and the Priscilla script shows the
            // player again in "Priscilla_Ending_3_3".
            mPlayController.mPlayerObject.SetActive(false);
            
            mPlayController.DisableBlackCoverUnderUI(null, "Not");
            Invoke("Priscilla_Ending_3", 0.5f);
        }
    }

    /// <summary>
    /// Each of these methods is an Invoke target, so its name has to match the string passed to
    /// Invoke in CustomStart exactly.
    /// </summary>
    void DemianProStart()
    {
        mDemian.Listener("Demian_Pro_Start");
    }

    void Demian_Ending_2()
    {
        mDemian.Listener("Demian_Ending_2");
    }

    void Demian_Ending_3()
    {
        mDemian.Listener("Demian_Ending_3");
    }

    void PROLOGUE_SUE_Start()
    {
        mSue.Listener("PROLOGUE_SUE_Start");
    }

    void PROLOGUE_PRISCILLA_Start()
    {
        mPriscilla.Listener("PROLOGUE_PRISCILLA_Start");
    }
    void Priscilla_Ending_3()
    {
        mPriscilla.Listener("Priscilla_Ending_3");
    }
}
