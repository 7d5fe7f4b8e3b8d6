/*
 * Drives the game through Host, which starts the program, runs one text command per line ("press",
 * "wait", "pref", "hit", "click" and so on) and looks objects up by name, then checks the
 * resulting wheels, panels, labels, saved values and Google Play calls. Every test starts with
 * Menu, which clears the static state left by the previous test. Level builds on Menu to reach a
 * loaded level with its truck, and the small helpers read objects and labels by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played through the host program's scenes and lines, then the rules the jobs rest on.
/// </summary>
public class GameTests {

	/// <summary>
	/// Clears saved values, the last Android message, the opened URL and the list of ads that are
	/// not ready before Host.Start; a test that skipped this would see the previous test's money,
	/// stars or cooldowns.
	/// </summary>
	static void Menu (params string[] lines) {
		PlayerPrefs.DeleteAll();
		AndroidMessage.last = null;
		Application.openedURL = null;
		UnityEngine.Advertisements.Advertisement.notReady.Clear();
		// Commands run only after the start scene is up, so "pref" values given here are in place
		// before any scene reads them.
		Host.Start();
		foreach(string line in lines) Host.Do(line);
	}

	// Saved values ("pref" lines) are set before the level loads, the other lines after.
	static CarController Level (params string[] lines) {
		// "pref" lines go to Menu, so upgrades and stars are stored before the level reads them at
		// load time.
		Menu(lines.Where(l => l.StartsWith("pref ")).ToArray());
		Host.Do("load TTS_Level-1");
		foreach(string line in lines.Where(l => !l.StartsWith("pref "))) Host.Do(line);
		// Every level test uses the object named "Truck" as the CarController.
		return O("Truck").GetComponent<CarController>();
	}

	static GameObject O (string name) {
		return Host.Find(name);
	}

	static string Text (string name) {
		return O(name).GetComponent<UILabel>().text;
	}

	static bool On (string name) {
		return O(name).activeInHierarchy;
	}

	static WheelCollider[] Wheels (CarController car) {
		// Left back, front and middle, then the same three on the right; Assert.All checks all
		// six, so the order does not matter.
		return new WheelCollider[] { car.WC_LB, car.WC_LF, car.WC_LM, car.WC_RB, car.WC_RF, car.WC_RM };
	}

	/// <summary>
	/// Recorded submissions and reveals are read through the shared singleton instance.
	/// </summary>
	static GooglePlayManager Play { get { return SA_Singleton<GooglePlayManager>.instance; } }

	[Fact]
	public void GasDrivesAllSixWheelsAndReleasingBrakesHalf () {
		CarController car = Level("press GasPad", "wait 1");
		// The default levels give 600 motor torque and no brake on each wheel; after release the
		// wheels get 500 brake and no torque.
		Assert.All(Wheels(car), w => { Assert.Equal(600f, w.motorTorque, 3); Assert.Equal(0f, w.brakeTorque); });
		Assert.True(car.CarMotorSource.pitch > 1.09f && car.CarMotorSource.isPlaying);
		Host.Do("release GasPad");
		Host.Wait(0.02f);
		Assert.All(Wheels(car), w => { Assert.Equal(0f, w.motorTorque); Assert.Equal(500f, w.brakeTorque, 3); });
	}

	[Fact]
	public void BackPadBrakesWhileRollingForwardThenReversesAndGasWins () {
		// With GasPad released and the truck reported moving forward at 10, BackPad brakes at 1000
		// instead of reversing.
		CarController car = Level("press GasPad", "wait 0.1", "release GasPad", "speed 10", "press BackPad", "wait 0.02");
		Assert.All(Wheels(car), w => { Assert.Equal(0f, w.motorTorque); Assert.Equal(1000f, w.brakeTorque, 3); });
		// Once speed reads 0, the same BackPad hold turns into -300 reverse torque, and a GasPad
		// press on top of it brings back the full 600.
		Host.Do("speed 0");
		Host.Wait(0.04f);
		Assert.All(Wheels(car), w => { Assert.Equal(-300f, w.motorTorque, 3); Assert.Equal(0f, w.brakeTorque); });
		Host.Do("press GasPad");
		Host.Wait(0.02f);
		Assert.Equal(600f, car.WC_RM.motorTorque, 3);
	}

	[Fact]
	public void UpgradesAddOnePercentALevelAndLowerTheCentresOfMass () {
		// Each upgrade adds one percent per level: the expected values equal 30000×1.20,
		// 50000×1.15, 30×1.10 and 1×1.40.
		CarController car = Level("pref EngineLevel 20", "pref BreakLevel 15", "pref SteeringLevel 10", "pref WheelLevel 40");
		Assert.Equal(36000f, car.maxTorque, 2);
		Assert.Equal(57500, car.brakeTorque);
		Assert.Equal(33f, car.maxAngle, 3);
		Assert.All(Wheels(car), w => Assert.Equal(1.4f, w.forwardFriction.stiffness, 4));
		// Upgrades also lower the centres of mass of both truck and trailer Rigidbodies.
		Assert.Equal(-4.5f, car.GetComponent<Rigidbody>().centerOfMass.y);
		Assert.Equal(-2.5f, O("TruckBack").GetComponent<Rigidbody>().centerOfMass.y);
	}

	/// <summary>
	/// Level 60 is the first level of a new tier: 59 gives -7.5, 60 gives -7.75, and level 0 keeps
	/// the truck at -3 and the trailer at -1.5.
	/// </summary>
	[Theory]
	[InlineData(60, -7.75f, -5.5f)]
	[InlineData(59, -7.5f, -5.25f)]
	[InlineData(0, -3f, -1.5f)]
	public void SteeringLevelTiers (int level, float truckY, float trailerY) {
		CarController car = Level("pref SteeringLevel " + level);
		Assert.Equal(truckY, car.COM.transform.localPosition.y);
		Assert.Equal(trailerY, car.TrailCOM.transform.localPosition.y);
	}

	[Fact]
	public void SteeringAngleCappedAndTyreStiffnessCapped () {
		// Without caps, level 20 would give 30×1.20 = 36 and level 80 would give 1×1.80 = 1.8; the
		// expected 35 and 1.5 show the limits.
		CarController car = Level("pref SteeringLevel 20", "pref WheelLevel 80");
		Assert.Equal(35f, car.maxAngle);
		Assert.All(Wheels(car), w => Assert.Equal(1.5f, w.forwardFriction.stiffness));
	}

	[Fact]
	public void CountdownAndCargoValueShow () {
		Level("wait 1");
		// The cargo label shows 210, which is 3 wares at 70 each while Google Play is on.
		Assert.Equal("04:58", Text("CountdownTimer"));
		Assert.Equal("210", Text("BombCount"));
	}

	[Fact]
	public void FormatTimePadsMinutesToTwoDigitsOnly () {
		CarController car = Level();
		// 125 s becomes 2 min 5 s; minutes get at least two digits, so 6000 s shows as "100:00"
		// and is not cut.
		Assert.Equal("02:05", car.FormatTime(125));
		Assert.Equal("100:00", car.FormatTime(6000));
	}

	[Fact]
	public void RunningOutOfTimeEndsTheRun () {
		CarController car = Level();
		// Set close to zero so that a 0.1 s wait crosses it.
		car.timeLeft = 0.03f;
		Host.Wait(0.1f);
		Assert.True(On("GameOverPanel"));
	}

	[Fact]
	public void LosingAllCargoEndsTheRunOnlyAfterFiveSeconds () {
		// All three wares take a 20 hit and WareCount falls to 0, but the panel stays hidden at 3
		// s and appears only after 5.5 s in total.
		Level("hit Ware1 20", "hit Ware2 20", "hit Ware3 20", "wait 3");
		Assert.Equal(0, CarController.WareCount);
		Assert.False(On("GameOverPanel"));
		Host.Wait(2.5f);
		Assert.True(On("GameOverPanel"));
	}

	[Fact]
	public void EscapePausesAndResumesFromKeyOrPanel () {
		// Escape opens the pause panel, stops time and silences the motor; a second Escape undoes
		// all three.
		CarController car = Level("key Escape");
		Assert.True(On("PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(car.CarMotorSource.isPlaying);
		Host.Do("key Escape");
		Assert.False(On("PausePanel"));
		Assert.Equal(1f, Time.timeScale);
		// The Menu key also pauses; the panel's resumeGame click must clear isGamePaused and set
		// time back to 1.
		Host.Do("key Menu");
		Host.Do("click GamePanelRoot resumeGame");
		Host.Wait(0.02f);
		Assert.False(car.isGamePaused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ResumingAfterTheRunEndedKeepsItEnded () {
		// Pausing and resuming after the trailer snapped must not bring back drive: a GasPad press
		// still gives no torque.
		CarController car = Level("snap", "key Escape", "key Escape", "press GasPad", "wait 0.1");
		Assert.Equal(0f, car.WC_LB.motorTorque);
		// Resuming after arrival must not let the timer run on into a game over during the next 20
		// s.
		Level("wait 5", "arrive", "wait 2", "key Menu", "click GamePanelRoot resumeGame", "wait 20");
		Assert.False(On("GameOverPanel"));
	}

	[Fact]
	public void ChangeCameraTogglesAndTellsThePanel () {
		Level("click Truck changeCamera");
		Assert.True(On("TruckCamera2"));
		Assert.False(On("TruckCamera1"));
		Assert.Equal(2, O("GamePanelRoot").GetComponent<MenuController>().SelectedCameraID);
	}

	[Fact]
	public void TrailerJointBreakEndsTheRunOnce () {
		// The second joint break must not end the run again, so MotorStop plays just once.
		CarController car = Level("snap", "snap");
		Assert.True(On("GameOverPanel"));
		Assert.Single(car.CarMotorSource.oneShots, c => c.name == "MotorStop");
	}

	[Fact]
	public void ArrivingWithCargoStopsAndShowsLevelComplete () {
		// Arrival stops the timer, switches to the target camera and removes the ware Rigidbodies.
		CarController car = Level("arrive", "wait 0.02");
		Assert.False(car.timerActive);
		Assert.True(On("LevelCompletePanel") && On("TargetCamera"));
		Assert.False(On("TruckCamera1"));
		Assert.Null(O("Ware1").GetComponent<Rigidbody>());
	}

	[Fact]
	public void ArrivingWithNoCargoDoesNothing () {
		// Arrival counts only if cargo is left; with all three wares broken the timer keeps
		// running and no panel opens.
		CarController car = Level("hit Ware1 20", "hit Ware2 20", "hit Ware3 20", "wait 2.1", "arrive");
		Assert.True(car.timerActive);
		Assert.False(On("LevelCompletePanel"));
	}

	[Fact]
	public void ScoringTurnsTimeAndCargoIntoPointsStarsAndMoneyOnce () {
		// About 295 s are left after the 5 s wait, so points are 295×20 + 3×70 = 6110, enough for
		// three stars.
		CarController car = Level("wait 5", "arrive", "wait 15");
		Assert.Equal(295 * 20 + 3 * 70, car.LevelPoints);
		Assert.True(On("Star3Slot"));
		Assert.Equal(3, PlayerPrefs.GetInt("TTS_Level-1_Stars"));
		Assert.Equal("6110", Text("MoneyLabel"));
		// The money label shows 6110 before the saved UserMoney and the leaderboards get their
		// values after another 3 s.
		Host.Wait(3);
		Assert.Equal(6110, PlayerPrefs.GetInt("UserMoney"));
		Assert.Equal(new[] { "LEADERBOARD_ID_MONEY_1=6110", "LEADERBOARD_ID_TIME_1=5000" }, Play.submitted);
	}

	[Fact]
	public void PoorerReplayNeverLowersStars () {
		// 50 s left gives 50×20 + 210 = 1210 points, only one star on screen, while the saved
		// three stars stay.
		CarController car = Level("pref TTS_Level-1_Stars 3");
		car.timeLeft = 50;
		Host.Do("arrive");
		Host.Wait(8);
		Assert.Equal(50 * 20 + 3 * 70, car.LevelPoints);
		Assert.True(On("Star1Slot"));
		Assert.False(On("Star2Slot"));
		Assert.Equal(3, PlayerPrefs.GetInt("TTS_Level-1_Stars"));
	}

	[Fact]
	public void EachWareScoredOnceWhenAFrameRunsTwoPhysicsSteps () {
		CarController car = Level();
		// With 1 s left the expected total is 20 + 210; calling FixedUpdate by hand next to each
		// wait gives two physics steps a frame, and no ware may be counted twice.
		car.timeLeft = 1;
		Host.Do("arrive");
		for(int i = 0; i < 200; i++) {
			car.FixedUpdate();
			Host.Wait(0.02f);
		}
		Assert.Equal(20 + 3 * 70, car.LevelPoints);
	}

	[Fact]
	public void WithoutGooglePlayPricesAreSingleAndNoScoresGoOut () {
		// With Google Play off, every price halves: 35 a ware (105 for three) and 10 per second,
		// and no scores are sent.
		CarController car = Level("pref GooglePlayStatus 0", "wait 0.1");
		Assert.Equal("105", Text("BombCount"));
		car.timeLeft = 10;
		Host.Do("arrive");
		Host.Wait(8);
		Assert.Equal(10 * 10 + 3 * 35, car.LevelPoints);
		Assert.Empty(Play.submitted);
	}

	[Fact]
	public void CargoBreaksAboveTenCracksAboveTwoPointOne () {
		// A hit of 12 is above 10, so Ware1 breaks, plays both crash and explosion, hides itself
		// and spawns an Explosion; 3 is above 2.1, so Ware2 only cracks; 1 does nothing.
		Level("hit Ware1 12", "hit Ware2 3", "hit Ware3 1");
		Assert.Equal(new[] { "WoodBigCrash", "Explosion" }, O("Ware1").GetComponent<AudioSource>().oneShots.Select(c => c.name));
		Assert.False(O("Ware1").GetComponent<Renderer>().enabled);
		Assert.NotNull(O("Explosion(Clone)"));
		Assert.Equal(new[] { "WoodCrash" }, O("Ware2").GetComponent<AudioSource>().oneShots.Select(c => c.name));
		Assert.Empty(O("Ware3").GetComponent<AudioSource>().oneShots);
		// The third number, 11, is enough to break Ware3.
		Host.Do("hit Ware3 0 11");
		Assert.False(O("Ware3").GetComponent<Renderer>().enabled);
		// A broken ware is destroyed after about 2 s.
		Host.Wait(2.1f);
		Assert.Null(O("Ware1"));
	}

	[Fact]
	public void TrailerCountsItsCargoAtStart () {
		Level();
		// WareCount is static, so it is set to 0 and the trailer's Start is sent again to show
		// that Start adds one for each ware.
		CarController.WareCount = 0;
		O("WareInbound").SendMessage("Start");
		Assert.Equal(3, CarController.WareCount);
	}

	[Fact]
	public void WheelsSitOnTheGroundOrHangAndRoll () {
		CarController car = Level("speed 10", "wait 0.04");
		foreach(string name in new string[] { "Wheel_LB", "Wheel_LF" }) {
			Transform wheel = O(name).transform;
			// Wheels on the ground sit at 0.6, and spin 6 degrees per second for each rpm
			// (360/60), so one 0.02 s step turns 6×rpm×0.02 degrees.
			Assert.Equal(0.6f, wheel.position.y, 3);
			Assert.Equal(6 * car.WC_LB.rpm * 0.02f, wheel.eulerAngles.x, 1);
		}
		// Lifted to 10, the wheels hang 1 below the body instead of staying on the ground.
		car.transform.position = new Vector3(0, 10, 0);
		Host.Wait(0.02f);
		Assert.Equal(9f, O("Wheel_LB").transform.position.y, 3);
		Assert.Equal(9f, O("Wheel_LF").transform.position.y, 3);
	}

	[Fact]
	public void ChaseCameraStaysBehindAndAboveLookingAtTheTruck () {
		CarController car = Level();
		// Turned to face +x, the camera should sit 10 behind on x and 6.5 up after 6 s of follow;
		// 26.57 degrees is the angle whose tangent is 0.5.
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Wait(6);
		Transform cam = O("TruckCamera1").transform;
		Assert.Equal(-10f, cam.position.x, 1);
		Assert.Equal(6.5f, cam.position.y, 1);
		Assert.Equal(0f, cam.position.z, 1);
		Assert.Equal(90f, cam.eulerAngles.y, 1);
		Assert.Equal(26.57f, cam.eulerAngles.x, 1);
	}

	[Fact]
	public void SpeedometerShowsTheSpeedItIsSent () {
		Level("speed 20", "wait 0.02");
		// A sent speed of 20 shows as "18"; the label shows the converted value, not the raw one.
		Assert.Equal("18", Text("Speedometer"));
	}

	[Fact]
	public void KnownAchievementIsRevealedUnknownSendsNothing () {
		// Brake_Level_50 is mapped to an achievement id and revealed; Brake_Level_51 has no
		// mapping and sends nothing.
		Menu("click HighScoreObject ActivateAchievement Brake_Level_50", "click HighScoreObject ActivateAchievement Brake_Level_51");
		Assert.Equal(new[] { "ACHIEVEMENT_ID_BRAKE_50" }, Play.revealed);
	}

	[Fact]
	public void HighScoresOnlyFromLevelsAndTimeInThousands () {
		// Money sent from the start menu is dropped; time sent from a level is multiplied by 1000,
		// so 42 becomes 42000.
		Menu("click HighScoreObject SubmitMoneyHighscore 100");
		Assert.Empty(Play.submitted);
		Level("click HighScoreObject SubmitTimeHighscore 42");
		Assert.Equal(new[] { "LEADERBOARD_ID_TIME_1=42000" }, Play.submitted);
	}

	[Fact]
	public void GiftIsSentAndAnAcceptedGiftPays () {
		Menu("click InviteFriends SendGiftRequest");
		Assert.StartsWith("Gift Send Complete", AndroidMessage.last);
		// An incoming gift opens a dialog; answering yes adds 50000 to money and the label.
		Host.Do("gift bob");
		Assert.NotNull(AndroidDialog.open);
		Host.Do("answer yes");
		Assert.Equal(50000, PlayerPrefs.GetInt("UserMoney"));
		Assert.Equal("50000", Text("MoneyLabel"));
	}

	[Fact]
	public void GiftRefusedWhenExpiredOrRepeatedTheSameDay () {
		// The gift from ann is sent with -1 and is refused; bob's second gift on the same day is
		// refused with an "Only 1" message.
		Menu("gift ann -1", "answer yes");
		Assert.Equal(0, PlayerPrefs.GetInt("UserMoney"));
		Host.Do("gift bob");
		Host.Do("answer yes");
		Host.Do("gift bob");
		Host.Do("answer yes");
		Assert.Equal(50000, PlayerPrefs.GetInt("UserMoney"));
		Assert.StartsWith("Gift Accept Failed: Only 1", AndroidMessage.last);
	}

	[Fact]
	public void FinishedVideoPaysAndCooldownSurvivesARestart () {
		Menu("wait 0.02");
		Assert.Equal("+25000 for Video Ad watch", Text("WatchVideoLabel"));
		// A finished video pays 25000.
		Host.Do("click RewardedVideo watchVideoAd");
		Assert.Equal("25000", Text("MoneyLabel"));
		// Restarting without Menu keeps the saved values, so the cooldown still shows 179 seconds
		// left.
		Host.Start();
		Host.Wait(0.02f);
		Assert.Equal("Next Bonus: 179 sec. ", Text("WatchVideoLabel"));
	}

	[Fact]
	public void NoVideoRewardWhileCoolingDownOrWhenSkipped () {
		// A skipped video pays nothing, but the label still moves to a cooldown, and the second
		// click within it pays nothing either.
		Menu("ad skipped", "click RewardedVideo watchVideoAd", "wait 1", "click RewardedVideo watchVideoAd");
		Assert.Equal(0, PlayerPrefs.GetInt("UserMoney"));
		Assert.StartsWith("Next Bonus", Text("WatchVideoLabel"));
	}

	[Fact]
	public void NoRewardedVideoReadyStartsNoCooldown () {
		// When no video is ready, the label reports it and no cooldown text follows.
		Menu("ad none", "click RewardedVideo watchVideoAd", "wait 0.02");
		Assert.Equal("No bonus video available. Try later", Text("WatchVideoLabel"));
	}

	[Fact]
	public void PartnerAppPaysWhenInstalledElseOpensItsStorePage () {
		// Without the partner app installed, the click opens its store page on the market link.
		Menu("click RewardedAppButton OnPointerClick", "wait 0.06");
		Assert.Equal("market://details?id=" + Scenes.PartnerApp, Application.openedURL);
		Host.Do("install " + Scenes.PartnerApp);
		Host.Do("click RewardedAppButton OnPointerClick");
		Host.Wait(0.06f);
		Assert.Equal(1000, PlayerPrefs.GetInt("UserMoney"));
		Assert.Null(O("RewardedAppButton"));
	}

	[Fact]
	public void PartnerAppPaidOnceWhenStartAndClickBothFindIt () {
		// When Start and the click both find the installed app, it pays 1000 only once and the
		// button is removed.
		Menu("install " + Scenes.PartnerApp, "click RewardedAppButton OnPointerClick", "wait 0.1");
		Assert.Equal(1000, PlayerPrefs.GetInt("UserMoney"));
		Assert.Null(O("RewardedAppButton"));
	}

	[Fact]
	public void LevelBoxesShowLockAndStarsFromPrefs () {
		// Closing the rewarded apps panel shows the level boxes, which read isFree and Stars from
		// saved values.
		Menu("pref TTS_Level-2_isFree 1", "pref TTS_Level-2_Stars 2", "click RewardedApps CloseRewardedApps", "wait 0.02");
		Transform box = O("TTS_Level-2").transform;
		Assert.True(box.FindChild("LevelFree").gameObject.activeSelf);
		Assert.False(box.FindChild("LevelClosed").gameObject.activeSelf);
		Assert.True(box.FindChild("Sprite/Star2").gameObject.activeSelf);
		Assert.False(box.FindChild("Sprite/Star3").gameObject.activeSelf);
	}

	[Fact]
	public void LevelBoxMissingKeysReadLockedAndOddStarCountsShowNone () {
		// Level 3 has no keys and reads locked with no stars; 4 stars matches no star slot, so
		// none shows; level 1 still shows free with isFree set to 0.
		Menu("pref TTS_Level-4_Stars 4", "pref TTS_Level-1_isFree 0", "click RewardedApps CloseRewardedApps", "wait 0.02");
		Assert.True(O("TTS_Level-3").transform.FindChild("LevelClosed").gameObject.activeSelf);
		Assert.False(O("TTS_Level-3").transform.FindChild("Sprite/Star1").gameObject.activeSelf);
		Assert.False(O("TTS_Level-4").transform.FindChild("Sprite/Star1").gameObject.activeSelf);
		Assert.True(O("TTS_Level-1").transform.FindChild("LevelFree").gameObject.activeSelf);
	}

	[Fact]
	public void BackToTheStartMenuKeepsOneOfEachPersistentObject () {
		Level();
		// Leaving the level goes back to TTS_StartMenu without making a second HighScoreObject or
		// RewardedVideo, and the menu finds its 5 level boxes again.
		Host.Do("click BackButton cleanSceneAndOpenStartMenu");
		Assert.Equal("TTS_StartMenu", Application.loadedLevelName);
		Assert.Null(O("Truck"));
		Assert.Single(Engine.Objects, o => o.name == "HighScoreObject");
		Assert.Single(Engine.Objects, o => o.name == "RewardedVideo");
		Assert.Equal(5, O("GamePanelRoot").GetComponent<MenuController>().LevelBoxes.Length);
	}

	[Fact]
	public void LeaderboardRowOwnsItsAvatarAndCanBeBlankedOrCleaned () {
		Menu("click LeaderboardRow Disable");
		Renderer avatar = O("avatar").GetComponent<Renderer>();
		// The row uses its own material, not the shared AvatarMaterial, so changes to one row's
		// avatar stay in that row.
		Assert.NotSame(Scenes.AvatarMaterial, avatar.material);
		Assert.False(avatar.enabled);
		Assert.Equal("Loading ...", O("rank").GetComponent<TextMesh>().text);
		Host.Do("click LeaderboardRow Clean");
		Assert.Equal("", O("playerName").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void MoneyLabelFollowsAddedMoney () {
		// Adding money changes the saved UserMoney and the label together.
		Level("click GamePanelRoot AddUserMoney 500");
		Assert.Equal("500", Text("MoneyLabel"));
		Assert.Equal(500, PlayerPrefs.GetInt("UserMoney"));
	}
}
