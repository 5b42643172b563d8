using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scripted walks of a character (the player or an NPC) over the map's tiles: MoveAndShowDirection
/// walks the A* path at mSpeed tiles a second, faces the given direction and calls back once.
/// Walking shows the direction trigger ("UP"), standing "UP_idle".
/// </summary>
public class csCharacterNav : MonoBehaviour
{
	public csTileController mTileController;
	public GameObject mStartPosition;
	public csCharacterController mPlayerController;
	public float mSpeed = 4f;
	public Animator mAnimator;

	private bool mIsWalk = false;
	private bool mHaveIndex = false;
	private Vector2 mCurrentIndex;
	private List<GameObject> mPath;
	private string mWalkDirection;
	private string mDirection;
	private csEventReceiver mReceiver;
	private string mTag;

	void Update()
	{
		if (mIsWalk == false)
		{
			return;
		}

		if (mPath.Count > 0)
		{
			GameObject _tile = mPath[0];
			Vector3 _pos = this.transform.position;
			Vector3 _goal = new Vector3(_tile.transform.position.x, _tile.transform.position.y, _pos.z);

			string _dir = GetDirection(_goal - _pos);
			if (_dir != mWalkDirection)
			{
				mWalkDirection = _dir;
				SetCharAnimState(_dir);
			}

			this.transform.position = Vector3.MoveTowards(_pos, _goal, mSpeed * Time.deltaTime);
			if (this.transform.position == _goal)
			{
				csTileInfo _info = _tile.GetComponent<csTileInfo>();
				mCurrentIndex = new Vector2(_info.mTileIndexX, _info.mTileIndexY);
				if (GetController() != null)
				{
					mPlayerController.mCurrentIndex = mCurrentIndex;
				}
				mPath.RemoveAt(0);
			}
			return;
		}

		// Arrived: face the direction asked for, then report once.
		mIsWalk = false;
		SetCharAnimState(mDirection + "_idle");
		if (GetController() != null)
		{
			mPlayerController.mCharacterDirection = mDirection;
			mPlayerController.mCurrCharDirection = mDirection;
		}
		if (mReceiver != null)
		{
			mReceiver.Listener(mTag);
		}
	}

	/// <summary>
	/// Walks from where the character stands (mStartPosition for an NPC at first, the player's
	/// mCurrentIndex when there is no start tile) to _tile. With no way there it only turns.
	/// </summary>
	public void MoveAndShowDirection(Vector2 _tile, string _dir, csEventReceiver _receiver, string _tag)
	{
		if (mStartPosition == null)
		{
			mCurrentIndex = GetController().mCurrentIndex;
		}
		else if (mHaveIndex == false)
		{
			csTileInfo _info = mStartPosition.GetComponent<csTileInfo>();
			mCurrentIndex = new Vector2(_info.mTileIndexX, _info.mTileIndexY);
		}
		mHaveIndex = true;

		csTileController _tiles = mTileController;
		if (_tiles == null)
		{
			// The player's own nav: the tiles of the map it is on now.
			_tiles = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>().mCurrentMapObject.GetComponent<csTileController>();
		}

		mPath = _tiles.FindPath(mCurrentIndex, _tile, "CharacterNav_" + GetInstanceID());
		if (mPath == null)
		{
			mPath = new List<GameObject>();
		}

		mWalkDirection = null;
		mDirection = _dir;
		mReceiver = _receiver;
		mTag = _tag;
		mIsWalk = true;
	}

	public void SetCharAnimState(string _state)
	{
		if (mAnimator == null)
		{
			mAnimator = this.gameObject.GetComponentInChildren<Animator>();
		}
		mAnimator.SetTrigger(_state);

		if (GetController() != null)
		{
			mPlayerController.mCurrentCharState = _state;
		}
	}

	csCharacterController GetController()
	{
		if (mPlayerController == null)
		{
			mPlayerController = this.gameObject.GetComponentInChildren<csCharacterController>(true);
		}
		return mPlayerController;
	}

	internal static string GetDirection(Vector3 _delta)
	{
		if (Mathf.Abs(_delta.x) > Mathf.Abs(_delta.y))
		{
			return _delta.x > 0 ? "RIGHT" : "LEFT";
		}
		return _delta.y > 0 ? "UP" : "DOWN";
	}
}
