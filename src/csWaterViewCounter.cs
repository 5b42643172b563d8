using UnityEngine;

public class csWaterViewCounter : MonoBehaviour {
	public UILabel mCountLabel;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void ClockCheckRepeater()
	{
		
	}
	
	public void OnEnable()
	{
		// Cancel first so re-enabling never stacks a second repeating call; ticks start
		// immediately, then every second.
		CancelInvoke("ClockCheckRepeater");
		InvokeRepeating("ClockCheckRepeater", 0f, 1f);
	}
	
	public void OnDisable()
	{
		// Stops the ticks while hidden, since disabling alone does not cancel InvokeRepeating.
		CancelInvoke("ClockCheckRepeater");
	}
}
