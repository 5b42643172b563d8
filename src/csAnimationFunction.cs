/*
 * Forwards an animation event to the tile map controller as the "EnableBlackCoverUnderUI" message.
 */
using UnityEngine;

public class csAnimationFunction : MonoBehaviour {

    public csEventTileMapBase mTileController;

    void Start () {
	
	}
	
	void Update () {
	
	}
    
    public void EnableBlackCoverUnderUI()
    {
        mTileController.Listener("EnableBlackCoverUnderUI");
    }
}
