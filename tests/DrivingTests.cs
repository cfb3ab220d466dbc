/*
 * Drives trucks built by the shared Truck and Hud helpers through editor axes, the space key,
 * phone touches on the HUD, and trigger and collision messages. It then checks the wheel
 * colliders, visible wheels, tail lights and engine power that result. The vehicle manager tests
 * pick one child of a "Vehicles" object from the "Truck" preference. The last test wires a hud, a
 * body with collision detection, a building wall and a jump trigger together.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class DrivingTests : SceneTest
	{
		/// <summary>
		/// Reads the physics collider behind a wheel index; as Truck builds them, indices 0 and 1
		/// are the steering wheels and 2 and 3 the powered ones.
		/// </summary>
		static WheelCollider Wheel(DriveScript truck, int index)
		{
			return truck.wheels[index].GetComponent<WheelCollider>();
		}

		[Fact]
		public void EditorAxesDriveSteerAndSpaceBrakes()
		{
			DriveScript truck = Truck();
			truck.centerOfMass_brake = new Vector3(0, -1, 1);
			Input.SetAxis("Vertical", 1);
			Input.SetAxis("Horizontal", -1);
			Frames(1);
			// Full throttle gives 10 on a powered wheel. Full left gives -25 on a front wheel, and
			// the visible front wheel turns to 360 - 25 = 335 degrees.
			Assert.Equal(10, Wheel(truck, 2).motorTorque);
			Assert.Equal(-25, Wheel(truck, 0).steerAngle);
			Assert.Equal(335, truck.visibleFrontWheels[1].localRotation.eulerAngles.y, 2);

			Input.SetKey("space", true);
			Frames(2);
			// With space held, a front wheel gets the brake torque divided by 1.5 (about 66.667)
			// while a rear wheel gets the full 100. The tail lights come on, and the rigidbody
			// takes the braking center of mass set above.
			Assert.Equal(100 / 1.5f, Wheel(truck, 1).brakeTorque, 3);
			Assert.Equal(100, Wheel(truck, 3).brakeTorque);
			Assert.True(truck.tailLights.activeSelf);
			Assert.Equal(truck.centerOfMass_brake, truck.rigidbody.centerOfMass);
			Input.SetKey("space", false);
			Frames(1);
			Assert.Equal(0, Wheel(truck, 3).brakeTorque);
			Assert.False(truck.tailLights.activeSelf);
			// A fresh truck on a Windows player still reads the vertical axis and gets the same
			// torque of 10.
			Application.platform = RuntimePlatform.WindowsPlayer;
			truck = Truck();
			Frames(1);
			Assert.Equal(10, Wheel(truck, 2).motorTorque);
		}

		[Fact]
		public void PhoneDrivesThroughTheHudTouchesAndTheWheelsFollow()
		{
			Application.platform = RuntimePlatform.Android;
			HudCameraScript hud = Hud(1);
			DriveScript truck = hud.vControl;
			truck.engineStart = 0.5f;
			// The ground box sits 2 below the truck's default z of 50, so a ray from the truck can
			// hit it and log its tag.
			Box("ground", null, 0, -2, 50, "gasStation");
			Frames(1);
			hud.enableStartObjects(true);
			Wheel(truck, 1).rpm = 100;
			// Two fingers in one frame: reverse gives -5 on a powered wheel, half the forward 10,
			// and right gives +25 on a front wheel.
			Fingers(TouchPhase.Began, hud.reverse_btn, hud.right_btn);
			Assert.Equal(-5, Wheel(truck, 3).motorTorque);
			Assert.Equal(25, Wheel(truck, 1).steerAngle);
			Assert.Equal(12, truck.visibleWheels[2].localRotation.eulerAngles.x, 2);
			Assert.Contains("RayCast Hit gasStation", Log);
		}

		[Fact]
		public void OverheadTriggerAddsPowerAndHurdleVibrates()
		{
			DriveScript truck = Truck();
			Frames(1);
			Collider overhead = Box("bridge", null, 0, 0, 0, "overHead").GetComponent<Collider>();
			// Entering a trigger tagged "overHead" raises engine power from 10 to 15, and leaving
			// it brings it back to 10.
			truck.SendMessage("OnTriggerEnter", overhead);
			Assert.Equal(15, truck.enginePower);
			truck.SendMessage("OnTriggerExit", overhead);
			Assert.Equal(10, truck.enginePower);
			// An untagged wall does not vibrate; only a collision with an object tagged "Hardle"
			// does.
			truck.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("wall") });
			Assert.DoesNotContain("vibrate", Log);
			truck.SendMessage("OnCollisionEnter", new Collision { gameObject = Box("barrier", null, 0, 0, 0, "Hardle") });
			Assert.Contains("vibrate", Log);
		}

		[Fact]
		public void TruckPreferenceActivatesThatVehicleOnly()
		{
			// The preference counts from 1, so value 3 activates index 2, leaves the other three
			// off and makes index 2 current.
			PlayerPrefs.SetInt("Truck", 3);
			GameObject trucks = Make("Vehicles");
			for (int i = 0; i < 4; i++) Make("truck " + i, trucks);
			Veichle_Manager manager = Script<Veichle_Manager>(trucks);
			Frames(1);
			Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(manager.veichle, v => v.activeSelf));
			Assert.Equal((int)types.Sports, TruckSelectionScript.selectedBus);
			Assert.Same(manager.veichle[2], manager.getCurrentVeichle());
		}

		[Fact]
		public void LostVehicleIsBroughtBack()
		{
			GameObject trucks = Make("Vehicles");
			for (int i = 0; i < 4; i++) Make("truck " + i, trucks);
			Veichle_Manager manager = Script<Veichle_Manager>(trucks);
			Frames(1);
			// With no "Truck" preference no vehicle is current. The manager checks again on a
			// later frame, so saving 2 then activates index 1.
			Assert.Null(manager.getCurrentVeichle());
			PlayerPrefs.SetInt("Truck", 2);
			Frames(1);
			Assert.True(manager.veichle[1].activeSelf);
			Assert.Same(manager.veichle[1], manager.getCurrentVeichle());
		}

		[Fact]
		public void HurdleCostsALifeBuildingSoundsAndJumpIsReached()
		{
			HudCameraScript hud = Hud(1);
			GameObject body = Make("body");
			body.AddComponent<Rigidbody>();
			CollisionDetection hits = Script<CollisionDetection>(body, c => c.hudCamera = hud.gameObject);
			GameObject building = Make("building");
			building.AddComponent<AudioSource>().clip = Clip("building crash");
			BuildingColliderDetection wall = Script<BuildingColliderDetection>(Make("wall"), b => b.hScript = building);
			HightCollider jump = Script<HightCollider>(Make("jump"));
			Frames(1);
			// An untagged cone leaves all 5 lives; a "Hardle" hit takes one and vibrates.
			hits.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("cone") });
			Assert.Equal(5, hud.lifes);
			hits.SendMessage("OnCollisionEnter", new Collision { gameObject = Box("barrier", null, 0, 0, 0, "Hardle") });
			Assert.Equal(4, hud.lifes);
			Assert.Contains("vibrate", Log);
			// The collider goes on the truck's first child, wheel 0 as Truck builds it, so the
			// wall and the jump are touched by a part of the truck rather than its root.
			Collider truckBody = hud.Truck.transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
			wall.SendMessage("OnTriggerEnter", truckBody);
			Assert.Contains("plays building crash", Log);
			Assert.False(jump.isHightReached);
			jump.SendMessage("OnTriggerEnter", truckBody);
			Assert.True(jump.isHightReached);
		}
	}
}
