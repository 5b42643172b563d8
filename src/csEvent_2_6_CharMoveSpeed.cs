/*
 * Watches the player's tile index every frame and, when it jumps two or more tiles from the index
 * last recorded while the character was idle, plays a scream, hides the keypad and schedules a
 * death sequence. That sequence is a chain of callbacks. CharDie turns the tracking camera to the
 * monster eye. Listener then swaps the eye objects and zooms on Camera_Target_Changed_1, and on
 * CameraSizeChanged plays the cry, shakes the screen and kills the character. Other tile events
 * call CharDie directly to reuse the same sequence.
 */
using UnityEngine;
public class csEvent_2_6_CharMoveSpeed : csEventReceiver
{

    public csTileMap_2_6_Controller mTileController;
    public GameObject mMonsterEye;
    public GameObject mMonsterShowEye;

    private GameObject mTrackingCam;
    private csCameraTracking mTrackingCom;
    private Camera mCarmera;
    private csCharacterController mCharController;
    public bool mIsUpdate = true;

    private Vector2 mCurrentPosIndex = Vector2.zero;
    
    private Vector2 mAgoPosIndex = Vector2.zero;

    // Use this for initialization
    void Start()
    {
        mTrackingCam = GameObject.Find("TrackingCameraBase");
        mTrackingCom = mTrackingCam.GetComponent<csCameraTracking>();
        mCarmera = mTrackingCam.GetComponentInChildren<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (mIsUpdate == true)
        {
            // The character controller is looked up on the first active frame, and both indices
            // start equal, so no jump is seen on that frame.
            if (mCharController == null)
            {
                mCharController = mTileController.mPlayController.mPlayerObject.GetComponent<csCharacterController>();
                // 일단 초기값 셋팅
                mCurrentPosIndex = mCharController.mCurrentIndex;

                mAgoPosIndex = mCurrentPosIndex;
            }
            // 계속 위치를 가져온다.
            mCurrentPosIndex = mCharController.mCurrentIndex;
            // While mIsPlayerMove is 20 or more, the else branch keeps the previous index equal to
            // the current one, so no distance builds up during that time.
            if (mCharController.mIsPlayerMove < 20)
            {
                // 기존 포지션과 현재의 포지션이 다르면 이동한걸로 체킹

                if (mAgoPosIndex != mCurrentPosIndex)
                {
                    // 타일 이동 거리
                    float distance = Vector2.Distance(mAgoPosIndex, mCurrentPosIndex);
                    
                    // 거리가 1 블럭 이상이면 글리치로 간주하고 보스 이벤트 시작
                    if (distance >= 2)
                    {
						// 글리치 보스 소리 재생
						AudioController.Play("sound_5_83_dragon_scream");
						
                        // Reached when the distance is at least 2. A step from (3,4) to (5,4)
                        // gives 2 and triggers; one tile, (3,4) to (4,4), gives 1, and a diagonal
                        // to (4,5) gives about 1.41, so neither of those triggers.
                        mTileController.mPlayController.HideKeyPad();

                        // The watch stops here, so the death starts once.
                        Invoke("CharDie", 0.5f);
                        mIsUpdate = false;
                    }
                    // 몇몇가지 조건이 맞으면 터치 가능한 타일로 간주하고
                    // 기존 포지션을 현재 포지션으로 변경.
                    if (mCharController.mCurrentCharState == "UP_idle" ||
                        mCharController.mCurrentCharState == "DOWN_idle" ||
                        mCharController.mCurrentCharState == "LEFT_idle" ||
                        mCharController.mCurrentCharState == "RIGHT_idle")
                    {
                        // The previous index advances only in one of the four idle states, so
                        // during a walk it stays at the last idle tile. Covering two tiles before
                        // going idle again therefore measures as 2.
                        mAgoPosIndex = mCurrentPosIndex;
                    }
                }
            }
            else
            {
                mCurrentPosIndex = mCharController.mCurrentIndex;
                mAgoPosIndex = mCurrentPosIndex;
            }
        }
    }

    public void CharDie()
    {
        csCameraTracking tracking = mTileController.mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
        // Listener handles the Camera_Target_Changed_1 tag passed here to continue the sequence.
        tracking.ChangeTarget(mMonsterEye,20f, this, "Camera_Target_Changed_1");
    }
    public override void Listener(string _tag = "", System.Collections.Generic.Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "Camera_Target_Changed_1")
        {
            csBGMManager.PlayEffect("sound_2_29_monster_eye");
			
			// The plain eye is hidden and the showing eye enabled in its place before the zoom
			// starts.
			mMonsterEye.SetActive(false);
            mMonsterShowEye.SetActive(true);
			
            csCameraTracking tracking = mTileController.mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
            // The CameraSizeChanged tag given to the zoom leads to the final branch below.
            tracking.ChangeCameraSize(0.4f, 4, this, "CameraSizeChanged");

        }
        else if (_tag == "CameraSizeChanged")
        {
            // monste 소리로 체인지
			csBGMManager.PlayEffect("sound_2_28_monster_cry");

			mTileController.mPlayController.ShakeScreen(false);

			// 캐릭터 죽음 처리
			if (mCharController == null)
			{
				// CharDie can be reached from other tile events before Update has ever looked up
				// the controller, so it is fetched here if still null.
				mCharController = mTileController.mPlayController.mPlayerObject.GetComponent<csCharacterController>();
			}

            mCharController.CharacterDie("Default", 0.5f);
        }
    }
}
