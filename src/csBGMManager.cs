/// <summary>
/// Music and sound effects through AudioController. One music track plays at a time, and asking for
/// the playing track again does not restart it.
/// </summary>
public class csBGMManager
{
	static string mCurrentBGM = string.Empty;

	public static void PlayEffect(string _name)
	{
		AudioController.Play(_name);
	}

	public static void StopEffect(string _name)
	{
		AudioController.Stop(_name);
	}

	public static void PlayBGM(string _name)
	{
		if (_name == mCurrentBGM && AudioController.IsPlaying(_name))
			return;

		CompusionStopBGM();
		mCurrentBGM = _name;
		AudioController.Play(_name);
	}

	public static void CompusionStopBGM()
	{
		if (mCurrentBGM != string.Empty)
			AudioController.Stop(mCurrentBGM);
		mCurrentBGM = string.Empty;
	}
}
