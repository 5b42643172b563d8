/*
 * Sets up map 6-3 from saved string flags, where only "Y" counts as set, then runs its hazards.
 * CustomStart toggles the river, flower, apple and blood objects and tile walkability. It starts
 * an earthquake shake loop if the Sue book flag is decided, and starts the thorn cycle. Listener
 * handles flower use, death, forced map moves and the end of the earthquake. CustomStart reuses
 * the Use_Flower branch so that a flower used earlier shows the same river state.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_6_3_Controller : csEventTileMapBase
{
	public Renderer mCloudMat;
	public csTileInfo mRiver_Info;
	public csTileInfo mFlower_4_8_info;
	public csTileInfo mTile_4_6_Info;

	public List<Animator> mThorn_Anim = new List<Animator> ();
	public List<csTileInfo> mThorn_Info = new List<csTileInfo> ();
	public List<Vector2> mThornPos = new List<Vector2> ();
	
	public GameObject mBoneObj;
	public GameObject mBlueRiverObj;
	public GameObject mPurpleRiverObj;
	public GameObject mFlowerObj;
	public GameObject mAppleObj;
	public GameObject mBloodObj;

	private int mIndex;
	/// <summary>
	/// Updated on every thorn switch to the mThornPos entry of the thorn just triggered.
	/// </summary>
	public Vector2 mCurrentThornPos = Vector2.zero;

	private string Get_item_6_1_water_shoe = string.Empty;

	#region implemented abstract members of csEventTileMapBase

	public override void CustomStart ()
	{
		mPlayController.DisableBlackCoverUnderUI (null, "Not");

		string Get_item_6_2_holy_leaf = mInfoController.GetStringData ("Get_item_6_2_holy_leaf");
		string Get_item_6_3_bone_piece = mInfoController.GetStringData ("Get_item_6_3_bone_piece");

		Get_item_6_1_water_shoe = mInfoController.GetStringData ("Get_item_6_1_water_shoe");
		string Use_item_6_4_cure_flower = mInfoController.GetStringData ("Use_item_6_4_cure_flower");
		string Get_item_6_3_life_flower = mInfoController.GetStringData ("Get_item_6_3_life_flower");

		string Use_item_6_5_blood_glass = mInfoController.GetStringData ("Use_item_6_5_blood_glass");
		string Get_item_6_3_forbidden_fruit = mInfoController.GetStringData ("Get_item_6_3_forbidden_fruit");

		string isSueSuccess = mInfoController.GetStringData ("Sue_book_success");

		// Only these two values start the earthquake; any other value leaves the map calm with
		// saving on. RemoveDoneListener turns saving back on.
		if (isSueSuccess == "Y" || isSueSuccess == "N") {
			csBGMManager.PlayEffect("sound_4_02_earthquake_cracking_stone");
			mPlayController.mTimerUIController.ResumeTimer(mPlayController, "SueBookStoryDie");
			ScreenShake ();
			mPlayController.mSaveState = false;
		}

		// Without the holy leaf, a timer of 5 starts, and its CharacterDie tag kills the character
		// through Listener.
		if (Get_item_6_2_holy_leaf != "Y") {
			mPlayController.ShowTimerUI(5, this, "CharacterDie");
		}

		if (Get_item_6_1_water_shoe == "Y") {
			mRiver_Info.mEnableMove = true;
		}
		
		if (Get_item_6_3_bone_piece == "Y") {
			mBoneObj.SetActive(false);
		}
		
		if (Use_item_6_4_cure_flower == "Y") {
			csBGMManager.PlayBGM("BGS_floor6_jdoe_dark1");
			Listener("Use_Flower");
		} else {
			csBGMManager.PlayBGM ("BGS_floor6_asmith_sea_magma");
			mCloudMat.material.mainTexture = Resources.Load("images/object/all/poison_cloud") as Texture;
		}
		
		if (Get_item_6_3_life_flower == "Y") {
			mFlower_4_8_info.mEnableMove = true;
			mFlowerObj.SetActive(false);
		}
		
		if (Use_item_6_5_blood_glass == "Y") {
			mBloodObj.SetActive(true);
			// The apple only appears if the fruit has not been taken yet; its tile becomes an
			// event tile that blocks movement.
			if (Get_item_6_3_forbidden_fruit != "Y") { 
				mTile_4_6_Info.mEnableMove = false;
				mTile_4_6_Info.mHaveEvent = true;
				mAppleObj.SetActive(true);
				mAppleObj.GetComponent<Animator>().SetTrigger ("Default");
			}
		}

		mThornSwitch ();
	}

	void ScreenShake()
	{
		mPlayController.ShakeScreen (true);
		// Reschedules itself, so the shake repeats every 0.2 seconds from the first call on.
		Invoke ("ScreenShake", 0.2f);
	}
	
	void mThornSwitch()
	{
		csBGMManager.PlayEffect("sound_1_54_thorn");

		// Integer Random.Range excludes the max, so the index runs from 0 to 10; mThorn_Anim and
		// mThornPos each need at least 11 entries.
		mIndex = Random.Range (0, 11);

		mThorn_Anim [mIndex].SetTrigger ("On");

		// Re-invokes itself each second, so one random thorn fires per second.
		Invoke ("mThornSwitch", 1);

		mCurrentThornPos = mThornPos [mIndex];
	}
	
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);
		
		if (_tag == "Use_Flower") {
			mRiver_Info.mEnableMove = true;
			mBlueRiverObj.SetActive(true);
			mPurpleRiverObj.SetActive(false);
		} else if (_tag == "Thorn") {
		} else if (_tag == "CharacterDie") {
			mCharController.CharacterDie("Default", 0.5f);
		} else if (_tag == "Move_6_4_Map") {
			mPlayController.CompulsionMapMove(new Vector2(6,4),"UP",new Vector2(13,26));
		} else if(_tag == "Move_6_2_MAp") {
			mPlayController.CompulsionMapMove(new Vector2(6,2),"DOWN",new Vector2(25,0));
		} else if (_tag == "RemoveDoneListener") {
			csBGMManager.StopEffect("sound_4_02_earthquake_cracking_stone");
			mPlayController.mSaveState = true;
		}
	}

	#endregion
}
