/*
 * Base for map event scripts. On Start it finds the object named PlayGameController, caches its
 * play and info controllers, the player's character controller and the character type, then calls
 * CustomStart. Update forwards to CustomUpdate every frame.
 */
using UnityEngine;

public class csEventTileMapBase : csEventReceiver 
{
    public GameObject mPlayObject;
    public csPlayGameController mPlayController;
    public csGameInfoController mInfoController;
    public csCharacterController mCharController;
    public string mCharType = string.Empty;

    // Use this for initialization
    void Start ()
    {
        mPlayObject = GameObject.Find("PlayGameController");
        mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>();
        mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
        mCharType = mPlayController.mCharType;

        // Called last so that overrides can use every field cached above.
        CustomStart();
    }
    
    // Update is called once per frame
    void Update ()
    {
        CustomUpdate();
    }

    public virtual void CustomStart()
    {

    }
    public virtual void CustomUpdate()
    {

    }
}
