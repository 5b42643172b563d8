using UnityEngine;

public class csEventTileMapStair : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
        // Plays as soon as the map loads, whatever character is being played.
        csBGMManager.PlayBGM("BGS_Stair_dark");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
