using UnityEngine;

/// <summary>
/// Builds each scene in code the way the editor's scene file holds it: objects, names, tags,
/// components and their inspector values. Models, sounds and textures are blank placeholders.
/// </summary>
public static class Scenes {

	// LevelCloserScript loads index 1, so the start menu stays at that slot.
	public static readonly string[] BuildList = { "TTS_Boot", "TTS_StartMenu", "TTS_Level-1", "TTS_Level-2", "TTS_Level-3", "TTS_Level-4", "TTS_Level-5" };

	public const string PartnerApp = "com.example.partnerapp";

	// An asset that every leaderboard row starts with.
	public static readonly Material AvatarMaterial = new Material { name = "Avatar" };

	public static void Build (string scene) {
		if(scene == "TTS_StartMenu") StartMenu();
		else if(scene.StartsWith("TTS_Level-")) Level();
	}

	/// <summary>The objects that keep themselves across loads, made once before the start menu.</summary>
	public static void Persistent () {
		Make("HighScoreObject", "HighScoreObject", null).AddComponent<HighScoreController>();

		GameObject video = Make("RewardedVideo", "Untagged", null);
		UnityAdsController ads = video.AddComponent<UnityAdsController>();
		ads.RewardedVideoButton = video;
		ads.WatchVideoLabel = Label("WatchVideoLabel", "Untagged", video);
		ads.WatchVideoLabel.gameObject.AddComponent<TweenAlpha>();
	}

	static void StartMenu () {
		GameObject root = Make("GamePanelRoot", "GamePanelRoot", null);
		MenuController menu = root.AddComponent<MenuController>();
		menu.UserMoneyLabel = Label("MoneyLabel", "Untagged", root);
		menu.LevelBoxes = new GameObject[5];
		for(int i = 0; i < 5; i++) {
			GameObject box = Make("TTS_Level-" + (i + 1), "Untagged", root);
			Make("LevelFree", "Untagged", box).SetActive(i == 0);
			Make("LevelClosed", "Untagged", box).SetActive(i != 0);
			GameObject sprite = Make("Sprite", "Untagged", box);
			for(int s = 1; s <= 3; s++) Make("Star" + s, "Untagged", sprite).SetActive(false);
			menu.LevelBoxes[i] = box;
		}

		Make("InviteFriends", "Untagged", root).AddComponent<InviteFriendsController>().Inive_Bonus_Money_Icon = new Texture2D();

		GameObject apps = Make("RewardedApps", "Untagged", root);
		apps.AddComponent<AppPromotionController>();
		RewardedAppInstallButton button = Make("RewardedAppButton", "Untagged", apps).AddComponent<RewardedAppInstallButton>();
		button.AppPackageName = PartnerApp;
		button.RewardMoneyValue = Label("RewardMoneyValue", "Untagged", button.gameObject);

		GameObject row = Make("LeaderboardRow", "Untagged", root);
		CustomLeaderboardFiledsHolder fields = row.AddComponent<CustomLeaderboardFiledsHolder>();
		fields.rank = Make("rank", "Untagged", row).AddComponent<TextMesh>();
		fields.score = Make("score", "Untagged", row).AddComponent<TextMesh>();
		fields.playerId = Make("playerId", "Untagged", row).AddComponent<TextMesh>();
		fields.playerName = Make("playerName", "Untagged", row).AddComponent<TextMesh>();
		fields.avatar = Make("avatar", "Untagged", row);
		fields.avatar.AddComponent<Renderer>().material = AvatarMaterial;
	}

