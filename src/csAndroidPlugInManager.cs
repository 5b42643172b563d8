using UnityEngine;

/// <summary>
/// The Android side of the game: opens links in other apps and shows the AdMob banner.
/// </summary>
public class csAndroidPlugInManager
{
	private static csAndroidPlugInManager _instance = null;

	public static csAndroidPlugInManager GetInstance()
	{
		if( _instance == null ) { _instance = new csAndroidPlugInManager(); }
		return _instance;
	}

	public void MoveOtherProcess( string _url )
	{
		Application.OpenURL( _url );
	}

	public void ShowAd_ADMOB_TOP()
	{
		BannerAd.ShowTop();
	}
}
