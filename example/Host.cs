using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The host's part: starts the game in TTS_StartMenu, runs the engine's frames, and turns typed
/// lines into what a player, the physics and the phone would do.
/// </summary>
public static class Host {

	public static void Start () {
		Engine.Reset();
		Engine.BuildList = Scenes.BuildList;
		Engine.BuildScene = Scenes.Build;
		// The phone's services are up before the first scene.
		SA_Singleton<GooglePlayManager>.instance.name = "GooglePlayManager";
		AndroidNativeUtility.Instance.name = "AndroidNativeUtility";
		Scenes.Persistent();
		Application.LoadLevel("TTS_StartMenu");
		Engine.Frame();
	}

	public static GameObject Find (string name) {
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	public static void Wait (float seconds) {
		for(int i = (int)Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--) Engine.Frame();
	}

	/// <summary>Carries out one line and answers with what it did.</summary>
	public static string Do (string line) {
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return "";
		string arg = w.Length > 1 ? w[1] : null;
		GameObject obj;
		switch(w[0]) {
		case "load":
			if(Array.IndexOf(Scenes.BuildList, arg) < 1) return "unknown scene: " + arg;
			Application.LoadLevel(arg);
			Engine.Frame();
			return "loaded " + arg;
		case "wait":
			Wait(Number(arg));
			return "time " + Time.time.ToString("F2", CultureInfo.InvariantCulture);
		case "show":
			return Show();
		case "quit":
			PlayerPrefs.Save();
			return "bye";
		case "press":
		case "release":
			obj = Find(arg);
			if(!obj || !obj.GetComponent<UIEventTrigger>()) return "unknown pad: " + arg;
			UIEventTrigger trigger = obj.GetComponent<UIEventTrigger>();
			EventDelegate.Execute(w[0] == "press" ? trigger.onPress : trigger.onRelease);
			return (w[0] == "press" ? "pressed " : "released ") + arg;
		case "key":
			if(!Enum.TryParse(arg, out KeyCode key)) return "unknown key: " + arg;
			Input.Press(key);
			Engine.Frame();
			return "key " + key;
		case "click":
			obj = Find(arg);
			if(!obj || w.Length < 3) return "unknown object: " + arg;
			if(w.Length < 4) obj.SendMessage(w[2]);
			else if(int.TryParse(w[3], out int n)) obj.SendMessage(w[2], n);
			else obj.SendMessage(w[2], w[3]);
			return "clicked " + arg + " " + w[2];
		case "speed":
			obj = Find("Truck");
			if(!obj) return "no truck";
			float speed = Number(arg);
			obj.GetComponent<Rigidbody>().velocity = obj.transform.rotation * Vector3.forward * speed;
			CarController car = obj.GetComponent<CarController>();
			foreach(WheelCollider wc in new WheelCollider[] { car.WC_LB, car.WC_LF, car.WC_LM, car.WC_RB, car.WC_RF, car.WC_RM })
				wc.rpm = speed / (2 * (float)Math.PI * wc.radius) * 60;
			return "speed " + speed;
		case "arrive":
			obj = Find("WareInbound");
			if(!obj || !Find("Target")) return "no target";
			Find("Target").SendMessage("OnTriggerEnter", obj.GetComponent<Collider>());
			return "arrived";
		case "hit":
			obj = Find(arg);
			if(!obj || w.Length < 3) return "unknown ware: " + arg;
			if(obj.GetComponent<Rigidbody>()) obj.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, w.Length > 3 ? Number(w[3]) : 0, 0);
			obj.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, Number(w[2])) });
			return "hit " + arg;
		case "snap":
			obj = Find("Truck");
			if(!obj) return "no truck";
			obj.SendMessage("OnJointBreak", float.PositiveInfinity);
			return "trailer joint broke";
		case "pref":
			if(w.Length < 3) return "pref KEY NUMBER";
			PlayerPrefs.SetInt(arg, (int)Number(w[2]));
			return arg + " = " + PlayerPrefs.GetInt(arg);
		case "gift":
			SA_Singleton<GooglePlayManager>.instance.ReceiveGift(arg, "IniveBonusMoney", w.Length > 2 ? (int)Number(w[2]) : 14);
			return "gift from " + arg;
		case "answer":
			AndroidDialog.Answer(arg == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO);
			return "answered " + arg;
		case "install":
			AndroidNativeUtility.Instance.installed.Add(arg);
			return "installed " + arg;
		case "ad":
			Advertisement.notReady.Clear();
			if(arg == "none") Advertisement.notReady.Add("rewardedVideoZone");
			Advertisement.nextResult = arg == "skipped" ? ShowResult.Skipped : ShowResult.Finished;
			return "next video " + Advertisement.nextResult;
		}
		return "unknown line: " + line;
	}

	static float Number (string s) {
		return float.Parse(s ?? "0", CultureInfo.InvariantCulture);
	}

	static string Path (GameObject o) {
		return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
	}

	static string Show () {
		List<string> lines = new List<string> { "scene " + Application.loadedLevelName };
		foreach(GameObject o in Engine.Objects.Where(o => o.activeInHierarchy)) {
			if(o.GetComponent<UILabel>()) lines.Add("label " + o.name + ": " + o.GetComponent<UILabel>().text);
			if(o.GetComponent<TextMesh>()) lines.Add("text " + o.name + ": " + o.GetComponent<TextMesh>().text);
		}
		List<string> on = new List<string>(), off = new List<string>();
		foreach(GameObject o in Engine.Objects.Where(o => o.name.EndsWith("Panel") || o.name.Contains("Camera") || o.name.EndsWith("Slot") || o.name.StartsWith("Level") || o.name.StartsWith("Star")))
			(o.activeInHierarchy ? on : off).Add(Path(o).Replace("GamePanelRoot/", ""));
		lines.Add("on: " + string.Join(", ", on));
		lines.Add("off: " + string.Join(", ", off));
		lines.Add("UserMoney " + PlayerPrefs.GetInt("UserMoney"));
		lines.Add("stars " + string.Join(" ", Scenes.BuildList.Skip(2).Select(l => l + "=" + PlayerPrefs.GetInt(l + "_Stars"))));
		GameObject truck = Find("Truck");
		if(truck) {
			CarController car = truck.GetComponent<CarController>();
			lines.Add(string.Format(CultureInfo.InvariantCulture, "truck speed {0} km/h, torque {1:F0}, brake {2:F0}, engine pitch {3:F2}, time left {4:F1}, points {5}, cargo {6}",
				car.carSpeed, car.WC_LB.motorTorque, car.WC_LB.brakeTorque, car.MotorIdlePitch, car.timeLeft, car.LevelPoints, CarController.WareCount));
		}
		foreach(GameObject o in Engine.Objects)
			foreach(AudioSource source in o.GetComponents<AudioSource>().Where(a => a.oneShots.Count > 0))
				lines.Add("sounds " + o.name + ": " + string.Join(", ", source.oneShots.GroupBy(c => c.name).Select(g => g.Key + " x" + g.Count())));
		lines.Add("scores: " + string.Join(", ", SA_Singleton<GooglePlayManager>.instance.submitted));
		lines.Add("achievements: " + string.Join(", ", SA_Singleton<GooglePlayManager>.instance.revealed));
		lines.Add("popup: " + AndroidMessage.last);
		lines.Add("url: " + Application.openedURL);
		return string.Join(Environment.NewLine, lines);
	}
}
