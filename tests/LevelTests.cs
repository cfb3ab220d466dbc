/*
 * Builds level scenes from plain objects and checks three ways a level's goals are tracked: linked
 * levels of pick points run by LevelManager, waypoint levels run by LevelController with their
 * instruction texts, and ring groups counted by TargetObjectives. Each helper saves the "Level"
 * preference first, so the component under test picks the child for that level when it starts.
 * Objectives are triggered by messages that carry the truck's collider.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelTests : SceneTest
	{
		/// <summary>
		/// A pick point is a box collider with a child marker, and it accepts only objects tagged
		/// "Truck". The marker is child 0, which the last-objective check reads.
		/// </summary>
		static PickPointObjective Pick(string name, GameObject level, float z)
		{
			GameObject point = Box(name, level, 0, 0, z);
			Make("marker", point);
			PickPointObjective pick = point.AddComponent<PickPointObjective>();
			pick.ObjectTag = "Truck";
			return pick;
		}

		/// <summary>
		/// Filled by LinkedScene so each test can reach the HUD and both pick points.
		/// </summary>
		HudCameraScript hud;
		PickPointObjective a, b;

		// Two linked levels, the second one saved; it holds pick point A, then B, the last one.
		LevelManager LinkedScene()
		{
			hud = Hud(2);
			GameObject levels = Make("Levels");
			GameObject first = Make("Level 1", levels);
			first.AddComponent<LinkedLevels>();
			// The end point of level 1, at (7, 0, 9), is where the truck is placed when the saved
			// level 2 starts.
			Make("End of level 1", first, 7, 0, 9);
			GameObject second = Make("Level 2", levels);
			second.AddComponent<LinkedLevels>();
			a = Pick("A", second, 20);
			b = Pick("B", second, 40);
			a.next = b.gameObject;
			b.isLastObjective = true;
			b.gameObject.SetActive(false);
			LevelManager manager = Script<LevelManager>(levels, m =>
			{
				m.HUD = hud;
				m.bike = hud.Truck;
				m.gameOverDialouge = Make("Game Over Dialog");
				m.gameOverDialouge.SetActive(false);
			});
			Frames(1);
			return manager;
		}

		[Fact]
		public void PickPointsCompleteTheSavedLinkedLevel()
		{
			LevelManager manager = LinkedScene();
			LinkedLevels level = manager.getCurrentLevel().GetComponent<LinkedLevels>();
			Assert.Equal("Level 2", level.name);
			Assert.False(manager.levels[0].activeSelf);
			Assert.Equal(new Vector3(7, 0, 9), hud.Truck.transform.position);
			Assert.Same(a.gameObject, level.getCurrentObjective());
			Collider truck = hud.Truck.GetComponent<Collider>();

			a.SendMessage("OnTriggerEnter", truck);
			Frames(1);
			// Unity's overloaded == reports the destroyed A as null, while B is switched on and
			// becomes current.
			Assert.True(a == null && b.gameObject.activeSelf);
			Assert.Same(b.gameObject, level.getCurrentObjective());
			Assert.Contains("ObjectiveCompletedCallBack() - objective Name A", Log);
			// The last point hides its marker, leaves no current objective and saves
			// "LevelComplete".
			b.SendMessage("OnTriggerEnter", truck);
			Assert.False(b.transform.GetChild(0).gameObject.activeSelf);
			Assert.Null(level.getCurrentObjective());
			Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		}

		[Fact]
		public void WrongTagShowsTheNextPointOnlyAndFailureShowsTheDialog()
		{
			LevelManager manager = LinkedScene();
			// A collider tagged "Car" leaves A in place with its collider on, yet B turns on and
			// no completion is logged.
			a.SendMessage("OnTriggerEnter", Box("car", null, 0, 0, 0, "Car").GetComponent<Collider>());
			Frames(1);
			Assert.True(a && a.GetComponent<BoxCollider>().enabled && b.gameObject.activeSelf);
			Assert.DoesNotContain("ObjectiveCompletedCallBack", Log);
			// A LevelObject's trigger, called directly, logs its own name through the trigger
			// callback.
			Script<LevelObject>(Make("checkpoint")).OnTriggerEnter(hud.Truck.GetComponent<Collider>());
			Assert.Contains("objectiveTriggerCallBack() - objective Name checkpoint", Log);
			// A null argument is enough for levelFailed to save the failed state and show the
			// dialog.
			manager.levelFailed(null);
			Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
			Assert.True(manager.gameOverDialouge.activeSelf);
		}

		/// <summary>
		/// Each of the fifteen levels holds four children in order: Fuel Depot (0), StartPosition
		/// (1), Fuel Station (2) and a hidden Closed Road (3). The hud camera object stays
		/// inactive, so only the controller runs.
		/// </summary>
		static LevelController Waypoints(int level)
		{
			PlayerPrefs.SetInt("Level", level);
			GameObject hud = Make("Hud Camera");
			hud.SetActive(false);
			hud.AddComponent<HudCameraScript>().Truck = Make("Truck");
			GameObject levels = Make("Levels");
			for (int i = 1; i <= 15; i++)
			{
				GameObject l = Make("Level " + i, levels);
				Make("Fuel Depot", l, 0, 0, 50);
				// The start x equals the level number, and the 90 degree turn about y makes the
				// truck face +x.
				Make("StartPosition", l, i, 0, 7).transform.Rotate(0, 90, 0);
				Make("Fuel Station", l, 0, 0, 90);
				Make("Closed Road", l).SetActive(false);
			}
			return Script<LevelController>(levels, c => { c.hudCamera = hud; c.loadingLevels = new bool[15]; });
		}

		[Fact]
		public void WaypointLevelShowsItsLevelStartAndWaypointsInTurn()
		{
			LevelController controller = Waypoints(2);
			Frames(1);
			// Level 2 enables index 1 only, places the truck at its start (2, 0, 7) facing right,
			// and makes the depot the first waypoint.
			Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(new[] { 0, 1, 2 }, i => controller.levels[i].activeSelf));
			Assert.Equal(new Vector3(2, 0, 7), GameObject.Find("Truck").transform.position);
			Assert.Equal(Vector3.right, GameObject.Find("Truck").transform.forward);
			Transform level = controller.levels[1].transform;
			Assert.Same(level.GetChild(0).gameObject, controller.getCurrentWaypoint());
			Assert.False(level.GetChild(2).gameObject.activeSelf);
			// The next objective skips the start position child and turns on the Fuel Station,
			// child 2.
			controller.enableNextObjective();
			Assert.True(level.GetChild(2).gameObject.activeSelf);
			Assert.Same(level.GetChild(2).gameObject, controller.getCurrentWaypoint());
			controller.initTexts();
			Assert.Equal("Drive to Fuel Station to Deliver Fuel", controller.getNextText());
			Assert.Equal("Drive to Fuel Station to Deliver Fuel", controller.getCurrentText());
		}

		[Fact]
		public void LastWaypointAndTextStayAndTheLastLevelHasTexts()
		{
			LevelController controller = Waypoints(15);
			Frames(1);
			// On the last level two more steps leave the index at 1. The level completes only once
			// the index reaches 2 and a frame runs, after which no waypoint remains.
			controller.enableNextObjective();
			controller.enableNextObjective();
			Assert.Equal(1, controller.waypointIndex);
			Assert.False(controller.isComplete);
			controller.waypointIndex = 2;
			Frames(1);
			Assert.True(controller.isComplete);
			Assert.Null(controller.getCurrentWaypoint());
			controller.initTexts();
			Assert.Equal("Repair Your Truck From Repair Shop", controller.getNextText());
			// Past the fourth text the next text is empty, while the current text still reads the
			// fuel delivery line.
			for (int i = 0; i < 3; i++) controller.getNextText();
			Assert.Equal(string.Empty, controller.getNextText());
			Assert.Equal("Drive to Fuel Station to Deliver Fuel", controller.getCurrentText());
		}

		[Fact]
		public void RingsCountTowardTheLevelTarget()
		{
			HudCameraScript hud = Hud(2);
			GameObject targets = Make("Targets");
			targets.tag = "Objectives";
			GameObject[] rings = new GameObject[2];
			// Each level's group holds two rings, each with a trigger child. The array is
			// overwritten on each pass, so after the loop it holds level 2's rings.
			for (int level = 1; level <= 2; level++)
			{
				GameObject group = Make("Rings " + level, targets);
				for (int i = 0; i < 2; i++)
				{
					rings[i] = Make("Ring " + i, group);
					Script<RingCollisionDetection>(Make("trigger", rings[i]));
				}
				group.SetActive(false);
			}
			TargetObjectives objectives = Script<TargetObjectives>(targets);
			Frames(1);
			// After one frame only "Rings 2", the group for the saved level 2, is on.
			Assert.True(rings[0].transform.parent.gameObject.activeSelf);
			Assert.False(targets.transform.GetChild(0).gameObject.activeSelf);
			Collider truck = hud.Truck.GetComponent<Collider>();
			// Each ring trigger plays the ring sound and hides its ring, and the next objective
			// moves to the remaining ring. After the second ring the target is met with no next
			// objective.
			rings[0].transform.GetChild(0).SendMessage("OnTriggerEnter", truck);
			Frames(1);
			Assert.Contains("plays once ring", Log);
			Assert.False(rings[0].activeSelf);
			Assert.False(objectives.isTargetAchieved);
			Assert.Same(rings[1].transform, objectives.getNextObjective());
			rings[1].transform.GetChild(0).SendMessage("OnTriggerEnter", truck);
			Frames(1);
			Assert.True(objectives.isTargetAchieved);
			Assert.Null(objectives.getNextObjective());
		}
	}
}
