/*
 * Builds the level HUD with Hud and checks the level start, the clock and time bar, lives,
 * earnings and game-over saving. It also covers mouse and touch control of the truck, pause and
 * resume, sounds with their cool-downs, and switching between the inside and outside views.
 * Results leave through the PlayerPrefs keys "GameOver", "Earning" and "Time" and a load of the
 * "Game Over" scene. Many checks depend on frame counts, each frame lasting 0.02 seconds.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HudTests : SceneTest
	{
		[Fact]
		public void LevelStartSetsClockLivesStripAndStartTimer()
		{
			HudCameraScript hud = Hud(3);
			Frames(1);
			// Level 3 starts with 90 seconds and 5 lives and shows the strip sprite named "l3".
			Assert.Equal(90, hud.totalTime);
			Assert.Equal(5, hud.lifes);
			Assert.Equal("l3", hud.levelStrip.GetComponent<SpriteRenderer>().sprite.name);
			// After 196 frames (3.92 seconds) the truck and HUD are still off; by 206 frames (4.12
			// seconds) the start timer has turned both on.
			Frames(195);
			Assert.False(hud.Truck.activeSelf || hud.hudObj.activeSelf);
			Frames(10);
			Assert.True(hud.Truck.activeSelf && hud.hudObj.activeSelf);
		}

		[Fact]
		public void TutorialHidesTheBarStopsTheClockAndCountsEveryHit()
		{
			// The scene "Level_0" is the tutorial: 400 seconds, 1000 lives, the "life and time"
			// bar removed, and the bar value read from its 0.9 scale, which earns 200.
			HudCameraScript hud = Hud(0, "Level_0", 0.9f);
			Frames(10);
			Assert.Equal(400, hud.mytime);
			Assert.Equal(1000, hud.lifes);
			Assert.False(GameObject.Find("life and time"));
			Assert.Equal(0.9f, hud.timeBarValue);
			Assert.Equal(200, hud.earning);
			// In the tutorial, back-to-back calls each take a life (1000 to 998), unlike a normal
			// level where the second call falls inside the pulse.
			hud.consumeLife();
			hud.consumeLife();
			Assert.Equal(998, hud.lifes);
		}

		[Fact]
		public void TimeUpSavesAndLoadsGameOver()
		{
			HudCameraScript hud = Hud(1);
			Frames(1);
			// One 0.02 second frame takes 30.04 down to 30.02, which the test expects to show as a
			// bar at half scale.
			hud.mytime = 30.04f;
			Frames(1);
			Assert.Equal(0.5f, hud.timeBar.transform.localScale.x, 3);
			// 0.05 seconds run out within three frames, which saves "TimeUp" with zero earning and
			// loads "Game Over".
			hud.mytime = 0.05f;
			Frames(3);
			Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
			Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
			Assert.Equal("Game Over", Application.loadedLevelName);
		}

		[Fact]
		public void ClockStopsWhilePausedAndEarningBandsMeetAtTheirEdges()
		{
			HudCameraScript hud = Hud(1);
			Frames(1);
			hud.isPause = true;
			float left = hud.mytime;
			Frames(5);
			Assert.Equal(left, hud.mytime);
			// Pairs of bar value and earning: 0.9 gives 200, 0.7 gives 150, 0.5 and 0.4 both give
			// 120, and 0.1 gives 90.
			float[] values = { 0.9f, 0.7f, 0.5f, 0.4f, 0.1f };
			int[] earnings = { 200, 150, 120, 120, 90 };
			for (int i = 0; i < values.Length; i++)
			{
				hud.timeBarValue = values[i];
				hud.gameCalculation();
				Assert.Equal(earnings[i], hud.earning);
			}
			// Zero lives end the level on the next frame with "Crash".
			hud.lifes = 0;
			Frames(1);
			Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		}

		[Fact]
		public void MouseOnTheButtonsSetsTheTruckInputs()
		{
			HudCameraScript hud = Hud(1);
			Frames(1);
			hud.hudObj.SetActive(true);
			DriveScript truck = hud.vControl;
			// Each Mouse call steps one frame with the button held or released over the named HUD
			// box. Ten frames held raise the engine pitch above 1.05, and twenty frames released
			// bring it under 1.01.
			Mouse(hud.fwd_btn, true);
			Assert.Equal(1, truck.accelerator);
			Frames(10);
			Assert.True(hud.Truck.audio.pitch > 1.05f);
			Mouse(hud.fwd_btn, false);
			Assert.Equal(0, truck.accelerator);
			Frames(20);
			Assert.True(hud.Truck.audio.pitch < 1.01f);
			Mouse(hud.reverse_btn, true);
			Assert.Equal(-1, truck.accelerator);
			Mouse(hud.reverse_btn, false);
			Assert.Equal(0, truck.accelerator);
			// With forward still held, pressing brake drops the accelerator to 0.
			Mouse(hud.fwd_btn, true);
			Mouse(hud.breakButton, true);
			Assert.Equal(0, truck.accelerator);
			Mouse(hud.breakButton, false);
			Mouse(hud.right_btn, true);
			Assert.Equal(truck.maxSteer, truck.steer);
			// Releasing over a box that is not a button still clears the steering.
			Mouse(hud.levelStrip, true);
			Mouse(hud.levelStrip, false);
			Assert.Equal(0, truck.steer);
			Mouse(hud.nitroButton, true);
			Assert.True(truck.nos);
			Mouse(hud.nitroButton, false);
			Assert.False(truck.nos);
			// Pause hides the HUD and shows the menu, and resumeFunction reverses all three.
			Click(hud.pauseButton);
			Assert.True(hud.isPause && hud.pauseMenu.activeSelf);
			Assert.False(hud.hudObj.activeSelf);
			hud.resumeFunction();
			Assert.True(hud.hudObj.activeSelf && !hud.pauseMenu.activeSelf && !hud.isPause);
		}

		[Fact]
		public void TouchesOnAPhone()
		{
			Application.platform = RuntimePlatform.Android;
			HudCameraScript hud = Hud(1);
			Frames(1);
			hud.hudObj.SetActive(true);
			// The same controls work by touch. An Ended or Canceled phase releases the held
			// control, even over another box.
			Fingers(TouchPhase.Began, hud.left_btn);
			Assert.Equal(-hud.vControl.maxSteer, hud.vControl.steer);
			Fingers(TouchPhase.Ended, hud.levelStrip);
			Assert.Equal(0, hud.vControl.steer);
			Fingers(TouchPhase.Began, hud.fwd_btn);
			Fingers(TouchPhase.Canceled, hud.fwd_btn);
			Assert.Equal(0, hud.vControl.accelerator);
			Fingers(TouchPhase.Began, hud.pauseButton);
			Assert.True(hud.isPause && hud.pauseMenu.activeSelf);
		}

		[Fact]
		public void ConsumeLifeTakesOneLifeUntilThePulseEnds()
		{
			HudCameraScript hud = Hud(1);
			Frames(1);
			// Two calls in one pulse take one life, update the " x 4" text and play the crash
			// once. After 65 more frames (1.3 seconds) a call takes another life, and after
			// resumeFunction the next call takes one straight away.
			hud.consumeLife();
			hud.consumeLife();
			Frames(1);
			Assert.Equal(4, hud.lifes);
			Assert.Equal(" x 4", hud.lifesNumber.GetComponent<TextMesh>().text);
			Assert.Contains("plays once crash", Log);
			Frames(65);
			hud.consumeLife();
			Assert.Equal(3, hud.lifes);
			hud.resumeFunction();
			hud.consumeLife();
			Assert.Equal(2, hud.lifes);
		}

		[Fact]
		public void SetPrefrencesSavesTheResultAndLoadsGameOver()
		{
			HudCameraScript hud = Hud(1);
			Frames(1);
			// After one frame at 35.58 seconds left, setPrefrences saves an earning of 150 and a
			// time of 25 with "LevelComplete", and the scene load shows one frame later.
			hud.mytime = 35.6f;
			Frames(1);
			hud.setPrefrences();
			Frames(1);
			Assert.Equal(150, PlayerPrefs.GetInt("Earning"));
			Assert.Equal(25, PlayerPrefs.GetInt("Time"));
			Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
			Assert.Equal("Game Over", Application.loadedLevelName);
		}

		[Fact]
		public void SoundsAndCameraViews()
		{
			HudCameraScript hud = Hud(1);
			Frames(1);
			hud.playHorn();
			hud.playLightSound();
			hud.playRingCollectionSound();
			hud.playBusStart();
			hud.stopBusSound();
			Assert.Contains("plays once horn", Log);
			Assert.Contains("plays once light", Log);
			Assert.Contains("plays once ring", Log);
			Assert.True(hud.Truck.audio.loop);
			Assert.Contains("plays engine loop", Log);
			Assert.Contains("Truck stops", Log);
			// Two brake calls play the sound once. A call 1.8 seconds later is still held back,
			// while one at 2.04 seconds plays again.
			hud.playBreakSound();
			hud.playBreakSound();
			Frames(90);
			hud.playBreakSound();
			Assert.Equal(1, Count(Log, "plays once brake"));
			Frames(12);
			hud.playBreakSound();
			Assert.Equal(2, Count(Log, "plays once brake"));

			// Each call toggles between the views, and after one frame the outside camera is at
			// its fixed height.
			hud.switchCameraFunction();
			Assert.True(hud.OutSideCamera.activeSelf && hud.outsideView.activeSelf && !hud.insideView.activeSelf);
			Frames(1);
			Assert.Equal(HudCameraScript.outsideCamHeight, hud.OutSideCamera.transform.position.y, 3);
			hud.switchCameraFunction();
			Assert.True(!hud.OutSideCamera.activeSelf && !hud.outsideView.activeSelf && hud.insideView.activeSelf);
		}
	}
}
