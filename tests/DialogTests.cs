using UnityEngine;
using Xunit;

namespace Tests
{
	public class DialogTests : SceneTest
	{
		static GameOverDialog GameOver()
		{
			GameObject dialog = Make("Game Over Dialog");
			// Children are added as MenuButton, RestartButton, NextButton, so GetChild(2) is
			// NextButton, placed 3 right and 2 below the others so the layouts can be told apart;
			// timeupObject is a separate root object.
			foreach (string name in new[] { "MenuButton", "RestartButton", "NextButton" }) Button(name, dialog, 0, 0);
			dialog.transform.GetChild(2).localPosition = new Vector3(3, -2, 0);
			Make("caption_failed", dialog);
			Make("caption_levelcomplete", dialog);
			Make("timeupObject");
			GameOverDialog script = Script<GameOverDialog>(dialog);
			Frames(1);
			return script;
		}

		static bool Shown(GameOverDialog dialog, string child)
		{
			return dialog.transform.FindChild(child).gameObject.activeSelf;
		}

		[Fact]
		public void GameOverShowsSuccessOrFailure()
		{
			GameOverDialog dialog = GameOver();
			// At level 3 success shows NextButton. After failure it is hidden, it must share
			// RestartButton's position although it was built elsewhere, and time must be stopped.
			GameConstants.levelNo = 3;
			dialog.ShowLevelSuccess();
			Assert.True(Shown(dialog, "caption_levelcomplete") && Shown(dialog, "NextButton"));
			Assert.False(Shown(dialog, "caption_failed"));
			dialog.ShowLevelFailed(2, null);
			Assert.True(Shown(dialog, "caption_failed") && !Shown(dialog, "caption_levelcomplete"));
			Assert.False(Shown(dialog, "NextButton"));
			Assert.Equal(dialog.NextButton.transform.position, dialog.RestartButton.transform.position);
			Assert.Equal(0f, Time.timeScale);
		}

		[Fact]
		public void GameOverTimeUpButtonsAndLastLevel()
		{
			GameOverDialog dialog = GameOver();
			// At level 14 success must not show NextButton.
			GameConstants.levelNo = 14;
			dialog.ShowLevelSuccess();
			Assert.False(Shown(dialog, "NextButton"));
			dialog.SetActive(false);
			GameObject timeup = GameObject.Find("timeupObject");
			// Find returns only active objects, so null here means timeupObject is hidden. After
			// ShowLevelFailed with 1 it is active while the dialog itself stays hidden.
			Assert.Null(timeup);
			dialog.ShowLevelFailed(1, null);
			timeup = GameObject.Find("timeupObject");
			Assert.False(dialog.gameObject.activeSelf);
			// 25 frames in, timeup is larger than 1 in x; at 140 frames it is squashed to (0,0,1),
			// and the failure dialog is up with time stopped.
			Frames(25);
			Assert.True(timeup.transform.localScale.x > 1);
			Frames(115);
			Assert.Equal(new Vector3(0, 0, 1), timeup.transform.localScale);
			Assert.True(dialog.gameObject.activeSelf && Shown(dialog, "caption_failed") && Time.timeScale == 0);
			// Disable hides MenuButton and RestartButton; Enable must bring back MenuButton and
			// NextButton.
			dialog.Disable();
			Assert.False(Shown(dialog, "MenuButton") || Shown(dialog, "RestartButton"));
			dialog.Enable();
			Assert.True(Shown(dialog, "MenuButton") && Shown(dialog, "NextButton"));
			// Reactivating the dialog restarts a scale-in on HomeButton: (0,0,1) at once and full
			// size 25 frames later.
			dialog.SetActive(false);
			dialog.SetActive(true);
			Assert.Equal(new Vector3(0, 0, 1), dialog.HomeButton.transform.localScale);
			Frames(25);
			Assert.Equal(Vector3.one, dialog.HomeButton.transform.localScale);
		}

		[Fact]
		public void SmallDialogsFindTheirButtonsShowAndHide()
		{
			GameObject pause = Make("Pause");
			// Each small dialog is expected to find its buttons among the children built here;
			// text_objective is a root object with a TextMesh, found by name after SetText.
			foreach (string name in new[] { "ResumeButton", "HomeButton", "RestartButton" }) Button(name, pause);
			PauseDialog pauseDialog = Script<PauseDialog>(pause);
			GameObject rate = Make("Rate Us");
			Button("RateButton", rate);
			Button("RateLaterButton", rate);
			RateUsDialog rateDialog = Script<RateUsDialog>(rate);
			GameObject objective = Make("Objective");
			Button("CrossButton", objective);
			Make("text_objective").AddComponent<TextMesh>();
			ObjectiveDialog objectiveDialog = Script<ObjectiveDialog>(objective);
			Frames(1);
			Assert.Equal("ResumeButton HomeButton RestartButton", pauseDialog.ResumeButton.name + " " + pauseDialog.HomeButton.name + " " + pauseDialog.RestartButton.name);
			pauseDialog.SetActive(false);
			Assert.False(pause.activeSelf);
			rateDialog.Disable();
			Assert.False(rateDialog.RateUsButton.gameObject.activeSelf || rateDialog.RateLaterButton.gameObject.activeSelf);
			rateDialog.Enable();
			Assert.True(rateDialog.RateUsButton.gameObject.activeSelf && rateDialog.RateLaterButton.gameObject.activeSelf);
			rateDialog.SetActive(false);
			Assert.False(rate.activeSelf);
			Assert.Equal("CrossButton", objectiveDialog.CrossButton.name);
			objectiveDialog.SetText("Deliver the fuel");
			Assert.Equal("Deliver the fuel", GameObject.Find("text_objective").GetComponent<TextMesh>().text);
			objectiveDialog.SetActive(false);
			Assert.False(objective.activeSelf);
		}

