// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: no ad is shown. Show prints the
// zone and answers at once with the outcome that the start's `ad` command or a test set for the next
// ad, Finished otherwise.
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
		public static ShowResult nextResult = ShowResult.Finished;
		static bool initialized;

		public static void Initialize(string appId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = nextResult;
			nextResult = ShowResult.Finished;
			Console.WriteLine("ad: " + zoneId + " " + result);
			options.resultCallback(result);
		}
	}
}
