using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player on the map's tiles. A keypad press turns the player and steps one tile (at the
/// speed of the csCharacterNav beside it), touches the event of a blocked tile, or goes through a
/// door. A death starts the current map over from mPlayerStartTile.
/// </summary>
public class csCharacterController : MonoBehaviour
{
	public csPlayGameController mPlayController;
	public Vector2 mCurrentIndex;
	public GameObject mPlayerStartTile;
	public bool mIsEnable = true;
	public int mIsPlayerMove = 0;				// 1 while a keypad step is under way.
	public string mCurrentCharState = "DOWN_idle";
	public string mCharacterDirection = "DOWN";
	public string mCurrCharDirection = "DOWN";

	private GameObject mMoveTile = null;
	private bool mIsDie = false;
	private string mDieType;
	private string mStartDirection = "DOWN";
	private float mDefaultSpeed = 4f;

	void Update()
	{
		if (mMoveTile == null)
		{
			return;
		}

		csCharacterNav _nav = this.gameObject.GetComponent<csCharacterNav>();
		float _speed = _nav != null ? _nav.mSpeed : mDefaultSpeed;

		Vector3 _pos = this.transform.position;
		Vector3 _goal = new Vector3(mMoveTile.transform.position.x, mMoveTile.transform.position.y, _pos.z);
		this.transform.position = Vector3.MoveTowards(_pos, _goal, _speed * Time.deltaTime);

		if (this.transform.position == _goal)
		{
			GameObject _tile = mMoveTile;
			mMoveTile = null;
			mIsPlayerMove = 0;
			SetCharAnimStateCompulsionDirection("idle", mCharacterDirection);

			foreach (csEventPassTile _pass in _tile.GetComponents<csEventPassTile>())
			{
				_pass.Listener("PASSTILE");
			}
		}
	}

	csPlayGameController GetPlayController()
	{
		if (mPlayController == null)
		{
			mPlayController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
		}
		return mPlayController;
	}

	public void KeyPadMove(string _dir)
	{
		if (GetPlayController().IsKeyPadActive() == false || mIsEnable == false || mMoveTile != null)
		{
			return;
		}

		SetCharAnimStateCompulsionDirection("idle", _dir);

		GameObject _tile = GetFrontTile();
		if (_tile == null)
		{
			return;
		}

		csTileInfo _info = _tile.GetComponent<csTileInfo>();
		if (_info.mEnableMove)
		{
			mMoveTile = _tile;
			mCurrentIndex = new Vector2(_info.mTileIndexX, _info.mTileIndexY);
			mIsPlayerMove = 1;
			SetCharAnimState(_dir);
		}
		else if (_info.mHaveEvent)
		{
			csItemHaveEvent _event = _tile.GetComponent<csItemHaveEvent>();
			string _type = _event != null ? _event.mEventType : "EVENT";

			if (_type == "DOOR")
			{
				if (_event.mEventState == "LOCK")
				{
					mPlayController.ShowMessagePopup(LO.SysString(_event.mEventCurrentInfo), null, string.Empty);
				}
				else
				{
					mPlayController.CompulsionMapMove(_event.mMoveMap, _event.mMoveDirection, _event.mMoveTile);
				}
			}
			else if (_type == "EVENT")
			{
				foreach (csEventReceiver _receiver in _tile.GetComponents<csEventReceiver>())
				{
					_receiver.Listener("ACTION");
				}
			}
		}
	}

	/// <summary>
	/// The tile next to the player in the direction it faces (UP lowers the row), or null.
	/// </summary>
	public GameObject GetFrontTile()
	{
		Vector2 _front = mCurrentIndex;
		if (mCharacterDirection == "UP") _front.y -= 1;
		else if (mCharacterDirection == "DOWN") _front.y += 1;
		else if (mCharacterDirection == "LEFT") _front.x -= 1;
		else if (mCharacterDirection == "RIGHT") _front.x += 1;

		csTileController _tiles = GetPlayController().mCurrentMapObject.GetComponent<csTileController>();
		return _tiles.GetTile((int)_front.x, (int)_front.y);
	}

	public void PlaceOnTile(GameObject _tile, string _dir)
	{
		// One caller passes a state ("UP_idle") for the direction.
		string _direction = _dir.Split('_')[0];
		csTileInfo _info = _tile.GetComponent<csTileInfo>();

		CancelInvoke();
		mMoveTile = null;
		mIsPlayerMove = 0;
		mIsDie = false;
		mIsEnable = true;
		mStartDirection = _direction;

		this.transform.position = new Vector3(_tile.transform.position.x, _tile.transform.position.y, this.transform.position.z);
		mCurrentIndex = new Vector2(_info.mTileIndexX, _info.mTileIndexY);
		SetCharAnimStateCompulsionDirection("idle", _direction);
	}

	public void SetCharAnimStateCompulsionDirection(string _state, string _dir)
	{
		mCharacterDirection = _dir;
		mCurrCharDirection = _dir;
		SetCharAnimState(_dir + "_" + _state);
	}

	void SetCharAnimState(string _state)
	{
		mCurrentCharState = _state;
		Animator _animator = this.gameObject.GetComponentInChildren<Animator>();
		if (_animator != null)
		{
			_animator.SetTrigger(_state);
		}
	}

	public void CharacterDie()
	{
		CharacterDie("Default", 0f);
	}

	public void CharacterDie(string _type)
	{
		CharacterDie(_type, 0f);
	}

	/// <summary>
	/// Kills the player after _delay seconds ("Default" falls, "dis" vanishes); calls while dying
	/// do nothing. A second later the current map starts over at mPlayerStartTile.
	/// </summary>
	public void CharacterDie(string _type, float _delay)
	{
		if (mIsDie)
		{
			return;
		}
		mIsDie = true;
		mDieType = _type;
		Invoke("Die", _delay);
	}

	void Die()
	{
		mIsEnable = false;
		SetCharAnimState(mDieType == "dis" ? "dis" : "die");
		Invoke("Restart", 1f);
	}

	void Restart()
	{
		// The map starts over as a fresh entry: keypad on, the camera on the player, walking at its speed.
		GetPlayController().ShowKeyPad();
		mPlayController.SettingEnableKeyPad(true);
		mPlayController.mPlayerCamera.GetComponent<csCameraTracking>().mTargetObject = this.gameObject;
		csCharacterNav _nav = this.gameObject.GetComponent<csCharacterNav>();
		if (_nav != null)
		{
			_nav.mSpeed = mDefaultSpeed;
		}

		csTileInfo _info = mPlayerStartTile.GetComponent<csTileInfo>();
		GetPlayController().CompulsionMapMove(mPlayController.mCurrentMapIndex, mStartDirection, new Vector2(_info.mTileIndexX, _info.mTileIndexY));
	}
}
