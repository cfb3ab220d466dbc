using UnityEngine;

/// <summary>
/// The host's part: builds in code what the main-menu scene and one level scene would hold, runs
/// the engine stand-in's player loop, clicks Play, drives forward for a while and lets the clock
/// run out.
/// </summary>
public static class Program
{
	const float FrameTime = 0.1f;

	public static int Main()
	{
		Debug.Log("host: main menu scene");
		GameObject menu = Make("Main Menu", null, 0, 0, 0);
		menu.SetActive(false);
		GameObject camera = Make("Main Camera", null, 0, 0, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographic = true;
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.HudCamera = camera.GetComponent<Camera>();
		script.playButton = Button("Play", null, 0, 0);
		script.moreappsButton = Button("More Apps", null, -3, -3);
		script.feedbackButton = Button("Feedback", null, 3, -3);
		script.removeAds = Button("Remove Ads", null, -6, 3);
		script.restore = Button("Restore", null, 6, 3);
		script.exitDialog = Make("Exit Dialog", null, 0, 0, 5);
		script.exitDialogYesButton = Button("Yes", script.exitDialog, -1, -1);
		script.exitDialogNoButton = Button("No", script.exitDialog, 1, -1);
		script.exitDialog.SetActive(false);
		script.audioSource = menu.AddComponent<AudioSource>();
		script.audioSource.clip = Clip("button click");
		menu.SetActive(true);
		Engine.Run(1, FrameTime);

		Debug.Log("host: the player clicks Play");
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Input.SetMouseButton(0, true);
		Engine.Step(FrameTime);
		Input.SetMouseButton(0, false);
		if (Application.loadedLevelName != "1")
			return 1;

		// What the level and truck selection screens would have saved.
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("Truck", 1);
		BuildLevel();
		Engine.Run(5, FrameTime);

		Debug.Log("host: the player holds forward");
		Input.SetAxis("Vertical", 1);
		Engine.Run(3, FrameTime);
		WheelCollider rearWheel = GameObject.Find("Truck").GetComponent<DriveScript>().powerWheels[0].GetComponent<WheelCollider>();
		Debug.Log("host: the rear wheels' motor torque is " + rearWheel.motorTorque);
		Input.SetAxis("Vertical", 0);
		Debug.Log("host: the player lets go and the clock runs out");
		for (int frame = 0; frame < 2000 && Application.loadedLevelName != "Game Over"; frame++)
			Engine.Step(FrameTime);
		Debug.Log("host: scene \"" + Application.loadedLevelName + "\", GameOver " + PlayerPrefs.GetString("GameOver"));
		return Application.loadedLevelName == "Game Over" ? 0 : 1;
	}

	static void BuildLevel()
	{
		Debug.Log("host: level scene");
		GameObject hudCamera = Make("Hud Camera", null, 0, 0, -100);
		hudCamera.SetActive(false);
		Camera camera = hudCamera.AddComponent<Camera>();
		camera.orthographic = true;
		HudCameraScript hud = hudCamera.AddComponent<HudCameraScript>();
		hud.HudCamera = camera;
		hud.hudObj = Make("HUD", hudCamera, 0, 0, 10);
		hud.fwd_btn = Button("Race", hud.hudObj, 6, -3);
		hud.reverse_btn = Button("Reverse", hud.hudObj, 4, -3);
		hud.breakButton = Button("Brake", hud.hudObj, -6, -3);
		hud.left_btn = Button("Left", hud.hudObj, -6, 0);
		hud.right_btn = Button("Right", hud.hudObj, -4, 0);
		hud.nitroButton = Button("Nitro", hud.hudObj, 6, 0);
		hud.pauseButton = Button("Pause", hud.hudObj, 6, 4);
		hud.hudObj.SetActive(false);
		GameObject lifeAndTime = Make("life and time", hudCamera, 0, 4, 10);
		hud.timeBar = Make("time bar", lifeAndTime, 0, 0, 0);
		hud.lifesNumber = Make("lifes", lifeAndTime, 3, 0, 0);
		hud.lifesNumber.AddComponent<TextMesh>();
		hud.levelStrip = Make("level strip", hudCamera, -8, 2, 10);
		hud.levelStrip.AddComponent<SpriteRenderer>();
		hud.pauseMenu = Make("pause menu", hudCamera, 0, 0, 10);
		hud.pauseMenu.SetActive(false);
		hud.busSoundClip = Clip("engine loop");

		hud.Truck = Make("Truck", null, 0, 0, 0);
		hud.Truck.SetActive(false);
		hud.Truck.AddComponent<Rigidbody>().mass = 2000;
		hud.Truck.AddComponent<AudioSource>().clip = hud.busSoundClip;
		DriveScript drive = hud.Truck.AddComponent<DriveScript>();
		hud.vControl = drive;
		drive.wheels = new Transform[4];
		drive.visibleWheels = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject wheel = Make("wheel " + i, hud.Truck, i % 2 == 0 ? -1 : 1, 0, i < 2 ? 2 : -2);
			wheel.AddComponent<WheelCollider>();
			drive.wheels[i] = wheel.transform;
			drive.visibleWheels[i] = Make("visible wheel " + i, hud.Truck, i % 2 == 0 ? -1 : 1, 0, i < 2 ? 2 : -2).transform;
		}
		drive.frontWheels = new Transform[] { drive.wheels[0], drive.wheels[1] };
		drive.powerWheels = new Transform[] { drive.wheels[2], drive.wheels[3] };
		drive.visibleFrontWheels = new Transform[] { drive.visibleWheels[0], drive.visibleWheels[1] };
		drive.tailLights = Make("tail lights", hud.Truck, 0, 1, -3);

		hud.OutSideCamera = Make("Outside Camera", null, 0, 0, 0);
		hud.OutSideCamera.AddComponent<Camera>();
		hud.OutSideCamera.AddComponent<SmoothFollowCSharp>().target = hud.Truck.transform;
		hud.OutSideCamera.SetActive(false);

		GameObject levels = Make("LevelController", null, 0, 0, 0);
		levels.SetActive(false);
		LevelController controller = levels.AddComponent<LevelController>();
		controller.hudCamera = hudCamera;
		controller.loadingLevels = new bool[1];
		GameObject level = Make("Level 1", levels, 0, 0, 0);
		Make("StartPosition", level, 0, 0, 5);
		Make("Fuel Depot", level, 0, 0, 60);
		Make("Fuel Station", level, 40, 0, 120);
		hudCamera.SetActive(true);
		levels.SetActive(true);
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Button(string name, GameObject parent, float x, float y)
	{
		GameObject button = Make(name, parent, x, y, parent == null ? 10 : 0);
		button.AddComponent<BoxCollider>();
		button.AddComponent<DialogButton>();
		return button;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
