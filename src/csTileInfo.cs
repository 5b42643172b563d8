using UnityEngine;

/// <summary>
/// One tile of a map: its column and row (row 0 at the top), whether it can be walked on and
/// whether touching it starts an event. Events flip both at run time.
/// </summary>
public class csTileInfo : MonoBehaviour
{
	public int mTileIndexX;
	public int mTileIndexY;
	public bool mEnableMove = true;
	public bool mHaveEvent = false;
}
