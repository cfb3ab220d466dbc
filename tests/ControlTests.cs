/*
 * Feeds mouse presses and touches through the SceneTest input helpers into the on-screen controls
 * and checks how objects move or scale. It covers the joystick's drag limit and return, which
 * finger owns the stick, the accelerator's button growth and shrink, the passenger's walk to a
 * car, and the drop point's trigger filter. Touch tests set the static Application.platform before
 * building or feeding input.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ControlTests : SceneTest
	{
		static JoyStick Stick()
		{
			Camera camera = OrthoCamera("Hud Camera");
			GameObject stick = Box("Stick", null, 0, 0, 10);
			// The stick is a box at (0,0,10) that the orthographic HUD camera faces, and it is
			// given the camera's game object to work from.
			return Script<JoyStick>(stick, j => j.cameraObject = camera.gameObject);
		}

		[Fact]
		public void JoystickDragStaysWithinItsRadiusAndReturns()
		{
			JoyStick stick = Stick();
			GameObject from = Make("from", null, 1, 0, 10), to = Make("to", null, 5, 0, 10);
			Frames(1);
			Mouse(from, true);
			Mouse(to, true);
			// The drag ends 5 units right of the stick's start but the stick stops 3 units out,
			// and GetPosition reads (1,0,0). This fits a radius of 3 with the offset divided by
			// it, as the touch test's 2 units down reading -2/3 also does.
			Assert.Equal(new Vector3(3, 0, 10), stick.transform.position);
			Assert.Equal(new Vector3(1, 0, 0), stick.GetPosition());
			Mouse(to, false);
			Assert.Equal(new Vector3(0, 0, 10), stick.transform.position);
		}

		[Fact]
		public void JoystickTouchesOnlyFromTheFingerThatBeganOnIt()
		{
			// A finger that began off the stick must not drag it even after moving onto it. A
			// finger that began on it keeps control after the other finger lifts.
			Application.platform = RuntimePlatform.IPhonePlayer;
			JoyStick stick = Stick();
			Vector2 on = ScreenAt(stick.gameObject), away = ScreenAt(Make("away", null, 0, -2, 10));
			Frames(1);
			Input.SetTouches(new Touch { fingerId = 1, position = away, phase = TouchPhase.Began });
			Frames(1);
			Input.SetTouches(new Touch { fingerId = 1, position = on, phase = TouchPhase.Moved });
			Frames(1);
			Assert.Equal(new Vector3(0, 0, 10), stick.transform.position);
			Input.SetTouches(new Touch { fingerId = 2, position = on, phase = TouchPhase.Began }, new Touch { fingerId = 1, position = away, phase = TouchPhase.Moved });
			Frames(1);
			Input.SetTouches(new Touch { fingerId = 2, position = away, phase = TouchPhase.Moved }, new Touch { fingerId = 1, position = away, phase = TouchPhase.Ended });
			Frames(1);
			// -2/3 times 1.5 gives -1: the owning finger is 2 units below the stick, over a radius
			// of 3.
			Assert.Equal(new Vector3(0, -1, 0), stick.GetPosition() * 1.5f);
			Input.SetTouches(new Touch { fingerId = 2, position = away, phase = TouchPhase.Ended });
			Frames(1);
			Assert.Equal(Vector3.zero, stick.GetPosition());
			Fingers(TouchPhase.Began, stick.gameObject);
			// Both touches carry the default fingerId of 0; with the canceled one in the same
			// frame the stick is expected back at rest.
			Input.SetTouches(new Touch { position = away, phase = TouchPhase.Moved }, new Touch { phase = TouchPhase.Canceled });
			Frames(1);
			Assert.Equal(Vector3.zero, stick.GetPosition());
		}

		[Fact]
		public void AcceleratorGrowsThePressedButtonAndRestoresIt()
		{
			Camera camera = OrthoCamera("Hud Camera");
			GameObject race = Box("Race", null, 3, 0), brake = Box("Brake", null, -3, 0);
			// Race and Brake are boxes at x=3 and x=-3; holding one for 30 frames should grow it
			// to 1.1 in x and y with z untouched, and 30 frames after release it should be back to
			// one.
			Script<Accelerator>(Make("Pedals"), a => { a.HUDCamera = camera.gameObject; a.Race = race; a.Brake = brake; });
			Frames(1);
			Mouse(race, true);
			Frames(30);
			Assert.Equal(new Vector3(1.1f, 1.1f, 1), race.transform.localScale);
			Mouse(race, false);
			Frames(30);
			Assert.Equal(Vector3.one, race.transform.localScale);
			// Switching to Android before the touch helpers makes the brake answer a began and
			// then a stationary finger the way the race pedal answered the mouse.
			Application.platform = RuntimePlatform.Android;
			Fingers(TouchPhase.Began, brake);
			Fingers(TouchPhase.Stationary, brake);
			Frames(30);
			Assert.Equal(new Vector3(1.1f, 1.1f, 1), brake.transform.localScale);
			Fingers(TouchPhase.Ended, brake);
			Frames(30);
			// Precision 1 rounds x to one decimal, so roughly 0.95 to 1.05 passes here, unlike the
			// exact check after the mouse release.
			Assert.Equal(1, brake.transform.localScale.x, 1);
		}

		[Fact]
		public void PassengerWalksToTheCarThenDropsAndWalksOn()
		{
			GameObject car = Box("Car", null, 0, 0, 5, "CarCollider");
			// The car box sits at z=5 and is 2 deep, so its near face is at z=4 if the box is a
			// unit cube scaled up; the passenger walks from z=-1 and is expected to stop near z=3.
			car.transform.localScale = new Vector3(2, 6, 2);
			GameObject man = Make("Passenger", null, 0, 0, -1);
			man.AddComponent<Animation>();
			Passenger passenger = Script<Passenger>(man);
			int arrived = 0;
			// The walk-complete event must fire exactly once within the 60 frames.
			passenger.OnWalkCompleteEvent += sender => arrived++;
			passenger.Walk(car);
			Assert.True(man.animation.IsPlaying("Walk"));
			Frames(60);
			Assert.Equal(1, arrived);
			Assert.InRange(man.transform.position.z, 2.9f, 3.1f);
			passenger.Drop();
			Frames(10);
			// After Drop the passenger is expected to carry on toward the car by another 0.3 to
			// 0.5 in 10 frames.
			Assert.InRange(man.transform.position.z, 3.3f, 3.5f);
		}

		[Fact]
		public void DropPointAnswersTheCarOnly()
		{
			GameObject point = Make("Drop");
			Script<Point>(point);
			GameObject dropped = null;
			System.Action<GameObject> listener = sender => dropped = sender;
			// DropPoint is static, so the listener is removed before the last assert. Trigger
			// messages are sent by hand because the physics does no contact detection; only the
			// collider tagged CarCollider should make the point raise it with itself as sender.
			Point.DropPoint += listener;
			point.SendMessage("OnTriggerEnter", Box("Bus", null, 0, 0, 0, "Bus").GetComponent<Collider>());
			Assert.Null(dropped);
			point.SendMessage("OnTriggerEnter", Box("Car", null, 0, 0, 0, "CarCollider").GetComponent<Collider>());
			Point.DropPoint -= listener;
			Assert.Same(point, dropped);
		}
	}
}
