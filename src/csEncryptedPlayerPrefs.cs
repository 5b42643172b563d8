using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// PlayerPrefs with the key names hashed (MD5) and the values encrypted (AES) with a key made
/// from keys, so neither is in the prefs file as plain text.
/// </summary>
public static class csEncryptedPlayerPrefs
{
	public static string[] keys;

	static string HashKey( string _key )
	{
		return Convert.ToHexString( MD5.HashData( Encoding.UTF8.GetBytes( _key ) ) );
	}

	static Aes MakeAes()
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData( Encoding.UTF8.GetBytes( string.Join( "|", keys ) ) );
		return aes;
	}

	public static void SetString( string _key, string _value )
	{
		using Aes aes = MakeAes();
		byte[] iv = RandomNumberGenerator.GetBytes( 16 );
		byte[] data = aes.EncryptCbc( Encoding.UTF8.GetBytes( _value ), iv );
		PlayerPrefs.SetString( HashKey( _key ), Convert.ToBase64String( iv ) + Convert.ToBase64String( data ) );
	}

	/// <summary>
	/// "" when the key was never set.
	/// </summary>
	public static string GetString( string _key )
	{
		string stored = PlayerPrefs.GetString( HashKey( _key ), "" );
		if( stored == "" ) return "";
		using Aes aes = MakeAes();
		byte[] iv = Convert.FromBase64String( stored.Substring( 0, 24 ) );
		return Encoding.UTF8.GetString( aes.DecryptCbc( Convert.FromBase64String( stored.Substring( 24 ) ), iv ) );
	}
}
