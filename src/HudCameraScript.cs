/*
 * Runs one level's HUD. Each frame Update first calls gameCalculation, which drains the clock that
 * setLevelValues chose and ends the level on timeout or when no lives remain. It then services
 * three timers and raycasts mouse or touch input from HudCamera into DriveScript fields through
 * touchBegainFunctions and touchEndFunctions, with the pause button handled in BtnFunctions. Other
 * scripts call the public sound methods, consumeLife and setPrefrences. Timeout, crash and
 * completion each write Earning, Time and GameOver to PlayerPrefs before loading the Game Over
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the in-game HUD. It maps touch or mouse raycasts to DriveScript inputs, counts down the
/// level clock and lives, and loads "Game Over" on timeout, crash or completion.
/// </summary>
public class HudCameraScript : MonoBehaviour {

	public Camera HudCamera;
	public GameObject pauseButton;
	public GameObject lightButton;
	public GameObject raceButton;
	public GameObject breakButton;
	public GameObject gearButton;
	public GameObject nitroButton;
	public GameObject timeBar;
	public GameObject progressBar;
	public GameObject lifesNumber;
	public GameObject objectiveDialog;
	public GameObject objectiveText;
	public GameObject levelStrip;
	public GameObject insideView;
	public GameObject outsideView;
	public GameObject pauseMenu;

	public GameObject pauseMainMenuButton;
	public GameObject pauseRestartButton;
	public GameObject pauseResumeButton;
	public GameObject hudObj;
	public GameObject checkListDialog;
	private Vector3 checkListDialogOldPosition;
	public GameObject objectiveCheck;
	public GameObject Truck;
	public GameObject OutSideCamera;
	public GameObject mapCamera;
	public bool isPause = false;
	public bool gameOver;
	int selectedTruck = 1;
	private int isListOn = 0;
	public float mytime;
	
	/// <summary>
	/// Start copies the time bar's starting x scale here. After that it is the fraction of the
	/// clock left, from about 1 down to 0, and it drives both the bar's width and the earning tier.
	/// </summary>
	public float timeBarValue;
	public float totalTime;

	public int lifes;

	public int earning;
	public AudioClip hornClip;
	public AudioClip breakClip;
	public AudioClip busStartClip;
	public AudioClip busSoundClip;
	public AudioClip crashSoundClip;
	public AudioClip lightSoundClip;
	public AudioClip bumpClip;
	public AudioClip ringCollectionClip;
	AudioSource mAudioSource;
	AudioSource mAudioSource1;
	AudioSource mAudioSource2;


	private bool checkListDialogeShown;




	public GameObject reverse_btn;
	public GameObject fwd_btn;
	public GameObject right_btn;
	public GameObject left_btn;
	public DriveScript vControl;
	public Timer startTimer;
	public Timer endTimer;
	public Timer hornTimer;
	private bool isBrakeApplied;
	public bool insideCamera = true;
	public float direction=1;

	public TargetObjectives tObjectives;
	private bool raceIsOn;
	private RaycastHit hit;
	// The control each finger last pressed (-1 for the mouse), which its release ends.
	private Dictionary<int, RaycastHit> pressedHits = new Dictionary<int, RaycastHit>();
	private Ray myRay;
	private Ray ray;
	private Touch touch;

	private GameObject lifeAndTimeBar;

	/// <summary>
	/// Because it is static, every instance shares it, and Update copies it into SmoothFollowCSharp
	/// each frame.
	/// </summary>
	public static float outsideCamHeight = 2;
	/// <summary>
	/// While false, further consumeLife calls are ignored, so one collision costs only one life.
	/// </summary>
	private bool consumeLifeFlag;

	private float timebarOffsetx = 0;

	private bool loadNextLevelAfterDelay;
	private double delayTimer;

	private bool outSideCamera;


	void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}

	void Awake()
	{
		// startTimer delays enableStartObjects, and hornTimer re-arms playBreakSound once it
		// fires. endTimer is only stopped when it fires.
		startTimer = new Timer();
		startTimer.SetTimeDuration(4);
		endTimer = new Timer();
		endTimer.SetTimeDuration(4);
		hornTimer = new Timer();
		hornTimer.SetTimeDuration(2);
	}

	// Use this for initialization
	void Start () 
	{
		
		Debug.Log("hudcamera");

		// Ad calls are skipped in the Windows editor and when the remove-ads preference is 1.
		if(Application.platform != RuntimePlatform.WindowsEditor && PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1){
			
			MoPubAds.hideBanner();
			
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		}
		
		Debug.Log("Hud Camera Script");
		setLevelValues ();
		// This has to follow setLevelValues, because totalTime is the denominator of every later
		// timeBarValue.
		totalTime = mytime;
		timeBarValue = timeBar.transform.localScale.x;
		Debug.Log ("Time Bar value " + timeBarValue);

		consumeLifeFlag = true;

		gameOver = false;

		Debug.Log (Truck.name);

		


		// mAudioSource2 carries all the one-shot effects and stopHorn, while the engine loop uses
		// Truck.audio. This keeps effects from cutting off the engine.
		mAudioSource2 = Truck.AddComponent<AudioSource>();
		mAudioSource = Truck.AddComponent<AudioSource>();	


		// The sprite path ends in the Level preference; for example, level 3 loads the sprite
		// named l3.
		levelStrip.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/LevelSelection/Levels Text/l" + 
		                                                           PlayerPrefs.GetInt ("Level"), typeof(Sprite));

		// The strip slides in to x 0 after one second, and the second tween slides it out to -8
		// starting at two seconds.
		iTween.MoveTo(levelStrip,iTween.Hash("x", 0f,"easeType",iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f,"delay",1f));
		iTween.MoveTo(levelStrip,iTween.Hash("x", -8f,"easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1f,"delay",2f));

		lifeAndTimeBar = GameObject.Find ("life and time");

		// gameCalculation only counts down while this bar is active, so hiding it here stops the
		// Level_0 clock.
		if (Application.loadedLevelName == "Level_0") 
		{
			lifeAndTimeBar.SetActive(false);
		}

		startTimer.StartTimer();
	}

	void Update () 
	{

		// Reset before gameCalculation each frame. While the flag is set, delayTimer grows by 0.1
		// plus the frame time, and at 10 it loads Game Over.
		loadNextLevelAfterDelay = false;

		gameCalculation ();
		

		if (loadNextLevelAfterDelay) 
		{
			delayTimer = delayTimer +0.1 + Time.deltaTime;
		}

		if (delayTimer >= 10) 
		{
			Debug.Log("Load Game Over");
			Application.LoadLevel ("Game Over");
		}


	
		// When hornTimer fires it clears isBrakeApplied, which lets the next playBreakSound play
		// again.
		if (hornTimer != null && hornTimer.Toggle()) 
		{
			hornTimer.Stop();

			isBrakeApplied = false;
		}

		// Truck and HUD stay hidden until startTimer fires.
		if (startTimer != null && startTimer.Toggle()) 
		{
			startTimer.Stop();
			enableStartObjects(true);
		}
		if (endTimer != null && endTimer.Toggle()) 
		{
			endTimer.Stop();
		} 
		else if (!endTimer.isStarted) 
		{
		}

		if (OutSideCamera != null)
			OutSideCamera.GetComponent<SmoothFollowCSharp> ().height = outsideCamHeight;


		if (Application.platform == RuntimePlatform.WindowsEditor) {



			// GetMouseButton is true on every held frame, so the press handling repeats each frame
			// and the latest hit is stored under key -1.
			if (Input.GetMouseButton (0)) {
				ray = HudCamera.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
					touchBegainFunctions (hit);
					pressedHits[-1] = hit;
				}
			}

			if (Input.GetMouseButtonUp (0)) {
				// A release ends the control that was last pressed, wherever the pointer is now.
				if (pressedHits.TryGetValue (-1, out hit) && pressedHits.Remove (-1)) {
					touchEndFunctions (hit);
				}
			}

		} else {

			for (int i = 0; i < Input.touchCount; i++) {
				
				touch = Input.GetTouch (i);
				ray = HudCamera.ScreenPointToRay (touch.position);
				
				// On touch, the pause button reacts when the finger goes down; in the editor it
				// reacts on mouse release.
				if (Physics.Raycast (ray, out hit)) {
					if (touch.phase == TouchPhase.Began) {				
						pressedHits[touch.fingerId] = hit;
						touchBegainFunctions (hit);				
						if (!isPause) {
							BtnFunctions (hit);
						}
					}
				} 
				// A touch's end releases the control its finger pressed, wherever it is lifted.
				if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && pressedHits.TryGetValue (touch.fingerId, out hit) && pressedHits.Remove (touch.fingerId)) {					
					touchEndFunctions (hit);
				} 
			}

		}

		// In the editor, the pause button fires when the mouse is released over it, and only while
		// not paused.
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			
			myRay = HudCamera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (myRay, out hit)) {
				if (Input.GetMouseButtonUp (0) && !isPause) {
					BtnFunctions (hit);
				}
				if (Input.GetMouseButtonDown (0) && !isPause) {
					
				}
				
			}

		}

		// The bar's width tracks the remaining time fraction; for example, 0.5 draws it at half
		// scale.
		timeBar.transform.localScale = new Vector3 (timeBarValue, 1, 1);

		lifesNumber.transform.GetComponent<TextMesh>().text = " x " + lifes;
	}

	/// <summary>
	/// Compares the hit collider with each control, so a hit on anything else changes nothing.
	/// raceIsOn set here makes gameCalculation raise the engine pitch.
	/// </summary>
	void touchBegainFunctions (RaycastHit mhit) 
	{

		if (mhit.collider.gameObject == fwd_btn.gameObject) 
		{	
			raceIsOn = true;
			vControl.speedvalue = 1;
			Debug.Log ("race fwd");
		}
		if (mhit.collider.gameObject == reverse_btn.gameObject) 
		{
			raceIsOn = true;
			vControl.speedvalue = -1;
			Debug.Log ("race reverse");
		}
		
		// Pressing brake both stops the throttle and ends raceIsOn.
		if (mhit.collider.gameObject == breakButton.gameObject) 
		{
			vControl.speedvalue = 0;
			raceIsOn = false;
			
		}
		if (mhit.collider.gameObject == right_btn.gameObject) {

			vControl.steerval = 1;
			
		}
		
		if (mhit.collider.gameObject == left_btn.gameObject) {
			
			vControl.steerval = -1;
			
		}

		if (mhit.collider.gameObject == nitroButton.gameObject) 
		{
			vControl.nos = true;
			
		}

	}

	/// <summary>
	/// Every release returns its control to neutral. Letting go of either steering button sets
	/// steerval to 0 even if the other side is still held.
	/// </summary>
	void touchEndFunctions (RaycastHit mhit) 
	{
		Debug.Log ("touch end function");

		if (mhit.collider.gameObject == fwd_btn.gameObject) 
		{
			vControl.speedvalue = 0;
			raceIsOn = false;
		}

		if (mhit.collider.gameObject == reverse_btn.gameObject)
		 {
			vControl.speedvalue = 0;
			raceIsOn = false;
		}


		if (mhit.collider.gameObject == breakButton.gameObject) 
		{
			vControl.speedvalue = 0;
			raceIsOn = false;
			
		}
		if (mhit.collider.gameObject == right_btn.gameObject) {
			vControl.steerval = 0;
		}
		if (mhit.collider.gameObject == left_btn.gameObject) {
			vControl.steerval = 0;
		}

		if (mhit.collider.gameObject == nitroButton.gameObject) 
		{
			vControl.nos = false;
			
		}
	}

	void BtnFunctions (RaycastHit mhit) 
	{
		if ((mhit.collider.gameObject == pauseButton.gameObject)) 
		{
			pauseFunction();
			
			Debug.Log ("Paused With Leadbolt interstitial ");
		}

	}

	/// <summary>
	/// Called first in Update, so the game-over checks run before any input is processed that
	/// frame.
	/// </summary>
	public void gameCalculation()
	{
		if (!isPause && lifeAndTimeBar && lifeAndTimeBar.activeSelf) {
			mytime = mytime - Time.deltaTime;
		
			if (!gameOver) 
			{
				// Example: with totalTime 60 and mytime 30, the value is just under 0.5.
				timeBarValue = ((mytime-Time.deltaTime) / totalTime);

			}
		}
		
		// Both end checks run on every frame until the scene changes. Level values outside 0
		// through 15 keep the inspector lifes and mytime.
		if (timeBarValue <= 0) {
			gameOver = true;
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt("Time",0);
			PlayerPrefs.SetString("GameOver","TimeUp");
			Application.LoadLevel ("Game Over");
		}		
		
		if (lifes <= 0) {
			gameOver = true;
			
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt("Time",0);
			PlayerPrefs.SetString("GameOver","Crash");
			Application.LoadLevel ("Game Over");
		}
		
		// Tiers: above 0.8 earns 200, 0.5 to 0.8 earns 150, 0.3 to 0.5 earns 120, and 0 to 0.3
		// earns 90. At exact boundaries the later check wins, so 0.5 gives 120 and 0.3 gives 90.
		if (timeBarValue <= 0.8 && timeBarValue >= 0.5) {
			earning = 150;
		}
		
		if (timeBarValue <= 0.5 && timeBarValue >= 0.3) {
			earning = 120;
		}
		
		if (timeBarValue <= 0.3 && timeBarValue >= 0) {
			earning = 90;
		} else {
			if(timeBarValue > 0.8f)
			{
				earning = 200;
			}
		}
		
		// Pitch rises 0.01 per frame while driving, up to just over 3, and falls back toward 1
		// otherwise.
		if (raceIsOn && Truck.audio.pitch <= 3f)
		{
			Truck.audio.pitch += 0.01f;
		}

		if (!raceIsOn && Truck.audio.pitch > 1f)
		{
			Truck.audio.pitch -= 0.01f;
		}
		
	}



	public void setPrefrences()
	{
		Debug.Log ("in set prefrence section "); 
		
		PlayerPrefs.SetInt ("Earning", earning);
		
		// Both values are truncated before subtracting; for example, totalTime 60 and mytime 42.7
		// store 18.
		int deducedTime = ((int)totalTime - (int)mytime);
		
		PlayerPrefs.SetInt ("Time", deducedTime);
		
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		
		Application.LoadLevel ("Game Over");
		
	}

	public void loadNextLevel()
	{
		Application.LoadLevel ("Game Over");
	}


	/// <summary>
	/// OutSideCamera is switched only when outSideCamera is true, while Truck and hudObj always
	/// follow enable.
	/// </summary>
	public void enableStartObjects(bool enable)
	{
		Truck.SetActive (enable);

		if (outSideCamera) 
		{
			OutSideCamera.SetActive(enable);
		}
		hudObj.SetActive (enable);
	}

	public void playHorn()
	{
		mAudioSource2.PlayOneShot (hornClip);
	}

	public void playCrashSound()
	{
		mAudioSource2.PlayOneShot (crashSoundClip);
	}

	public void playLightSound()
	{
		mAudioSource2.PlayOneShot (lightSoundClip);
	}

	public void playRingCollectionSound()
	{
		mAudioSource2.PlayOneShot (ringCollectionClip);
	}

	public void stopHorn()
	{
		mAudioSource2.Stop();
	}

	public void playBusStart()
	{
		Truck.audio.clip = busSoundClip;
		Truck.audio.loop = true;
		Truck.audio.Play();
	}

	/// <summary>
	/// The first call plays the brake clip and starts hornTimer. Later calls are ignored until
	/// Update sees that timer fire and clears isBrakeApplied.
	/// </summary>
	public void playBreakSound()
	{
		if(isBrakeApplied)
		{
			return;
		}
		isBrakeApplied = true;
		mAudioSource2.PlayOneShot (breakClip);

		hornTimer.StartTimer ();
	}

	public void playBusSound()
	{

		Truck.audio.Play();

	}

	public void stopBusSound()
	{
		Truck.audio.Stop();

	}

	/// <summary>
	/// Removes one life and then locks further loss until the pulse animation ends.
	/// </summary>
	public void consumeLife()
	{
		if (consumeLifeFlag) //to consume life for only momentarily time frame
		{
			playCrashSound();
			lifes--;
			
			consumeLifeFlag = false;
			
			// The four tweens pulse the counter between scales 0.2 and 0.1. The last one ends at
			// about 1.2 seconds and calls setConsumeLifeFlag to re-arm life loss.
			iTween.ScaleTo(lifesNumber,iTween.Hash("x",0.2f,"y",0.2f,"easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f));
			iTween.ScaleTo(lifesNumber,iTween.Hash("x",0.1f,"y",0.1f,"easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f,"delay",0.3f));
			iTween.ScaleTo(lifesNumber,iTween.Hash("x",0.2f,"y",0.2f,"easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f,"delay",0.6f));
			iTween.ScaleTo(lifesNumber,iTween.Hash("x",0.1f,"y",0.1f,"easeType",iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 0.3f,"delay",0.9f, "oncomplete", "setConsumeLifeFlag", "oncompletetarget", transform.gameObject));
	
			// Level_0 re-arms at once, so every hit there costs a life.
			if(Application.loadedLevelName == "Level_0")
			{
				setConsumeLifeFlag();
			}

		}
	}

	public void setConsumeLifeFlag()
	{
		consumeLifeFlag = true;
	}
	
	
	
	private void startFunction()
	{
		playBusStart();
		playBusSound();
	}
	
	public void pauseFunction()
	{
		isPause = true;
		hudObj.SetActive(false);
		
		pauseMenu.SetActive(true);
		
	}
	
	/// <summary>
	/// Resuming also re-arms consumeLife, so a pulse cut short by pausing cannot leave lives
	/// locked.
	/// </summary>
	public void resumeFunction()
	{		
		isPause = false;
		hudObj.SetActive(true);
		
		pauseMenu.SetActive(false);
		
		setConsumeLifeFlag ();
	}
	
	
	
	/// <summary>
	/// insideCamera records which view is showing; each call flips it and swaps the outside camera
	/// and the two view indicators.
	/// </summary>
	public void switchCameraFunction()
	{
		if (insideCamera) 
		{
			OutSideCamera.SetActive(true);
			insideView.SetActive(false);
			outsideView.SetActive(true);
			
			insideCamera = false;
			
			
		}else
		{
			OutSideCamera.SetActive(false);
			if (PlayerPrefs.GetInt ("Truck") == 1) 
			{
			}
			if (PlayerPrefs.GetInt ("Truck") == 2) {
				
			}
			if (PlayerPrefs.GetInt ("Truck") == 3) {
				
			}
			if (PlayerPrefs.GetInt ("Truck") == 4) {
				
			}
			
			outsideView.SetActive(false);
			insideView.SetActive(true);
			
			insideCamera = true;
			
		}
		
		
	}
	/// <summary>
	/// Chooses the level clock and lives from the Level preference; for example, level 5 gives 100
	/// and 4. Any other value leaves the inspector values unchanged.
	/// </summary>
	private void setLevelValues() 
	{
		switch (PlayerPrefs.GetInt("Level")) {
		case 0:
			mytime = 400;
			lifes = 1000;
			break;
		case 1:
			mytime = 60;
			lifes =  5;
			break;
		case 2:
			mytime = 80;
			lifes = 5;
			break;
		case 3:
			mytime = 90;
			lifes = 5;
			break;
		case 4:
			mytime = 90;
			lifes = 5;
			break;
		case 5:
			mytime = 100;
			lifes = 4;			
			break;
		case 6:
			mytime = 110;
			lifes = 4;			
			break;
		case 7:
			mytime = 120;
			lifes = 4;			
			break;
		case 8:
			mytime = 180;
			lifes = 4;			
			break;
		case 9:
			mytime = 120;
			lifes = 3;			
			break;
		case 10:
			mytime = 120;
			lifes = 3;			
			break;
		case 11:
			mytime = 150;
			lifes = 3;			
			break;
		case 12:
			mytime = 180;
			lifes = 3;			
			break;
		case  13:
			mytime = 180;
			lifes = 2;			
			break;
		case  14:
			mytime = 200;
			lifes = 2;			
			break;
		case  15:
			mytime = 200;
			lifes = 2;			
			break;

		}
	}





}
