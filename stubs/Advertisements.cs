// Stand-in for the engine's ads (UnityEngine.Advertisements). No ad is shown: the video is ready
// once initialized, and Show reports the result that the host has set for the next video.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool initialized;
		/// <summary>Set by the host: how the next video ends.</summary>
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId) {
			initialized = true;
		}

		public static bool IsReady () {
			return initialized;
		}

		public static bool IsReady (string zoneId) {
			return initialized;
		}

		public static void Show (string zoneId, ShowOptions options) {
			ShowResult result = nextResult;
			nextResult = ShowResult.Finished;
			Console.WriteLine("Ad " + zoneId + ": " + result);
			options.resultCallback(result);
		}
	}
}