		/// <summary>
		/// Counts OnCompleteEvent calls from MissionStat's dialog. It is a field because the
		/// listener has to outlive MissionStat; xUnit builds a new class instance per test, so it
		/// starts at 0 each time.
		/// </summary>
		int completed;

		/// <summary>
		/// Two sprites at (0,2,0) under the dialog, each with TextMesh children: first text_current
		/// or text_next, then text_caption, which the tests read by child index. ObjectiveTick is a
		/// separate root object.
		/// </summary>
		MissionStatDialog MissionStat()
		{
			GameObject dialog = Make("Mission Stat");
			foreach (string sprite in new[] { "CurrentObjectiveSprite", "NextObjectiveSprite" })
			{
				GameObject s = Make(sprite, dialog, 0, 2, 0);
				Make(sprite == "NextObjectiveSprite" ? "text_next" : "text_current", s).AddComponent<TextMesh>();
				Make("text_caption", s).AddComponent<TextMesh>();
			}
			Make("ObjectiveTick");
			MissionStatDialog script = Script<MissionStatDialog>(dialog, d => d.objectiveSoundClip = Clip("objective"));
			script.OnCompleteEvent += sender => completed++;
			Frames(1);
			return script;
		}

		static GameObject Part(MissionStatDialog dialog, string name)
		{
			return dialog.transform.FindChild(name).gameObject;
		}

		[Fact]
		public void NextObjectiveChainsThroughTheTweens()
		{
			MissionStatDialog dialog = MissionStat();
			Assert.False(Part(dialog, "CurrentObjectiveSprite").activeSelf);
			// The current sprite shows at once with the next text set. The next sprite is hidden
			// at frame 115 and back by 125, the current sprite has risen from y=2 to 3.5, and the
			// objective clip has been logged twice.
			dialog.ShowNextObjective("Get fuel", "Deliver fuel");
			Assert.True(Part(dialog, "CurrentObjectiveSprite").activeSelf);
			Assert.Equal("Deliver fuel", Part(dialog, "NextObjectiveSprite").transform.GetChild(0).GetComponent<TextMesh>().text);
			Frames(115);
			Assert.False(Part(dialog, "NextObjectiveSprite").activeSelf);
			Frames(10);
			Assert.True(Part(dialog, "NextObjectiveSprite").activeSelf);
			Assert.Equal(3.5f, Part(dialog, "CurrentObjectiveSprite").transform.position.y, 3);
			Assert.Equal(2, Count(Log, "plays once objective"));
			// The completion event must not fire by frame 270 from the call but must by frame 280.
			Frames(145);
			Assert.Equal(0, completed);
			Frames(10);
			Assert.Equal(1, completed);
		}

		[Fact]
		public void ObjectiveCompleteAndCurrentObjectiveRaiseTheEventAfterThreeSeconds()
		{
			MissionStatDialog dialog = MissionStat();
			// The tick shows and the caption reads "Objective Completed"; the event must come
			// after frame 145 and by frame 155.
			dialog.ShowObjectiveComplete();
			Assert.True(GameObject.Find("ObjectiveTick"));
			Assert.Equal("Objective Completed", Part(dialog, "CurrentObjectiveSprite").transform.GetChild(1).GetComponent<TextMesh>().text);
			Frames(145);
			Assert.Equal(0, completed);
			Frames(10);
			Assert.Equal(1, completed);
			// ShowCurrentObjective hides the tick. By frame 125 the current sprite is at half
			// scale, and the event fires a second time by frame 155.
			dialog.ShowCurrentObjective("Get some sleep");
			Assert.False(GameObject.Find("ObjectiveTick"));
			Frames(125);
			Assert.Equal(new Vector3(0.5f, 0.5f, 1), Part(dialog, "CurrentObjectiveSprite").transform.localScale);
			Frames(30);
			Assert.Equal(2, completed);
			// Reset puts the sprite back at (0,2,0), where it was built, and hides it.
			dialog.Reset();
			Assert.Equal(new Vector3(0, 2, 0), Part(dialog, "CurrentObjectiveSprite").transform.position);
			Assert.False(Part(dialog, "CurrentObjectiveSprite").activeSelf);
		}
	}
}
