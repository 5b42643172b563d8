/*
 * A two-step doll blockade broken with the dagger. The first use hides the mHideObj pair and frees
 * this tile and the neighbouring mSideInfo tile without consuming the dagger. The next use
 * consumes it, hides the mUpDollObj pair, frees both tiles again and sets
 * Map_2_2_Donw_Doll_Anim_2, which the centre doll and the dial tile read.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileEvent_2_2_DownDoll : csEventObjectBase
{
	public csTileInfo mSideInfo;
	public List<GameObject> mHideObj = new List<GameObject>();
	public List<GameObject> mUpDollObj = new List<GameObject>();

	private csTileInfo mMyTileInfo;

	public override void CustomStart()
	{
		base.CustomStart();
		
		// The tile info is cached here, so ITEMUSE depends on CustomStart having run first.
		mMyTileInfo = this.gameObject.GetComponent<csTileInfo>();
	}
	
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			var lState = mInfoController.GetStringData("Use_item_2_1_dagger");
			if(lState != "Y")
			{
				csBGMManager.PlayEffect("sound_1_04_pierrot_laugh");	
				mPlayController.ShowMessagePopup(LO.String("text_2_2_1"), this, "TileAnim_1");
			}
		}
		else if(_tag == "TileAnim_1")
			mPlayController.ShowCharacterMessagePopup(LO.String("text_2_2_2"), "ui_gameplay_demian1_hate", this, "Not");
		else if(_tag == "ITEMUSE")
		{
			var lItem = _info["ITEM"];
			if(lItem == "item_2_1_dagger")
			{
				var lState = mInfoController.GetStringData("Map_2_2_Donw_Doll_Anim_1");
				if(lState != "Y")
				{
					csBGMManager.PlayEffect("sound_2_14_baby_scream");
					mPlayController.ShowCenterMessageSingle(LO.String("text_2_2_21"), this, "Not", "2");
					// Both lists need at least two entries, or the indexing throws.
					mHideObj[0].SetActive(false);
					mHideObj[1].SetActive(false);
					mMyTileInfo.mEnableMove = true;
					mMyTileInfo.mHaveEvent = false;
					mSideInfo.mEnableMove = true;
					mSideInfo.mHaveEvent = false;
					mInfoController.SetStringData("Map_2_2_Donw_Doll_Anim_1", "Y");
				}
				else
				{
					// The dagger leaves the inventory only at this second step.
					mInfoController.SubItemCount("item_2_1_dagger", "1");
					mUpDollObj[0].SetActive(false);
					mUpDollObj[1].SetActive(false);
					mMyTileInfo.mEnableMove = true;
					mMyTileInfo.mHaveEvent = false;
					mSideInfo.mEnableMove = true;
					mSideInfo.mHaveEvent = false;
					mInfoController.SetStringData("Map_2_2_Donw_Doll_Anim_2", "Y");
				}
			}
		}
    }
}
