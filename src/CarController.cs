/*
 * Drives a six-wheeled truck from pad flags, runs a level countdown, ends the level on timeout, a
 * broken joint or lost cargo, and then tallies the score. Start reads upgrade levels from
 * PlayerPrefs to scale the Inspector torque, brake, angle and grip values and to lower the centres
 * of mass of this body and the TruckBack body. Update runs the timer, the pause keys and the HUD
 * labels, while FixedUpdate turns the pad flags into wheel torques and engine sounds and recounts
 * objects tagged Ware. After TargetArrived and LevelCompleteMenuActive, FixedUpdate calls
 * calculateStars each step, which turns leftover seconds and then remaining wares into points,
 * stars and saved data. The methods share the carStop, timerActive, gameOverGUI and WareCount
 * state, and GUI changes go out as SendMessage calls to GamePanelRoot.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{	
	/// <summary>
	/// Static, so it is shared by every CarController. Start resets it, CheckWCount overwrites it
	/// each physics step, and calculateStars decrements it between recounts.
	/// </summary>
	public static int WareCount;							// Кол-во Ware на уровне
	
	public GameObject COM;									// Задний центр тяжести авто
	public GameObject TrailCOM;								// Задний центр тяжести рамы

	public GameObject TruckBack;							// Rigidbody обьект части тягача от застревания на трейлере
	
	
	public int PointsForTime = 10;							// Кол-во очков за каждую секунду таймера
	public int WarePrice=35;								// Стоимость одного Ware
	
	// Кол-во очков для получения звезд
	public int PointsForLevel1 = 1000;
	public int PointsForLevel2 = 2000;
	public int PointsForLevel3 = 3000;
	
	public int LevelPoints;								// Кол-во полученных очков на уровне
	
	public WheelCollider WC_LB;
	public WheelCollider WC_LF;
	public WheelCollider WC_LM;
	public WheelCollider WC_RB;
	public WheelCollider WC_RF;
	public WheelCollider WC_RM;

	
	/// <summary>
	/// While true, FixedUpdate ignores the pads and applies triple brake torque. GameOver,
	/// TargetArrived and pausing set it.
	/// </summary>
	public bool carStop;
	public bool gameOverGUI;
	public bool TargetArrivedGUI;
	public bool levelFinishGUI;
	
	public float maxTorque;
	public float maxBackTorque;
	public int brakeTorque;
	public float maxAngle;
	public float wheelAngle;
	public float turnSpeed;
	
	public Joystick GasControl;
	
	public bool isGasPadPressed;
	public bool isBrakePadPressed;
	public bool isBackPadPressed;
	
	public bool timerActive;
	/// <summary>
	/// Seconds on the countdown. It is also the base for the elapsed time shown and submitted,
	/// which is timeStart minus timeLeft.
	/// </summary>
	public float timeStart = 300;
	public float timeLeft;
	public bool isCalculateStars=false;

	//  GUI Components
	public GameObject GamePanels;
	public GameObject GamePanelRoot;
	public UILabel timeLabel;
	public UILabel bombLabel;
	
	public UILabel LCBombLabel;
	public UILabel LCTimeLabel;
	public UILabel LCPointLabel;
	
	public GameObject Star1Slot;
	public GameObject Star2Slot;
	public GameObject Star3Slot;
	
	public GameObject GamePausePanel;
	
//  Sound
	public AudioClip MotorStart;
	public AudioClip MotorStop;
	public AudioClip MotorIdle;
	public AudioClip MotorReverse;
	public AudioClip MotorBrake;
	public AudioClip MotorCrash;
	
	public AudioClip PointClick;
	public AudioClip PointBombClick;
	public AudioClip StarSound;

	public AudioSource CarMotorSource;
	public AudioSource CarMotorBrakeSource;
	public AudioSource GUIASource;

	public float MotorIdlePitch=1.0f;
	public float MotorBrakePitch=1.2f;
	public int carSpeed;
	public bool star1soundplayed=false;
	public bool star2soundplayed=false;
	public bool star3soundplayed=false;
	
	public bool isGamePaused=false;
	
	public GameObject[] BackLights; 
	public bool isGrounded;
	public ParticleEmitter Smoke;
	public bool DriveFrontDirection;
	
	public int SelectedCameraID;
	public GameObject[] TruckCameras;
	
	/// <summary>
	/// Guards calculateStars so the money and highscore messages go out once per level.
	/// </summary>
	public bool LevelPointsSaved=false;
	public GameObject Speedometer;
	
	public bool HighScoreTimeCreated=false;
	public int HighScoreTime;
	public GameObject HighScoreObject;

	//Камера перехода к шарику
	public GameObject TargetCamera;
	
	public GameObject[] Wares;

	/// <summary>
	/// Called every physics step from FixedUpdate. FindGameObjectsWithTag returns only active
	/// objects, so a ware hidden in calculateStars leaves the count at once. TargetArrived indexes
	/// Wares up to WareCount, which works because both come from this same call.
	/// </summary>
	public void CheckWCount () 
	{
		Wares = GameObject.FindGameObjectsWithTag("Ware");
		WareCount = Wares.Length;
	}

	/// <summary>
	/// Any SelectedCameraID other than 1 switches to camera 1, so the pair alternates 1, 2, 1. The
	/// new ID is then sent to GamePanelRoot.
	/// </summary>
	public void changeCamera()
	{
	if(SelectedCameraID==1) 
	{
	TruckCameras[0].SetActive(false);	
	TruckCameras[1].SetActive(true);		
	SelectedCameraID=2;
	}
	else 
	{
	TruckCameras[0].SetActive(true);	
	TruckCameras[1].SetActive(false);	
	SelectedCameraID=1;	
	}
	GamePanelRoot.SendMessage("changeCameraID",SelectedCameraID);
	}

	/// <summary>
	/// Unity calls this when a joint on this object breaks. The gameOverGUI check keeps GameOver
	/// from running twice.
	/// </summary>
	public void OnJointBreak (float breakForce) 
	{
	if(!gameOverGUI) GameOver();
	}

	public SmoothFollow CamScriptSF;

	public void Start () 
	{
	

	// The engine, brake and GUI sounds each get their own AudioSource, added at runtime, so each
	// can play, loop and change pitch on its own.
	CarMotorSource= (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	CarMotorBrakeSource= (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	CarMotorBrakeSource.clip=MotorBrake;
	
	HighScoreTimeCreated=false;

	TrailCOM=GameObject.FindGameObjectWithTag("TrailCOM");
	TruckBack=GameObject.FindGameObjectWithTag("TruckBack");
	
	// A tag lookup finds only active objects, so TargetCamera must be active when the scene
	// starts. It is hidden here and shown again by TargetArrived.
	TargetCamera=GameObject.FindGameObjectWithTag("TargetCamera");
	TargetCamera.SetActive(false);
	
	if(GameObject.FindGameObjectWithTag("Speedometer")) 	Speedometer=GameObject.FindGameObjectWithTag("Speedometer");	
	if(GameObject.FindGameObjectWithTag("HighScoreObject")) HighScoreObject=GameObject.FindGameObjectWithTag("HighScoreObject");	

	LevelPointsSaved=false;
	
	SelectedCameraID=1;
	isGrounded=true;
	
	// Both lights are switched off here and in every driving branch of FixedUpdate.
	BackLights=GameObject.FindGameObjectsWithTag("BackLight");
	if(BackLights.Length>0)
	{
	BackLights[0].SetActive(false);
	BackLights[1].SetActive(false);
	}
	
	Smoke=(ParticleEmitter)GameObject.FindGameObjectWithTag("Smoke").GetComponent(typeof(ParticleEmitter));
	GamePanelRoot=GameObject.FindGameObjectWithTag("GamePanelRoot");
	if(GamePanelRoot && GamePanelRoot.GetComponent<AudioListener>()) Destroy(GamePanelRoot.GetComponent<AudioListener>());
		
	GUIASource= (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	GUIASource.volume=1f;

	isGamePaused=false;
	// Time.timeScale is global and survives scene loads, so a level left while paused would
	// otherwise start frozen.
	Time.timeScale=1f;

	LevelPoints=0;
	WareCount=0;
	
	// Maps SteeringLevel to lower centres of mass for the truck and the rear body, and the first
	// matching band wins. For example, SteeringLevel 47 falls in the >=45 band, giving COM y -7
	// and TrailCOM y -4.75. At 100 and above the values reach -10 and -7.5. Below 1, neither
	// object is moved. This must run before the centerOfMass assignments at the end of Start,
	// which read these positions.
	if(PlayerPrefs.GetInt("SteeringLevel")>=100)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-10f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-7.5f,TrailCOM.transform.localPosition.z);
	}
	
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=95)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-9.5f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-7.25f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=90)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-9.25f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-7f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=85)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-9f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-6.75f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=80)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-8.75f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-6.5f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=75)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-8.5f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-6.25f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=70)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-8.25f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-6f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=65)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-8f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-5.75f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=60)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-7.75f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-5.5f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=55)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-7.5f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-5.25f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=50)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-7.25f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-5f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=45)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-7f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-4.75f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=40)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-6.75f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-4.5f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=35)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-6.5f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-4.25f,TrailCOM.transform.localPosition.z);
	}
	else
	if(PlayerPrefs.GetInt("SteeringLevel")>=30)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-6.25f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-4f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=23)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-6f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-3.75f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=20)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-5.75f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-3.5f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=15)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-5.5f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-3f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=10)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-4.5f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-2.5f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=5)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-4.25f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-2.25f,TrailCOM.transform.localPosition.z);
	}
	else 
	if(PlayerPrefs.GetInt("SteeringLevel")>=1)
	{
		COM.transform.localPosition=new Vector3(COM.transform.localPosition.x,-4f,COM.transform.localPosition.z);
		TrailCOM.transform.localPosition=new Vector3(TrailCOM.transform.localPosition.x,-2f,TrailCOM.transform.localPosition.z);
	}
	
	// Upgrade levels act as percentages on the Inspector values: EngineLevel 20 turns maxTorque
	// 500 into 500*120/100 = 600. brakeTorque is an int, so its result is truncated: 333 with
	// BreakLevel 1 gives 33633/100 = 336.
	maxTorque=maxTorque*(100+PlayerPrefs.GetInt("EngineLevel"))/100;
	maxBackTorque=maxBackTorque*(100+PlayerPrefs.GetInt("EngineLevel"))/100;
	brakeTorque=brakeTorque*(100+PlayerPrefs.GetInt("BreakLevel"))/100;
	// The same SteeringLevel that lowered the centres of mass also widens maxAngle, capped at 35.
	// For example, 30 with level 20 would give 36 and is clamped to 35.
	maxAngle=maxAngle*(100+PlayerPrefs.GetInt("SteeringLevel"))/100;
	if(maxAngle>35f) maxAngle=35f;
	
	// Grip scales the same way from a base stiffness of 1, capped at 1.5. WheelLevel 30 gives 1.3,
	// and any level of 50 or more gives the cap.
	float stiffness=1f*(100+PlayerPrefs.GetInt("WheelLevel"))/100;
	if(stiffness>1.5f) stiffness=1.5f;
		
	// forwardFriction returns a struct copy, so each curve is edited and then assigned back.
	// Changing the copy alone would leave the wheel unchanged.
	WheelFrictionCurve frictionLB=WC_LB.forwardFriction;
	frictionLB.stiffness=stiffness;
	WC_LB.forwardFriction=frictionLB;
		
	WheelFrictionCurve frictionLF=WC_LF.forwardFriction;
	frictionLF.stiffness=stiffness;
	WC_LF.forwardFriction=frictionLF;
		
	WheelFrictionCurve frictionLM=WC_LM.forwardFriction;
	frictionLM.stiffness=stiffness;
	WC_LM.forwardFriction=frictionLM;
		
	WheelFrictionCurve frictionRB=WC_RB.forwardFriction;
	frictionRB.stiffness=stiffness;
	WC_RB.forwardFriction=frictionRB;
		
	WheelFrictionCurve frictionRF=WC_RF.forwardFriction;
	frictionRF.stiffness=stiffness;
	WC_RF.forwardFriction=frictionRF;
		
	WheelFrictionCurve frictionRM=WC_RM.forwardFriction;
	frictionRM.stiffness=stiffness;
	WC_RM.forwardFriction=frictionRM;
	
	carStop=false;
	gameOverGUI=false;
	TargetArrivedGUI=false;
	levelFinishGUI=false;

	// Starts the countdown. Update decrements timeLeft, and calculateStars later turns what is
	// left into points.
	timerActive=true;
	isCalculateStars=false;
	timeLeft=timeStart;
	
	// The COM object's localPosition is used directly as the body's local centre of mass, so it
	// only matches when COM is a direct child of this body. The same holds for TrailCOM under
	// TruckBack.
	if(COM)
	GetComponent<Rigidbody>().centerOfMass = COM.transform.localPosition;
	
	if(TrailCOM)
	TruckBack.GetComponent<Rigidbody>().centerOfMass = TrailCOM.transform.localPosition;
	
	findGamePanel();
	}

	/// <summary>
	/// The tag lookups succeed only for active labels. Update calls this again each frame while
	/// either label reference is missing.
	/// </summary>
	public void findGamePanel() 
	{
		if(GameObject.FindGameObjectWithTag("CountdownTimer")) timeLabel=GameObject.FindGameObjectWithTag("CountdownTimer").GetComponent<UILabel>();
		if(GameObject.FindGameObjectWithTag("BombCount")) bombLabel=GameObject.FindGameObjectWithTag("BombCount").GetComponent<UILabel>();	
	}

	/// <summary>
	/// Toggles pause. A time scale of 0 stops FixedUpdate, so the engine sound stopped here stays
	/// off until the game resumes. On resume, carStop is rebuilt from gameOverGUI and
	/// TargetArrivedGUI, so a failed or finished level stays stopped with its timer off.
	/// </summary>
	public void pauseGame () 
	{
	
		if(!isGamePaused)
		{
		timerActive = false;
		carStop=true;
		isGamePaused=true;
		Time.timeScale=0;
		
		GamePanelRoot.SendMessage("ShowGamePausePanel");	
		CarMotorSource.Stop();
		}
		else 
		{
		isGamePaused=false;
		carStop=gameOverGUI || TargetArrivedGUI;
		timerActive = !carStop;
		Time.timeScale=1f;
		
		GamePanelRoot.SendMessage("resumeGame");
		}
	}


	
	/// <summary>
	/// Runs the same resume steps as the second branch of pauseGame. GamePanelRoot is messaged only
	/// if a GamePausePanel is still active.
	/// </summary>
	public void resumeGame()
	{
	isGamePaused=false;
	carStop=gameOverGUI || TargetArrivedGUI;
	timerActive = !carStop;
	Time.timeScale=1f;
	
	if(GameObject.FindGameObjectWithTag("GamePausePanel")) 	GamePanelRoot.SendMessage("resumeGame");
	}

	public void Update ()
	{
		// The speedometer gets the velocity magnitude times 0.9. FixedUpdate keeps a separate km/h
		// value, times 3.6, in carSpeed.
		float speed = this.GetComponent<Rigidbody>().velocity.magnitude*0.9f;
		if(Speedometer) Speedometer.SendMessage("ChangeSpeed",speed);
		
		
		// If the game is paused but no active GamePausePanel remains, the game resumes on its own.
		if(isGamePaused && !(GameObject.FindGameObjectWithTag("GamePausePanel")))
		resumeGame();		
		
		// Escape and Menu both toggle pause through pauseGame.
		if(Input.GetKeyDown(KeyCode.Escape))
		pauseGame();
		
		if(Input.GetKeyDown(KeyCode.Menu))
		pauseGame();
		
		// Update keeps running at time scale 0, but Time.deltaTime is then 0, so the countdown
		// cannot advance while paused.
		if(timerActive)
		{
		if(timeLeft>0)
		timeLeft-=1*Time.deltaTime;
		else 
		{
		// Clamped to 0 before GameOver so the label never shows a negative time.
		timeLeft=0;
		if(!gameOverGUI) GameOver();
		}
		
		// Losing every Ware ends the game, but only once timeLeft is under 295 seconds. With the
		// default timeStart of 300, the check starts after about five seconds of countdown. The
		// 295 is absolute, so a timeStart below it starts the check at once.
		if(timeLeft<295 && WareCount==0 && !gameOverGUI)
		GameOver();
		}
		

		
		// While the label is missing, each frame retries the lookup instead of writing the text.
		if(!timeLabel)
		findGamePanel();
		else
		timeLabel.text=FormatTime((int)timeLeft);
		
		
		// GooglePlayStatus defaults to 1 when unset, and 1 doubles the ware value: 3 wares at
		// WarePrice 35 show 210, otherwise 105. The same doubling applies in
		// LevelCompleteMenuActive and calculateStars.
		if(PlayerPrefs.GetInt("GooglePlayStatus",1)==1)
		{
		if(!bombLabel)
		findGamePanel();
		else	
		bombLabel.text=(WareCount*(WarePrice*2)).ToString();
		}
		else 
		{
		if(!bombLabel)
		findGamePanel();
		else	
		bombLabel.text=(WareCount*(WarePrice)).ToString();
		}

	}
	
	/// <summary>
	/// Setting gameOverGUI stops FixedUpdate from restarting the idle loop, so MotorStop is the
	/// last engine sound.
	/// </summary>
	public void GameOver ()
	{
		gameOverGUI=true;
		carStop=true;
		
		if(GamePanelRoot)
		GamePanelRoot.SendMessage("ShowGameOverPanel");
		
		CarMotorSource.Stop();
		CarMotorSource.PlayOneShot(MotorStop);
	}
	
	/// <summary>
	/// Nothing here runs when WareCount is 0. With wares left, it removes their Rigidbodies so
	/// physics no longer moves them. It then stops the truck and timer, opens the level-complete
	/// menu, and swaps the active truck camera for TargetCamera.
	/// </summary>
	public void TargetArrived ()
	{
	if(WareCount>0)
	{
	
			for(int i=0;i<WareCount;i++)
			{
				// Wares comes from the latest CheckWCount, so every index below WareCount is in
				// range.
				if(Wares[i].GetComponent<Rigidbody>())
				{
				Destroy(Wares[i].GetComponent<Rigidbody>());
				}
			}
	
	
	TargetArrivedGUI=true;
	carStop=true;
	
	levelFinishGUI=true;
	
	timerActive=false;
	
	GamePanelRoot.SendMessage("ShowLevelCompleteMenu",gameObject);
	CarMotorSource.Stop();
	CarMotorSource.PlayOneShot(MotorStop);
	
		// Only the camera matching SelectedCameraID is active, so only that one is hidden.
		if(SelectedCameraID==1)
		TruckCameras[0].SetActive(false);
			
		if(SelectedCameraID==2)
		TruckCameras[1].SetActive(false);

		TargetCamera.SetActive(true);
	}
	}
	
	/// <summary>
	/// Records the elapsed time once and starts the tally: isCalculateStars makes FixedUpdate call
	/// calculateStars every physics step. The labels and star slots are found by tag, so they must
	/// be active here, and the slots are then hidden until their stars are earned. For example,
	/// timeStart 300 and timeLeft 212.6 give HighScoreTime 87 and a label of 01:27.
	/// </summary>
	public void LevelCompleteMenuActive () 
	{
		
		if(!HighScoreTimeCreated)
		{
		HighScoreTimeCreated=true;
		HighScoreTime=(int)(timeStart-timeLeft);
		}
		
		isCalculateStars=true;
		timerActive=false;
		
		LCTimeLabel=GameObject.FindGameObjectWithTag("LCTimeLabel").GetComponent<UILabel>();
		LCPointLabel=GameObject.FindGameObjectWithTag("LCPointLabel").GetComponent<UILabel>();
		
		Star1Slot=GameObject.FindGameObjectWithTag("Star1Slot");
		Star2Slot=GameObject.FindGameObjectWithTag("Star2Slot");
		Star3Slot=GameObject.FindGameObjectWithTag("Star3Slot");
		
		Star1Slot.SetActive(false);
		Star2Slot.SetActive(false);
		Star3Slot.SetActive(false);
        
		// This label first shows the value of the wares. calculateStars then overwrites it with
		// the running LevelPoints.
		if(PlayerPrefs.GetInt("GooglePlayStatus",1)==1)
        LCPointLabel.text=(WareCount*(WarePrice*2)).ToString();
		else 
		LCPointLabel.text=(WareCount*(WarePrice)).ToString();
		
		LCTimeLabel.text=FormatTime((int)(timeStart-timeLeft));
   }
   
   /// <summary>
   /// Runs once per physics step. It first turns remaining time into points, one whole second per
   /// step. Once time is spent, it removes wares one per qualifying step. When both are used up it
   /// pays out once, and on every call it updates the stars.
   /// </summary>
   public void calculateStars()
   {
   	// For example, timeLeft 12.4 takes 13 steps (11.4 down to 0.4, then -0.6). That adds 13*10*2 =
   	// 260 points with PointsForTime 10 and GooglePlayStatus 1, and the label then shows
   	// FormatTime(0), which is 00:00.
   	if(timeLeft>0)
   	{
   	timeLeft-=1;
   	
   	if(PlayerPrefs.GetInt("GooglePlayStatus",1)==1)
   	LevelPoints+=PointsForTime*2;
   	else 
   	LevelPoints+=PointsForTime;

   	
   	LCTimeLabel.text=FormatTime((int)timeLeft);
	LCPointLabel.text=LevelPoints.ToString();
	
	GUIASource.PlayOneShot(PointClick);
	
   	}
   	else 
   	if(WareCount>0)
   	{
   	 // Time.time % 2 >= 1 is true for one second out of every two, so wares are counted in bursts
   	 // with pauses between them.
   	 if(Time.time % 2 >= 1f)
   	 {
   	 if(GameObject.FindGameObjectsWithTag("Ware").Length>0)
   	 {
   	 // WareCount is decremented here and recounted by CheckWCount after this call in the same
   	 // FixedUpdate.
   	 WareCount--;
   	 GameObject ware=GameObject.FindGameObjectsWithTag("Ware")[0];
   	 // Hidden at once, so a second physics step in the same frame cannot find and score it again.
   	 ware.SetActive(false);
    Destroy(ware);
   	
   	if(PlayerPrefs.GetInt("GooglePlayStatus",1)==1)
   	LevelPoints+=WarePrice*2;
   	else 
   	LevelPoints+=WarePrice;
   	
   	LCPointLabel.text=LevelPoints.ToString();
   	GUIASource.PlayOneShot(PointBombClick);	
   	 }
   	 }
   	}

   	// Runs once both time and wares are used up. LevelPointsSaved makes the money message and the
   	// highscore submissions happen a single time.
   	if(WareCount<=0 && timeLeft<=0)
   	{
   		if(!LevelPointsSaved)
   		{
   		LevelPointsSaved=true;

   	GamePanelRoot.SendMessage("AddUserMoney",LevelPoints);
   	
   	if(HighScoreObject)
   	{
   		// Both submissions need GooglePlayStatus 1, which is the default when the key is unset.
   		if(PlayerPrefs.GetInt("GooglePlayStatus",1)==1)
   		HighScoreObject.SendMessage("SubmitMoneyHighscore",LevelPoints);
   		
   		if(PlayerPrefs.GetInt("GooglePlayStatus",1)==1)
   		HighScoreObject.SendMessage("SubmitTimeHighscore",HighScoreTime);
   	}
    	
        }
  

   	}
   	
   	// Stars are checked on every call, so they appear as LevelPoints climbs during the tally, and
   	// each sound flag plays its star sound once. The saved <scene>_Stars value is only ever
   	// raised. For example, 2150 points with thresholds 1000, 2000 and 3000 light stars 1 and 2 and
   	// raise a stored 0 or 1 to 2.
   	if(LevelPoints>=PointsForLevel1)
   	{
   	if(!star1soundplayed) 
   	{
   	GUIASource.PlayOneShot(StarSound);
   	star1soundplayed=true;
   	}
   	if(Star1Slot) 
   	Star1Slot.SetActive(true);
   	
   	if(PlayerPrefs.GetInt(Application.loadedLevelName+"_Stars")<1) 
   	PlayerPrefs.SetInt(Application.loadedLevelName+"_Stars",1);
   	}
   	
   	if(LevelPoints>=PointsForLevel2)
   	{
   	if(!star2soundplayed) 
   	{
   	GUIASource.PlayOneShot(StarSound);
   	star2soundplayed=true;
   	}
   	if(Star2Slot) 
   	Star2Slot.SetActive(true);
   	
   	if(PlayerPrefs.GetInt(Application.loadedLevelName+"_Stars")<2) 
   	PlayerPrefs.SetInt(Application.loadedLevelName+"_Stars",2);
   	}
   	
   	if(LevelPoints>=PointsForLevel3)
   	{
   	if(!star3soundplayed) 
   	{
   	GUIASource.PlayOneShot(StarSound);
	star3soundplayed=true;
   	}
   	if(Star3Slot) 
   	Star3Slot.SetActive(true);

    if(PlayerPrefs.GetInt(Application.loadedLevelName+"_Stars")<3) 
   	PlayerPrefs.SetInt(Application.loadedLevelName+"_Stars",3);
   	}
   	
   }

	
	/// <summary>
	/// The pad handlers only set flags, which FixedUpdate reads on the next physics step.
	/// </summary>
	public void GasPadPressed() { isGasPadPressed=true;	}
	
	public void GasPadReleased() { isGasPadPressed=false; }
	
	public void BackPadPressed() { isBackPadPressed=true; }
	
	public void BackPadReleased() { isBackPadPressed=false; }
	
	public void FixedUpdate ()
	{
		// Speed in km/h from m/s, truncated. It is a magnitude, so it is never negative and does
		// not tell forward from backward.
		carSpeed = (int)(this.GetComponent<Rigidbody>().velocity.magnitude * 3.6f); 
		
		// calculateStars runs before CheckWCount, so the recount already leaves out a ware it has
		// just hidden.
		if(isCalculateStars) calculateStars();
		
		CheckWCount();
		
		// Only the right back wheel decides isGrounded, which gates the brake sound.
		if(WC_RB.isGrounded)
		isGrounded=true;
		else isGrounded=false;

		// Engine pitch rises 0.1 per second while accelerating, from 1 to about 1.5 in five
		// seconds, and falls back to 1 otherwise. It also sets the engine volume and the smoke
		// speed below.
		if(isGasPadPressed && !carStop)
		{
		if(MotorIdlePitch<1.5f) MotorIdlePitch+=0.1f*Time.fixedDeltaTime;
		}
		else 
		{
		if(MotorIdlePitch>1f) MotorIdlePitch-=0.1f*Time.fixedDeltaTime;
		}
			
		// In this class, isBrakePadPressed is set only by the back-pad braking branch below and
		// cleared by the others. The sound plays only above 20 km/h, so Clamp01(carSpeed*0.1) is
		// always 1 and the volume is 0.2. Pitch falls from 1.2 toward 0.8 and resets on release.
		if(isBrakePadPressed)
		{
			if(MotorBrakePitch>=0.8f) MotorBrakePitch-=0.1f*Time.fixedDeltaTime;
			CarMotorBrakeSource.pitch=MotorBrakePitch;
			CarMotorBrakeSource.minDistance=20;
			CarMotorBrakeSource.loop=true;
			
			if(carSpeed>20)
			{
			if(!CarMotorBrakeSource.isPlaying && isGrounded)
            {
            CarMotorBrakeSource.volume=Mathf.Clamp01(Mathf.Abs(carSpeed) * (0.1f)) * 0.2f;
            CarMotorBrakeSource.Play();
            }
            }
            else CarMotorBrakeSource.Stop();
            }
            else 
            {
            CarMotorBrakeSource.Stop();
            MotorBrakePitch=1.2f;
            }
            
            
        // The smoke rises at 2 to about 2.5 as the pitch goes from 1 to 1.5.
        Smoke.localVelocity=new Vector3(0,1+MotorIdlePitch,0);
		
		CarMotorSource.pitch=MotorIdlePitch;
		CarMotorSource.volume=MotorIdlePitch*1.5f;
		
		// Restarts the idle loop whenever the engine source is silent, such as after pauseGame
		// stops it, except after game over or arrival.
		if(!CarMotorSource.isPlaying && !gameOverGUI && !TargetArrivedGUI)
		{
    	CarMotorSource.clip=MotorIdle;
    	CarMotorSource.loop=true;
    	CarMotorSource.minDistance=20;
    	CarMotorSource.Play();
		}

		// Inside FixedUpdate, Time.deltaTime equals Time.fixedDeltaTime, so each of the six wheels
		// gets maxTorque times the fixed step: 600 at 0.02 s gives 12.
		if(isGasPadPressed && !carStop)
		{
		DriveFrontDirection=true;
		isBrakePadPressed=false;
		
		WC_RB.brakeTorque=0;
		WC_RM.brakeTorque=0;
		WC_RF.brakeTorque=0;
		WC_LB.brakeTorque=0;
		WC_LM.brakeTorque=0;
		WC_LF.brakeTorque=0;
		
		WC_RB.motorTorque = maxTorque * Time.deltaTime;
		WC_RM.motorTorque = maxTorque * Time.deltaTime;
		WC_RF.motorTorque = maxTorque * Time.deltaTime;
		WC_LB.motorTorque = maxTorque * Time.deltaTime;
		WC_LM.motorTorque = maxTorque * Time.deltaTime;
		WC_LF.motorTorque = maxTorque * Time.deltaTime;
		
		if(BackLights.Length>0)
		{
		BackLights[0].SetActive(false);
		BackLights[1].SetActive(false);
		}
		}
		else
		if(isBackPadPressed && !carStop)
		{
		
		// Pressing back while DriveFrontDirection is set brakes until carSpeed truncates to 0,
		// that is, below 1 km/h. That step releases the brakes and clears DriveFrontDirection, and
		// later steps apply reverse torque. The first else pairs with the carSpeed check and the
		// second with the DriveFrontDirection check.
		if(DriveFrontDirection)
		if(carSpeed>0)
		{
		
		WC_RB.motorTorque =0;
		WC_RM.motorTorque =0;
		WC_RF.motorTorque =0;
		WC_LB.motorTorque =0;
		WC_LM.motorTorque =0;
		WC_LF.motorTorque =0;
		
		WC_RB.brakeTorque = brakeTorque * Time.deltaTime;
		WC_RM.brakeTorque = brakeTorque * Time.deltaTime;
		WC_RF.brakeTorque = brakeTorque * Time.deltaTime;
		WC_LB.brakeTorque = brakeTorque * Time.deltaTime;
		WC_LM.brakeTorque = brakeTorque * Time.deltaTime;
		WC_LF.brakeTorque = brakeTorque * Time.deltaTime;
		
		isBrakePadPressed=true;
		} 
		else 
		{
		WC_RB.brakeTorque = 0;
		WC_RM.brakeTorque = 0;
		WC_RF.brakeTorque = 0;
		WC_LB.brakeTorque = 0;
		WC_LM.brakeTorque = 0;
		WC_LF.brakeTorque = 0;
		
		isBrakePadPressed=false;
		DriveFrontDirection=false;
		}

		else 
		{
		WC_RB.motorTorque = -maxBackTorque * Time.deltaTime;
		WC_RM.motorTorque = -maxBackTorque * Time.deltaTime;
		WC_RF.motorTorque = -maxBackTorque * Time.deltaTime;
		WC_LB.motorTorque = -maxBackTorque * Time.deltaTime;
		WC_LM.motorTorque = -maxBackTorque * Time.deltaTime;
		WC_LF.motorTorque = -maxBackTorque * Time.deltaTime;
		DriveFrontDirection=false;
		}
		
		if(BackLights.Length>0)
		{
		BackLights[0].SetActive(false);
		BackLights[1].SetActive(false);
		}
		}
		else 
		{
		// With no pad pressed, or while carStop is set, motor torque is dropped and half the brake
		// torque holds the truck. brakeTorque/2 is integer division, so 1151 gives 575 before
		// scaling by the step.
		isBrakePadPressed=false;
		WC_RB.motorTorque = 0;
		WC_RM.motorTorque = 0;
		WC_RF.motorTorque = 0;
		WC_LB.motorTorque = 0;
		WC_LM.motorTorque = 0;
		WC_LF.motorTorque = 0;
		
		WC_RB.brakeTorque = brakeTorque/2*Time.deltaTime;
		WC_RM.brakeTorque = brakeTorque/2*Time.deltaTime;
		WC_RF.brakeTorque = brakeTorque/2*Time.deltaTime;
		WC_LB.brakeTorque = brakeTorque/2*Time.deltaTime;
		WC_LM.brakeTorque = brakeTorque/2*Time.deltaTime;
		WC_LF.brakeTorque = brakeTorque/2*Time.deltaTime;
		
		if(BackLights.Length>0)
		{
		BackLights[0].SetActive(false);
		BackLights[1].SetActive(false);
		}
		}
		
		// Runs after the branches above and overrides their brake torque. Both pad branches
		// require !carStop, so a stopped truck always takes the coasting branch first, which has
		// already cut motor torque.
		if(carStop)
		{
		WC_RB.brakeTorque =brakeTorque*3 * Time.deltaTime;
		WC_RM.brakeTorque =brakeTorque*3 * Time.deltaTime;
		WC_RF.brakeTorque =brakeTorque*3 * Time.deltaTime;
		WC_LB.brakeTorque =brakeTorque*3 * Time.deltaTime;
		WC_LM.brakeTorque =brakeTorque*3 * Time.deltaTime;
		WC_LF.brakeTorque =brakeTorque*3 * Time.deltaTime;	
		
		if(BackLights.Length>0)
		{
		BackLights[0].SetActive(false);
		BackLights[1].SetActive(false);
		}
		}

	}
	
	/// <summary>
	/// Formats whole seconds as mm:ss with two-digit padding: 125 gives 02:05 and 754 gives 12:34.
	/// Minutes past 99 simply grow, so 6000 gives 100:00.
	/// </summary>
	public string FormatTime (int timeL) 
	{
	 int minutes = timeL/60;

	 int seconds = timeL%60;

	 string time=null;

		if(minutes<10)
		time="0"+minutes+":";
		else 
		time=minutes+":";
		
		if(seconds<10)
		time=time+"0"+seconds;
		else 
		time=time+seconds;
	 
	 return time;
	}
}
