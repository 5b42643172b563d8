using UnityEngine;

/// <summary>
/// The on-screen countdown. It counts game seconds while its object is active and, when the time runs
/// out, hides itself and calls the listener once.
/// </summary>
public class csTimerUIController : MonoBehaviour
{
	// The time a resumed timer gets once the last one ran out (the chapter 6 escape).
	const float mFullTime = 60.0f;

	public UILabel mTimeLabel;
	public float mRemainTime = mFullTime;
	public csEventReceiver mListener;
	public string mTag = string.Empty;

	void Update()
	{
		mRemainTime -= Time.deltaTime;
		ShowTime();

		if (mRemainTime <= 0.0001f)
		{
			mRemainTime = mFullTime;
			gameObject.SetActive(false);
			if (mListener != null)
				mListener.Listener(mTag);
		}
	}

	/// <summary>
	/// Goes on counting the time left and calls _listener with _tag when it runs out.
	/// </summary>
	public void ResumeTimer(csEventReceiver _listener, string _tag)
	{
		mListener = _listener;
		mTag = _tag;
		ShowTime();
		gameObject.SetActive(true);
	}

	// Whole seconds left, rounded up.
	void ShowTime()
	{
		mTimeLabel.text = ((int)System.Math.Ceiling(Mathf.Max(mRemainTime - 0.0001f, 0f))).ToString();
	}
}
