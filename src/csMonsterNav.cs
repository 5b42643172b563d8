using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Chases the player over the map's tiles while enabled and mCharFollowStop is false: one A* step
/// at a time from mStartPosition, then onto the player's own position once on its tile.
/// mCurrentDirection ("UP", "DOWN", "LEFT", "RIGHT") is read by csMonsterDirection.
/// </summary>
public class csMonsterNav : MonoBehaviour
{
	public csTileController mTileController;
	public GameObject mStartPosition;
	public bool mCharFollowStop = false;
	public string mCurrentDirection = "DOWN";

	private float mMoveSpeed = 2f;
	private Vector2 mCurrentIndex;
	private GameObject mMoveTile;
	private csCharacterController mTarget;

	void Start()
	{
		csTileInfo _info = mStartPosition.GetComponent<csTileInfo>();
		mCurrentIndex = new Vector2(_info.mTileIndexX, _info.mTileIndexY);
		mTarget = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>().mPlayerObject.GetComponent<csCharacterController>();
	}

	void Update()
	{
		if (mCharFollowStop)
		{
			return;
		}

		if (mMoveTile == null)
		{
			List<GameObject> _path = mTileController.FindPath(mCurrentIndex, mTarget.mCurrentIndex, "MonsterNav_" + GetInstanceID());
			if (_path == null)
			{
				return;
			}
			if (_path.Count == 0)
			{
				MoveTo(mTarget.transform.position);
				return;
			}
			mMoveTile = _path[0];
		}

		if (MoveTo(mMoveTile.transform.position))
		{
			csTileInfo _info = mMoveTile.GetComponent<csTileInfo>();
			mCurrentIndex = new Vector2(_info.mTileIndexX, _info.mTileIndexY);
			mMoveTile = null;
		}
	}

	bool MoveTo(Vector3 _target)
	{
		Vector3 _pos = this.transform.position;
		Vector3 _goal = new Vector3(_target.x, _target.y, _pos.z);
		if (_goal != _pos)
		{
			mCurrentDirection = csCharacterNav.GetDirection(_goal - _pos);
		}
		this.transform.position = Vector3.MoveTowards(_pos, _goal, mMoveSpeed * Time.deltaTime);
		return this.transform.position == _goal;
	}
}
