// Stand-in for the Android plugin and the phone's Google Play services: scores and achievements
// are printed and kept, popups and dialogs are printed, and what a friend or the phone would do
// (a gift request, a dialog answer, an installed app) is handed in by the host program.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T _instance;
	static bool instanceDestroyed;

	public static T instance {
		get {
			if(!_instance) {
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(_instance);
				instanceDestroyed = false;
			}
			return _instance;
		}
	}

	public static bool IsDestroyed { get { return instanceDestroyed; } }

	protected virtual void OnDestroy () {
		instanceDestroyed = true;
	}
}

public enum GPGameRequestType { TYPE_GIFT = 1 }

public enum GP_GamesActivityResultCodes { RESULT_OK, RESULT_SEND_REQUEST_FAILED }

public class GooglePlayGiftRequestResult {
	public GP_GamesActivityResultCodes code;
}

public class GPGameRequest {
	public string sender;
	public string playload;
	public long creationTimestamp;
	public long expirationTimestamp;
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	public static event Action<GooglePlayGiftRequestResult> ActionSendGiftResultReceived = delegate { };
	public static event Action<List<GPGameRequest>> ActionPendingGameRequestsDetected = delegate { };
	public static event Action<List<GPGameRequest>> ActionGameRequestsAccepted = delegate { };

	public readonly List<string> revealed = new List<string>();
	public readonly List<string> submitted = new List<string>();
	List<GPGameRequest> pending = new List<GPGameRequest>();

	public void RevealAchievementById (string achievementId) {
		revealed.Add(achievementId);
		Console.WriteLine("Google Play: achievement " + achievementId);
	}

	public void SubmitScoreById (string leaderboardId, long score) {
		submitted.Add(leaderboardId + "=" + score);
		Console.WriteLine("Google Play: score " + leaderboardId + " " + score);
	}

	public void SendGiftRequest (GPGameRequestType type, int requestLifetimeDays, Texture2D icon, string description, string playload) {
		Console.WriteLine("Google Play: gift sent (" + description + ")");
		ActionSendGiftResultReceived(new GooglePlayGiftRequestResult { code = GP_GamesActivityResultCodes.RESULT_OK });
	}

	/// <summary>The inbox: every pending request is accepted.</summary>
	public void ShowRequestsAccepDialog () {
		List<GPGameRequest> accepted = pending;
		pending = new List<GPGameRequest>();
		ActionGameRequestsAccepted(accepted);
	}

	/// <summary>Host: a friend's gift request arrives, expiring in the given days.</summary>
	public void ReceiveGift (string sender, string playload, int days) {
		long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		pending.Add(new GPGameRequest { sender = sender, playload = playload, creationTimestamp = now, expirationTimestamp = now + days * 86400000L });
		ActionPendingGameRequestsDetected(pending);
	}
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics> {
	public void SendEvent (string category, string action, string label, long value) {
		Console.WriteLine("Analytics: " + category + " " + action + " " + label + " " + value);
	}
}

public class AndroidMessage {
	/// <summary>The last popup shown.</summary>
	public static string last;

	public static AndroidMessage Create (string title, string message) {
		last = title + ": " + message;
		Console.WriteLine("Popup " + last);
		return new AndroidMessage();
	}
}

public static class AN_PoupsProxy {
	public static void showMessage (string title, string message) {
		AndroidMessage.Create(title, message);
	}
}

public enum AndroidDialogResult { YES, NO }

public class AndroidDialog {
	/// <summary>The dialog waiting for an answer.</summary>
	public static AndroidDialog open;
	public event Action<AndroidDialogResult> ActionComplete = delegate { };

	public static AndroidDialog Create (string title, string message) {
		Console.WriteLine("Dialog " + title + ": " + message + " (yes/no)");
		open = new AndroidDialog();
		return open;
	}

	/// <summary>Host: the player answers the open dialog.</summary>
	public static void Answer (AndroidDialogResult result) {
		AndroidDialog dialog = open;
		open = null;
		if(dialog != null) dialog.ActionComplete(result);
	}
}

public class AN_PackageCheckResult {
	public string packageName;
	public bool IsSucceeded;
}

/// <summary>Answers a package check one frame after it was asked, as the phone answers later.</summary>
public class AndroidNativeUtility : SA_Singleton<AndroidNativeUtility> {
	public static event Action<AN_PackageCheckResult> OnPackageCheckResult = delegate { };
	/// <summary>Host: the apps that are on the phone.</summary>
	public readonly List<string> installed = new List<string>();
	List<string> checks = new List<string>();
	List<string> answering = new List<string>();

	public static AndroidNativeUtility Instance { get { return instance; } }

	public void CheckIsPackageInstalled (string packageName) {
		checks.Add(packageName);
	}

	void Update () {
		foreach(string packageName in answering)
			OnPackageCheckResult(new AN_PackageCheckResult { packageName = packageName, IsSucceeded = installed.Contains(packageName) });
		answering = checks;
		checks = new List<string>();
	}
}
