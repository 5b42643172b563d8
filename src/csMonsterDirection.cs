/*
 * Each frame, while a player is assigned and mIsPlaying holds, measures the 2D distance to the
 * player and, when it is under mDistanceOffset and the player's controller is enabled, kills the
 * player once, either through mListener or directly, then plays the kill sound. It then passes the
 * navigation component's current direction to SetTrigger. The monster sound starts in Start and is
 * stopped on disable if still playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class csMonsterDirection : MonoBehaviour
{
	public GameObject mPlayerObject;
	public csMonsterNav mCharNav;
	public csMonsterNavAni mCharNavAni;
	public GameObject mMonsterSprite;
	public bool mSpecailDie;
	public csEventReceiver mListener;

	public bool mIsPlaying = true;
	/// <summary>
	/// Starts empty so the first non-empty direction always fires a trigger.
	/// </summary>
	public string mCurrentDirection = string.Empty;
	public string mMonsterKey = string.Empty;
	public float  mDistanceOffset = 0.1f;
	public string mPlayerKillSound = string.Empty;

	void Start()
	{
		if( mMonsterKey != string.Empty ) AudioController.Play( mMonsterKey );
		mCharNav     = this.gameObject.GetComponent<csMonsterNav>();
		mCharNavAni  = this.gameObject.GetComponent<csMonsterNavAni>();
	}

	void Update()
	{
		if( mPlayerObject != null && mIsPlaying )
		{
			// Vector2.Distance drops z, so depth does not affect the contact check.
			float distance = Vector2.Distance( this.gameObject.transform.position , mPlayerObject.transform.position );
			Debug.Log( "distance distance distance ---> " + distance );
			if( distance < mDistanceOffset )
			{
				csCharacterController chara = mPlayerObject.GetComponent<csCharacterController>();
				if( chara.mIsEnable )
				{
					// Cleared first so the kill runs only once; afterwards Update also stops
					// updating direction.
					mIsPlaying = false;

					if( mSpecailDie )
					{
						mListener.Listener( "CharacterDie" , null );
					}
					else
					{
						chara.CharacterDie( "Default" , 0.1f );
					}


					if( mPlayerKillSound != string.Empty ) AudioController.Play( mPlayerKillSound );
				}
			}

			// Prefers csMonsterNav; otherwise csMonsterNavAni must be present.
			if( mCharNav != null )
			{
				SetTrigger( mCharNav.mCurrentDirection );
			}
			else
			{
				SetTrigger( mCharNavAni.mCurrentDirection );
			}
		}
	}

	public void SetTrigger( string _direction )
	{
		// Fires only on change, so the Animator is not re-triggered every frame.
		if( _direction != mCurrentDirection )
		{
			mCurrentDirection = _direction;

			Animator ani = mMonsterSprite.GetComponent<Animator>();
			ani.SetTrigger( mCurrentDirection );
		}
	}

    public void OnDisable()
    {
        if (mMonsterKey != string.Empty)
        {
            if (AudioController.IsPlaying(mMonsterKey))
                AudioController.Stop(mMonsterKey);
        }
    }
    void OnDestroy()
    {
    }
}
