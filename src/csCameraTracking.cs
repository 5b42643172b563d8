/*
 * Moves the camera object toward mTargetObject every frame and can animate the child camera's
 * orthographic size, notifying a csEventReceiver when either change finishes. ChangeTarget
 * switches to a constant-speed approach that reports arrival; otherwise the camera eases toward
 * the target. ChangeTarget and ChangeCameraSize share mListener and mTag, so a later call replaces
 * the earlier callback and the first change to finish consumes it. Nothing moves or resizes while
 * mTargetObject is null.
 */
using UnityEngine;

public class csCameraTracking : MonoBehaviour {

    public GameObject mTargetObject;
    public GameObject mCamera;
	public Camera mTargetCamera;

    public float mSpeed = 1.0f;
    public float mSizeSpeed = 1.0f;

    public Animator mAnimator;

    public bool mIsChanging;
    public bool mIsSizeChanging;

    public csEventReceiver mListener;
    public string mTag = string.Empty;
    public float mTimeSizeOffset = 1.0f;
    public float mCurrentCameraSize = 2.0f;
    public float mMoveToSize = 2.0f;

    public GameObject mMaskBaseObject;
    
	void Start () {

        mAnimator.SetTrigger("default");

        // Needs a Camera on mCamera or one of its children; its starting orthographicSize becomes
        // where the size lerp begins.
        mTargetCamera = mCamera.GetComponentInChildren<Camera>();

        mCurrentCameraSize = mTargetCamera.orthographicSize;
	}
	
	void Update ()
    {
        if(mTargetObject != null)
        {
            if(mIsChanging == true)
            {
                // MoveTowards steps at most Time.deltaTime * mSpeed units, so mSpeed is in units
                // per second; z is pinned to -10.
                Vector2 tempPos =  Vector2.MoveTowards(new Vector3(transform.position.x,transform.position.y),
                                      new Vector3(mTargetObject.transform.position.x,mTargetObject.transform.position.y),
                                      Time.deltaTime * mSpeed);
                transform.position = new Vector3(tempPos.x,tempPos.y,-10);

                float tempDis = Vector2.Distance(transform.position, mTargetObject.transform.position);

                // Arrives within 0.1 units. The move and the listener are cleared before it is called
                // so that a ChangeTarget made inside the callback is kept.
                if (tempDis < 0.1f)
            
                {
                    mIsChanging = false;
                    if(mListener != null)
                    {
                        csEventReceiver tempListner = mListener;
                        string tempEventTag = mTag;

                        mListener = null;
                        mTag = string.Empty;

                        tempListner.Listener(tempEventTag);
                    }
                }
            }
            else
            {
                // With no pending move the camera covers 10% of the remaining distance each frame,
                // so the easing rate depends on frame rate.
                Vector2 tempPos =  Vector2.Lerp(transform.position,
                                      mTargetObject.transform.position,
                                      0.1f);
                transform.position = new Vector3(tempPos.x,tempPos.y,-10);
            }

            if (mIsSizeChanging == true)
            {
                // Finishing needs both this 0.01 closeness and a listener; with no listener the
                // flag stays set and the lerp keeps running.
                float tempDis = Mathf.Abs(Mathf.Abs(mCurrentCameraSize) - Mathf.Abs(mMoveToSize));

                if (tempDis < 0.01f)

                {
                    if (mListener != null)
                    {
                        csEventReceiver tempListner = mListener;
                        string tempEventTag = mTag;

                        mListener = null;
                        mTag = string.Empty;
                        mIsSizeChanging = false;

                        tempListner.Listener(tempEventTag);
                        // Returning skips this frame's lerp step.
                        return;
                    }
                }
                
                
                // Example: size 2, target 4, Time.deltaTime * mSizeSpeed = 0.1 gives 2.2, then
                // 2.38; each step closes that fraction of the gap.
                mCurrentCameraSize = Mathf.Lerp(mCurrentCameraSize, mMoveToSize, Time.deltaTime * mSizeSpeed); 

                mTargetCamera.orthographicSize = mCurrentCameraSize;
            }
            
 
        }
    }

    /// <summary>
    /// Runs after Update, so the mask follows this frame's camera position; mMaskBaseObject must be
    /// assigned.
    /// </summary>
    void LateUpdate()
    {
        if(mMaskBaseObject.activeSelf == true)
            mMaskBaseObject.transform.position = new Vector3(transform.position.x, transform.position.y, -30);
    }

    public void CameraPositionToTarget()
    {
        transform.position = new Vector3(mTargetObject.transform.position.x, mTargetObject.transform.position.y, -10);
    }

    public void ShakeAnimation()
    {
        mAnimator.SetTrigger("shake");
    }
    public void ShakeAnimationWeak()
    {
        mAnimator.SetTrigger("shake_weak");
    }
    /// <summary>
    /// _tag defaults to null, so the arrival callback may receive a null tag.
    /// </summary>
    public void ChangeTarget(GameObject _target,
        float _speed = 20.0f,csEventReceiver _listener = null,string _tag = null)
    {
        mSpeed = _speed;
        mTargetObject = _target;
        mIsChanging = true;
        mListener = _listener;
        mTag = _tag;

    }
    public void ChangeCameraSize(float _size, float _speed, csEventReceiver _listener = null, string _tag = "")
    {
         mIsSizeChanging = true;
         mMoveToSize = _size;
         mSizeSpeed = _speed;
         mListener = _listener;
         mTag = _tag;
    }
    public void SetOldMode(bool _enable)
    {

    }
}
