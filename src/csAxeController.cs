/*
 * Swings an axe along x between a fixed start of 0.8 and m_X_EndPos at mSpeed units per second,
 * pausing mTime seconds at each end through Invoke. It kills the player who stands on row mY_Index
 * within 0.21 of the axe horizontally.
 */
using UnityEngine;

public class csAxeController : MonoBehaviour 
{
	public float m_X_EndPos;
	public float mSpeed;
	public int mY_Index;
	public float mTime;

	private float m_X_StartPos = 0.8f;

	private csCharacterController mCharController;

	private bool mRight = true;
	private bool mIsPlay = true;

	private bool mSoundPlay = true;

	private void Start()
	{
		GameObject playGameController = GameObject.Find("PlayGameController");
		
		// Requires an object named PlayGameController in the scene, whose player object carries a
		// csCharacterController.
		mCharController = playGameController.GetComponent<csPlayGameController>().mPlayerObject.GetComponent<csCharacterController>();
	}

	private void Update()
	{
		if(mIsPlay)
		{
			// mSoundPlay starts true and is reset only at the right end. The sound therefore plays
			// on the first swing and at the start of each swing back to the left.
			if(mSoundPlay)
			{
				csBGMManager.PlayEffect("sound_3_11_218949_SOUNDDOGS_ax");

				mSoundPlay = false;
			}

			if(mRight)
			{
				Vector3 tPos = gameObject.transform.position;
				
				tPos.x += mSpeed * Time.deltaTime;
				
				// Clamps overshoot. With mSpeed 2 and a 0.02 s frame the step is 0.04, so x 2.98
				// with an end of 3.0 becomes 3.0 and movement stops until DirectionChange.
				if(tPos.x >= m_X_EndPos)
				{
					tPos.x = m_X_EndPos;

					Invoke("DirectionChange", mTime);
					
					mIsPlay = false;

					mSoundPlay = true;
				}
				
				transform.position = tPos;
			}
			else
			{
				Vector3 tPos = gameObject.transform.position;
				
				tPos.x -= mSpeed * Time.deltaTime;
				
				if(tPos.x <= m_X_StartPos)
				{
					tPos.x = m_X_StartPos;
					
					Invoke("DirectionChange", mTime);
					
					mIsPlay = false;
				}
				
				transform.position = tPos;
			}
		}

		// The hit test runs every frame, including while the axe is paused at an end. Example: axe
		// at 1.0 and player at 0.85 give a distance of 0.15, which is below 0.21, so the player
		// dies.
		if(mCharController.mCurrentIndex.y == mY_Index)
		{
			float x = transform.position.x - mCharController.gameObject.transform.position.x;

			if(x < 0)
			{
				x *= -1;
			}

			if(x < 0.21f)
			{
				mCharController.CharacterDie();
			}
		}
	}
	
	/// <summary>
	/// Called by Invoke after mTime seconds. It flips the direction and resumes movement.
	/// </summary>
	private void DirectionChange()
	{
		mRight = !mRight;
		
		mIsPlay = true;
	}
}
