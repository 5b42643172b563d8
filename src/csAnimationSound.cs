using UnityEngine;

public class csAnimationSound : MonoBehaviour 
{
	public string mSoundName;
	
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}

	public void SoundPlay()
	{
#if !NO_SOUND_OBJ
		if (mSoundName == null) return;
#endif
	}
}
