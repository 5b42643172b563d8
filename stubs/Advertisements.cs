// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown; Show calls back at once with the
// result set in NextResult (by a test or the host), Finished by default.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult NextResult = ShowResult.Finished;
		public static bool isInitialized { get; private set; }
		public static void Initialize(string _gameId) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }
		public static void Show(string _placementId, ShowOptions _options)
		{
			if (_options != null && _options.resultCallback != null) _options.resultCallback(NextResult);
		}
	}
}
