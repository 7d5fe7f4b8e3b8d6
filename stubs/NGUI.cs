// Stand-in for the NGUI kit: a label, a touch trigger with its delegate lists, and the helpers
// that the scripts call. Nothing is drawn; the host reads the labels and fires the triggers.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class UIEventTrigger : MonoBehaviour {
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
}

public class EventDelegate {
	public delegate void Callback ();
	readonly Callback callback;

	public EventDelegate (Callback call) {
		callback = call;
	}

	public static void Execute (List<EventDelegate> list) {
		foreach(EventDelegate d in list.ToArray()) d.callback();
	}
}

public static class NGUITools {
	public static void SetActive (GameObject go, bool state) {
		go.SetActive(state);
	}
}

public class TweenAlpha : MonoBehaviour { }
