/*
 * Plays a timed text reveal in two phases that share mIndex. First, every 0.5 s FirstLabelAnim
 * switches on the next of eleven label objects. Then SecondLabelAnim appends one character per
 * tick, at an interval that shrinks as mIndex grows. After the last tick the third object replaces
 * the first two, and the first scene is loaded 2 s later.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_3_LabelAnim : MonoBehaviour
{
	
	public GameObject mFirstObj;
	public GameObject mSecondObj;
	public GameObject mThirdObj;
	
	public List<GameObject> mFirstLabelLsit = new List<GameObject>();
	
	public UILabel mSecondLabel;
	
	int mIndex;
	
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating("FirstLabelAnim", 0.5f, 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void FirstLabelAnim()
	{
		csBGMManager.PlayEffect("sound_1_06_sting");
		
		mFirstLabelLsit[mIndex].SetActive(true);
		
		mIndex++;
		
		// Eleven calls turn on entries 0 to 10, so the list needs at least eleven items; mIndex is
		// not reset, so the second phase counts on from 11.
		if(mIndex==11)
		{
			CancelInvoke("FirstLabelAnim");
			mSecondObj.SetActive(true);
			// A start delay of 0 makes the first character appear on the same tick that the first
			// phase ends.
			InvokeRepeating("SecondLabelAnim", 0, 0.5f);
		}
		
	}
	
	void SecondLabelAnim()
	{
		csBGMManager.PlayEffect("sound_7_07_harha");
		
		mSecondLabel.text += "하";
		
		mIndex++;
		
		// Each call appends one character and adds one to mIndex, which enters this phase at 11,
		// so the label holds 109 appended characters (120 − 11) when this stop is reached.
		if(mIndex == 120)
		{
			CancelInvoke("SecondLabelAnim");
			mFirstObj.SetActive(false);
			mSecondObj.SetActive(false);
			mThirdObj.SetActive(true);
			
			this.Invoke("END",2.0f);
		}
		
		
		
		// Each speed step cancels the running repeat and starts a new one with a shorter period;
		// the 0.1 s delay is the gap before the first faster tick.
		if(mIndex==5) 
		{
			CancelInvoke("SecondLabelAnim");
			InvokeRepeating("SecondLabelAnim", 0.1f, 0.3f);
		} else if (mIndex==10) 
		{
			CancelInvoke("SecondLabelAnim");
			InvokeRepeating("SecondLabelAnim", 0.1f, 0.2f);
		} else if (mIndex==20) 
		{
			CancelInvoke("SecondLabelAnim");
			InvokeRepeating("SecondLabelAnim", 0.1f, 0.1f);
		} else if (mIndex==35) 
		{
			CancelInvoke("SecondLabelAnim");
			InvokeRepeating("SecondLabelAnim", 0.1f, 0.08f);
		} else if (mIndex==50) 
		{
			CancelInvoke("SecondLabelAnim");
			InvokeRepeating("SecondLabelAnim", 0.1f, 0.05f);
		}
	}
	
	void END()
	{
		// Build index 0 is the first scene in the build list.
		Application.LoadLevel(0);
	}
}
