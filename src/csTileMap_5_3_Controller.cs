/*
 * Picks a cutscene at scene start from the stored ending-state string. Each branch removes the
 * black cover, may change the background sound, and sends a start message to one event receiver,
 * either at once or after a delay through Invoke. Whatever the state, the player character is
 * hidden after 0.3 seconds.
 */
using UnityEngine;

public class csTileMap_5_3_Controller : csEventTileMapBase
{
	public csEventReceiver mAnimation_1;
	public csEventReceiver mDemianPro;
	public csEventReceiver mDemianEnding;
	public csEventReceiver mPriscillaEnding;
	
	public override void CustomStart()
	{
		// A state that matches no branch starts no cutscene, but the character is still hidden by
		// the call below.
		string EndingState = mInfoController.GetStringData("CURRENT_ENDING_STATE_LEVEL");
		
		// 에니메이션1 재생
		if (EndingState == "ANIMATION_1")
		{
			mPlayController.DisableBlackCoverUnderUI(this, "Not");
			mAnimation_1.Listener("Animation_1_Start");
		}
		// 에니메이션2 재생
		else if (EndingState == "ANIMATION_2")
		{
			// Invoke looks up the method by its string name, so renaming a method below silently
			// drops its delayed start.
			Invoke("Animation_2_Start", 0.5f);
			mPlayController.DisableBlackCoverUnderUI(this, "Not");
		}
		// 데미안 프롤로그 시작
		else if (EndingState == "PROLOGUE_DEMIAN")
		{
			csBGMManager.PlayBGM("BGS_soundartist_thunder002");
			mPlayController.DisableBlackCoverUnderUI(this, "Not");
			Invoke("PROLOGUE_DEMIAN", 0.5f);
		}
		// 데미안 굿 엔딩 시작
		else if (EndingState == "Demian_Ending_4")
		{
			csBGMManager.PlayBGM("BGM_littlerobotsoundfactory_ambience_hell");
			mPlayController.DisableBlackCoverUnderUI(this, "Not");
			Invoke("Demian_Ending_4", 3.0f);
		}
		// 프리실라 킬 엔딩 시작
		else if (EndingState == "Priscilla_Ending_1")
		{
			// In this branch the character is hidden at once instead of waiting for the 0.3-second
			// call.
			mCharController.gameObject.SetActive(false);
			csBGMManager.CompusionStopBGM();
			mPlayController.DisableBlackCoverUnderUI(this, "Not");
			Invoke("Priscilla_Ending_1", 0.5f);
		}
		
		// -> 플레이어 캐릭은 없어짐
		Invoke("CharacterSetActive", 0.3f);
	}
	
	void CharacterSetActive()
	{
		mCharController.gameObject.SetActive(false);
	}
	
	void Animation_2_Start()
	{
		mAnimation_1.Listener("Animation_2_Start");
	}
	
	void PROLOGUE_DEMIAN()
	{
		mDemianPro.Listener("Demian_Pro_Start");
	}
	
	void Demian_Ending_4()
	{
		// The ending receiver gets the same message that the prologue receiver uses.
		mDemianEnding.Listener("Demian_Pro_Start");
	}
	
	void Priscilla_Ending_1()
	{
		mPriscillaEnding.Listener("Priscilla_Ending_1");
	}
}
