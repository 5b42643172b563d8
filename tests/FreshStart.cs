using System.IO;
using UnityEngine;

namespace Tests
{
	/// <summary>The start as a new player's first run: an empty scene and a save file of its own.</summary>
	public static class FreshStart
	{
		public static PlayConsole Console(string _charType, string _room)
		{
			EngineLoop.Reset();
			PlayerPrefs.FilePath = Path.GetTempFileName();
			return new PlayConsole(_charType, _room);
		}
	}
}
