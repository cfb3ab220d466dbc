/*
 * Checks small behaviours, the Timer, the Utils screen helpers and GameConstants. The first test
 * builds every small behaviour in one scene and runs eleven 0.02 second frames before most of its
 * checks. The others drive a sound fade, a timer with half-second frames, screen scaling at 1920
 * by 1080, and the constant flags and preferences.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SmallTests : SceneTest
	{
		[Fact]
		public void SmallBehavioursFollowTheirObjects()
		{
			GameObject walker = Make("Walker");
			Animator animator = walker.AddComponent<Animator>();
			Script<AnimatorController>(walker);
			// The car at (1, 2, 3) is tagged "Car"; the shadow under it ends at the car's x and z,
			// looking straight down.
			GameObject parent = Make("Car", null, 1, 2, 3);
			parent.tag = "Car";
			GameObject shadow = Make("Shadow", parent);
			Script<BlobShadowController>(shadow);
			RotationScript spinner = Script<RotationScript>(Make("Spinner"));
			Make("Sprite").AddComponent<SpriteRenderer>();
			Script<RenderOrder>(GameObject.Find("Sprite"), r => r.order = 3);
			parent.AddComponent<Rigidbody>();
			Script<SetCenterOFMass>(parent, c => c.com = Vector3.up);
			GameObject loader = Make("Loader");
			loader.AddComponent<Rigidbody>();
			Transform wheel = Make("wheel", loader).transform;
			wheel.gameObject.AddComponent<WheelCollider>();
			// The loader's wheel collider gets the engine power 7 as motor torque, and its
			// rigidbody gets the given center of mass.
			Script<CarLoadingAnimation>(loader, c => { c.colliders = new[] { wheel }; c.enginePower = 7; c.centerOfMass = Vector3.down; });
			// With index 1 selected, the manager turns on car 1 even though it started off.
			GameConstants.selectedCarIndex = 1;
			GameObject[] cars = { Make("car 0"), Make("car 1") };
			cars[1].SetActive(false);
			Script<AnimationCarsManager>(Make("Cars"), m => m.Cars = cars);
			Arrow arrow = Script<Arrow>(Make("Arrow", null, 0, 5, 0), a => a.target = Make("Target", null, 10, 0, 0).transform);
			Frames(1);
			// Moving the walker 0.5 within one frame gives the animator a speed of 0.5.
			walker.transform.position = new Vector3(0, 0, 0.5f);
			Frames(1);
			Assert.Equal(0.5f, animator.GetFloat("speed"));
			Frames(9);
			Assert.Equal(new Vector3(1, 2 + 8.246965f, 3), shadow.transform.position);
			Assert.Equal(Vector3.down, shadow.transform.forward);
			// 5.5 degrees over eleven frames of 0.02 seconds is 25 degrees per second.
			Assert.Equal(5.5f, spinner.transform.eulerAngles.y, 3);
			Assert.Equal(3, GameObject.Find("Sprite").GetComponent<SpriteRenderer>().sortingOrder);
			Assert.Equal(Vector3.up, parent.rigidbody.centerOfMass);
			Assert.Equal(7, wheel.GetComponent<WheelCollider>().motorTorque);
			Assert.Equal(Vector3.down, loader.rigidbody.centerOfMass);
			Assert.True(cars[1].activeSelf);
			// The target is 10 along x and 5 lower, yet the arrow faces straight along +x, so the
			// height difference does not tilt it.
			Assert.Equal(new Vector3(1, 0, 0), arrow.transform.forward);
		}

		[Fact]
		public void SoundTogglerFadesTheSoundInAndOut()
		{
			GameObject music = Make("Music");
			music.AddComponent<AudioSource>().volume = 0;
			Script<SoundControllerCSharp>(music);
			SoundToggler toggler = Script<SoundToggler>(Make("Zone"), t => t.fadeTime = 1);
			Frames(1);
			toggler.SendMessage("OnTriggerEnter");
			// With a fade time of 1 second, 25 frames (0.5 seconds) give about half volume and 55
			// frames reach 1. The exit then fades back to 0 over 55 frames.
			Frames(25);
			Assert.InRange(music.audio.volume, 0.4f, 0.6f);
			Frames(30);
			Assert.Equal(1, music.audio.volume);
			toggler.SendMessage("OnTriggerExit");
			Frames(55);
			Assert.Equal(0, music.audio.volume);
		}

		[Fact]
		public void TimerCountsPausesTogglesAndShifts()
		{
			Timer timer = new Timer();
			timer.SetTimeDuration(2);
			// Frames before StartTimer are not counted, and a second StartTimer does not restart
			// it, so four half-second frames give 2.
			Frames(4, 0.5f);
			timer.StartTimer();
			Frames(4, 0.5f);
			timer.StartTimer();
			Assert.Equal(2, timer.GetElapsedTime());
			// Paused time is skipped: three seconds paused leave 2, and one frame after resume
			// gives 2.5.
			timer.pause();
			Frames(6, 0.5f);
			Assert.Equal(2, timer.GetElapsedTime());
			timer.resume();
			Frames(1, 0.5f);
			Assert.Equal(2.5f, timer.GetElapsedSeconds());
			timer.pause();
			Frames(2, 0.5f);
			timer.resume();
			// With a duration of 2, Toggle is true on the first call after 2 seconds, false
			// straight after, and true again 2 seconds later, for a count of 2.
			Assert.True(timer.Toggle());
			Assert.False(timer.Toggle());
			Frames(4, 0.5f);
			Assert.True(timer.Toggle());
			Assert.Equal(2, timer.GetToggleCount());
			// Elapsed time is 4.5 here; Increment(1) makes it 3.5 and Decrement(2) makes it 5.5.
			timer.Increment(1);
			Assert.Equal(3.5f, timer.GetElapsedSeconds());
			timer.Decrement(2);
			Assert.Equal(5.5f, timer.GetElapsedSeconds());
			// A shift of 100 either way stops the timer.
			timer.Increment(100);
			Assert.False(timer.isStarted);
			timer.StartTimer();
			timer.Decrement(100);
			Assert.False(timer.isStarted);
		}

		[Fact]
		public void UtilsScaleForTheScreenAndReadTheDevice()
		{
			Screen.width = 1920;
			Screen.height = 1080;
			// The factors are 2 for x (480 to 960) and 1.6875 for y (320 to 540). getVector3
			// multiplies x by 1.1852, the same factor makeMultiresObject puts on the x scale and x
			// position while keeping y at 2.
			Assert.Equal(960, Utils.getX(480), 3);
			Assert.Equal(540, Utils.getY(320), 3);
			Assert.Equal(3.5556f, Utils.getVector3(new Vector3(3, 1, 1)).x, 3);
			Transform t = Make("Panel", null, 3, 2, 1).transform;
			Assert.Equal(2.6667f, Utils.getMultiObjectY(t), 3);
			Utils.makeMultiresObject(t);
			Assert.Equal(1.1852f, t.localScale.x, 3);
			Assert.Equal(3.5556f, t.localPosition.x, 3);
			Assert.Equal(2, t.localPosition.y);
			Input.SetKey(KeyCode.Escape, true);
			Assert.True(new Utils().isBackKeyPressed());
			// After the reset the reachability check is false. Carrier data and local network both
			// count as connected.
			Assert.False(Utils.isInternetConnected());
			Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
			Assert.True(Utils.isInternetConnected());
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Assert.True(Utils.isInternetConnected());
		}

		[Fact]
		public void GameConstantsAdsRestoreResetAndMissionLevels()
		{
			// DisableAds clears the flag and saves "removeads" as 1, but the restore button
			// follows the "unlocked" preference instead.
			GameConstants.DisableAds();
			Assert.False(GameConstants.isAdsEnabled);
			Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
			Assert.False(GameConstants.isRestoreButtonDisabled());
			PlayerPrefs.SetInt("unlocked", 1);
			Assert.True(GameConstants.isRestoreButtonDisabled());
			GameConstants.isCrashed = GameConstants.isGameOver = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
			GameConstants.totalCoins = GameConstants.totalCash = 5;
			// Reset clears the four flags and the coins but leaves totalCash at 5.
			GameConstants.Reset();
			Assert.False(GameConstants.isCrashed || GameConstants.isGameOver || GameConstants.isGamePaused || GameConstants.isMissionFailed);
			Assert.Equal(0, GameConstants.totalCoins);
			Assert.Equal(5, GameConstants.totalCash);
			MissionLevels mission = new MissionLevels();
			// Without values GetLevelValue returns -1; with values it reads by index.
			Assert.Equal(-1, mission.GetLevelValue(0));
			mission.levelValues = new[] { 4, 8 };
			Assert.Equal(8, mission.GetLevelValue(1));
		}
	}
}
