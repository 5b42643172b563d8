// Stand-in for the AudioController audio toolkit: no sound is made; it records what plays, and a sound
// counts as playing from Play until Stop.
using System.Collections.Generic;

public static class AudioController
{
	/// <summary>Every Play, in order.</summary>
	public static readonly List<string> Played = new List<string>();
	static readonly HashSet<string> sPlaying = new HashSet<string>();

	public static void Play(string _audioID)
	{
		Played.Add(_audioID);
		sPlaying.Add(_audioID);
	}
	public static bool IsPlaying(string _audioID) { return sPlaying.Contains(_audioID); }
	public static void Stop(string _audioID) { sPlaying.Remove(_audioID); }
}
