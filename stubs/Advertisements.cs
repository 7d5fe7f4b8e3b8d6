// Stand-in for the engine's ads (UnityEngine.Advertisements). No ad is shown: a placement is ready
// once initialized unless the host says it has no video, and Show reports the result that the host
// has set for the next video (failed where none is ready).
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;
		/// <summary>Set by the host: how the next video ends.</summary>
		public static ShowResult nextResult = ShowResult.Finished;
		/// <summary>Set by the host: placements that have no video ready.</summary>
		public static readonly List<string> notReady = new List<string>();

		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId) {
			initialized = true;
		}

		public static bool IsReady (string zoneId) {
			return initialized && !notReady.Contains(zoneId);
		}

		public static void Show (string zoneId, ShowOptions options) {
			ShowResult result = IsReady(zoneId) ? nextResult : ShowResult.Failed;
			nextResult = ShowResult.Finished;
			Console.WriteLine("Ad " + zoneId + ": " + result);
			options.resultCallback(result);
		}
	}
}
