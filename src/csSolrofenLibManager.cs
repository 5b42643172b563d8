using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Singleton that sends the cross-promotion view and click reports to the ad server. It survives
/// scene loads.
/// </summary>
public class csSolrofenLibManager : MonoBehaviour
{
	/// <summary>
	/// The ad server; its host is sent to the local stub server through http_proxy.
	/// </summary>
	public static string mServerAddress = "http://ad-server.example/ads";

	private static csSolrofenLibManager _instance = null;

	private void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	public static csSolrofenLibManager GetInstance()
	{
		if( _instance == null )
		{
			GameObject baseObj = new GameObject("SolrofenLibManager");
			_instance = baseObj.AddComponent<csSolrofenLibManager>();
		}
		return _instance;
	}

	/// <summary>
	/// View report.
	/// </summary>
	public void CheckStatusServer_Call( string _pid, string _kind )
	{
		StartCoroutine( SendStatus( "call", _pid, _kind, null ) );
	}

	/// <summary>
	/// Click report; _done runs once the server has answered.
	/// </summary>
	public void CheckStatusServer_Click( string _pid, string _kind, Action _done )
	{
		StartCoroutine( SendStatus( "click", _pid, _kind, _done ) );
	}

	IEnumerator SendStatus( string _type, string _pid, string _kind, Action _done )
	{
		WWW connect = new WWW( mServerAddress + "/status.php?type=" + _type + "&pid=" + Uri.EscapeDataString( _pid ) + "&kind=" + _kind );
		yield return connect;
		if( _done != null ) _done();
	}
}
