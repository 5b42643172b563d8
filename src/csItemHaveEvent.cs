using UnityEngine;

/// <summary>
/// The event of a tile. "EVENT" sends ACTION to the tile's receivers, "DOOR" leads to mMoveMap
/// (or shows mEventCurrentInfo while mEventState is "LOCK"), "" does nothing.
/// </summary>
public class csItemHaveEvent : MonoBehaviour
{
	public string mEventType = "EVENT";
	public string mEventState = "UNLOCK";
	public string mEventCurrentInfo = string.Empty;

	// Where a door leads: map (floor, room), tile and the direction the player faces there.
	public Vector2 mMoveMap;
	public Vector2 mMoveTile;
	public string mMoveDirection = "DOWN";
}
