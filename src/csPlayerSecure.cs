/*
 * Lazily created singleton around csEncryptedPlayerPrefs string storage. Its constructor fills
 * csEncryptedPlayerPrefs.keys, so the wrapper methods can only run after that shared array is set.
 */
using UnityEngine;

public class csPlayerSecure
{
	public csPlayerSecure() 
	{ 
		//암호화에 쓰일 키 배열 초기화
		csEncryptedPlayerPrefs.keys = new string[5];
		csEncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_0";
		csEncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_1";
		csEncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_2";
		csEncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_3";
		csEncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_4";
	}
	
	//static
	private static csPlayerSecure _instance = null;
	public static csPlayerSecure GetInstance() 
	{
		if( _instance == null ) { _instance = new csPlayerSecure(); }
		return _instance; 
	}
	
	
	/// <summary>
	/// Passes the key and value straight through, with no checking of its own.
	/// </summary>
	public void SetString( string _key, string _value )
	{
		csEncryptedPlayerPrefs.SetString( _key, _value );
	}
	
	public string GetString( string _key )
	{
		return csEncryptedPlayerPrefs.GetString( _key );
	}
	
	
	
}