	static void Level () {
		GameObject truck = Make("Truck", "Truck", null);
		truck.transform.position = new Vector3(0, 1.5f, 0);
		truck.AddComponent<Rigidbody>();
		CarController car = truck.AddComponent<CarController>();
		car.COM = Make("COM", "Untagged", truck);
		car.COM.transform.localPosition = new Vector3(0, -3f, 0.5f);
		car.maxTorque = 30000;
		car.maxBackTorque = 15000;
		car.brakeTorque = 50000;
		car.maxAngle = 30;
		car.MotorStart = Clip("MotorStart");
		car.MotorStop = Clip("MotorStop");
		car.MotorIdle = Clip("MotorIdle");
		car.MotorReverse = Clip("MotorReverse");
		car.MotorBrake = Clip("MotorBrake");
		car.MotorCrash = Clip("MotorCrash");
		car.PointClick = Clip("PointClick");
		car.PointBombClick = Clip("PointBombClick");
		car.StarSound = Clip("StarSound");

		// Left and right wheels in back, front and middle order; the front pair roll freely.
		string[] sides = { "LB", "LF", "LM", "RB", "RF", "RM" };
		WheelCollider[] colliders = new WheelCollider[6];
		for(int i = 0; i < 6; i++) {
			GameObject wc = Make("WC_" + sides[i], "Untagged", truck);
			wc.transform.localPosition = new Vector3(i < 3 ? -1.2f : 1.2f, -0.7f, new float[] { -3f, 3f, -1.5f }[i % 3]);
			colliders[i] = wc.AddComponent<WheelCollider>();
			colliders[i].radius = 0.6f;
			colliders[i].suspensionDistance = 0.3f;
			colliders[i].isGrounded = true;
			GameObject wheel = Make("Wheel_" + sides[i], "Untagged", truck);
			if(i % 3 == 1) wheel.AddComponent<WheelFree>().wCollider = colliders[i];
			else wheel.AddComponent<Wheel>().wCollider = colliders[i];
		}
		car.WC_LB = colliders[0];
		car.WC_LF = colliders[1];
		car.WC_LM = colliders[2];
		car.WC_RB = colliders[3];
		car.WC_RF = colliders[4];
		car.WC_RM = colliders[5];

		GameObject chase = Make("TruckCamera1", "Untagged", null);
		chase.transform.position = new Vector3(0, 6f, -12f);
		chase.AddComponent<SmoothFollow>();
		GameObject cab = Make("TruckCamera2", "Untagged", truck);
		cab.SetActive(false);
		car.TruckCameras = new GameObject[] { chase, cab };
		Make("TargetCamera", "TargetCamera", null);

		GameObject trailer = Make("TruckBack", "TruckBack", null);
		trailer.transform.position = new Vector3(0, 1.5f, -9f);
		trailer.AddComponent<Rigidbody>();
		Make("TrailCOM", "TrailCOM", trailer).transform.localPosition = new Vector3(0, -1.5f, 0);
		GameObject inbound = Make("WareInbound", "WareInbound", trailer);
		inbound.AddComponent<Collider>();
		inbound.AddComponent<WareInboundController>();

		// Prefabs are not in the scene: their holder stays inactive.
		GameObject prefabs = Make("Prefabs", "Untagged", null);
		prefabs.SetActive(false);
		GameObject explosion = Make("Explosion", "Untagged", prefabs);
		for(int i = 1; i <= 3; i++) {
			GameObject ware = Make("Ware" + i, "Ware", null);
			ware.transform.position = new Vector3(0, 2.5f, -7f - 2 * i);
			ware.AddComponent<Rigidbody>();
			ware.AddComponent<Renderer>();
			WareController cargo = ware.AddComponent<WareController>();
			cargo.WoodCrashSound = Clip("WoodCrash");
			cargo.WoodBigCrashSound = Clip("WoodBigCrash");
			cargo.ExplosionSound = Clip("Explosion");
			cargo.ExplosionPrefab = explosion;
		}

		GameObject target = Make("Target", "Untagged", null);
		target.transform.position = new Vector3(0, 0, 250f);
		target.AddComponent<Collider>();
		target.AddComponent<TargetPointController>();

		Make("Smoke", "Smoke", truck).AddComponent<ParticleEmitter>();
		Make("BackLight1", "BackLight", truck);
		Make("BackLight2", "BackLight", truck);

		GameObject root = Make("GamePanelRoot", "GamePanelRoot", null);
		root.AddComponent<AudioListener>();
		MenuController menu = root.AddComponent<MenuController>();
		menu.UserMoneyLabel = Label("MoneyLabel", "Untagged", root);
		menu.GamePausePanel = Make("PausePanel", "GamePausePanel", root);
		menu.GamePausePanel.SetActive(false);
		menu.GameOverPanel = Make("GameOverPanel", "Untagged", root);
		menu.GameOverPanel.SetActive(false);
		GameObject complete = Make("LevelCompletePanel", "Untagged", root);
		Label("LCTimeLabel", "LCTimeLabel", complete);
		Label("LCPointLabel", "LCPointLabel", complete);
		for(int s = 1; s <= 3; s++) Make("Star" + s + "Slot", "Star" + s + "Slot", complete);
		complete.SetActive(false);
		menu.LevelCompletePanel = complete;
		Label("CountdownTimer", "CountdownTimer", root);
		Label("BombCount", "BombCount", root);

		foreach(string pad in new string[] { "GasPad", "BackPad" }) {
			GameObject trigger = Make(pad, "Untagged", root);
			trigger.AddComponent<UIEventTrigger>();
			trigger.AddComponent<TruckSearchController>().EventTriggerName = pad;
		}
		GameObject gauge = Make("Speedometer", "Speedometer", root);
		gauge.AddComponent<Speedometer>().SpeedLabel = gauge.AddComponent<UILabel>();
		Make("BackButton", "Untagged", root).AddComponent<LevelCloserScript>();
	}

	static GameObject Make (string name, string tag, GameObject parent) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if(parent) go.transform.parent = parent.transform;
		return go;
	}

	static UILabel Label (string name, string tag, GameObject parent) {
		return Make(name, tag, parent).AddComponent<UILabel>();
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
}
