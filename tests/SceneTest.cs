/*
 * Shared base for the test classes. For each test it resets the engine's static state and captures
 * console output. It offers builders for objects, colliders, buttons, cameras, a truck and a full
 * HUD, plus input helpers that place the mouse or touches over an object and step frames. Builders
 * hand inspector values to a component before it wakes. Input positions come from ScreenAt, which
 * assumes an orthographic camera of size 5 at the origin, so objects meant to be hit sit at
 * positive z.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// Each test starts on a fresh engine stand-in with its printed lines captured.
	public abstract class SceneTest
	{
		/// <summary>
		/// Collects everything written to Console during this test; Log returns all the text so
		/// far.
		/// </summary>
		readonly StringWriter output = new StringWriter();

		protected SceneTest()
		{
			// xUnit builds a new instance for each test, so every test starts after Engine.Reset
			// with an empty log.
			Engine.Reset();
			Console.SetOut(output);
		}

		protected string Log { get { return output.ToString(); } }

		protected static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			GameObject go = new GameObject(name);
			// The position is set after parenting, so x, y and z are local to the parent.
			if (parent != null) go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		// As a scene load does: the inspector values are in place before Awake and OnEnable.
		protected static T Script<T>(GameObject go, Action<T> inspector = null) where T : Component
		{
			// Were the object active, adding the component would start it before the inspector
			// values are in place. The object ends active even if it was inactive before the call.
			go.SetActive(false);
			T script = go.AddComponent<T>();
			if (inspector != null) inspector(script);
			go.SetActive(true);
			return script;
		}

		protected static GameObject Box(string name, GameObject parent = null, float x = 0, float y = 0, float z = 10, string tag = "Untagged")
		{
			GameObject go = Make(name, parent, x, y, z);
			// The default z of 10 places a box in front of a camera at the origin.
			go.tag = tag;
			go.AddComponent<BoxCollider>();
			return go;
		}

		protected static GameObject Button(string name, GameObject parent = null, float x = 0, float y = 0)
		{
			// Top-level buttons go to z 10; under a parent they take z 0 and get their depth from
			// the parent.
			GameObject go = Box(name, parent, x, y, parent == null ? 10 : 0);
			go.AddComponent<DialogButton>();
			return go;
		}

		protected static Camera OrthoCamera(string name, string tag = "Untagged")
		{
			GameObject go = Make(name);
			go.tag = tag;
			Camera camera = go.AddComponent<Camera>();
			camera.orthographic = true;
			return camera;
		}

		// The screen point over a world point, for an orthographic camera of size 5 at the origin.
		protected static Vector3 ScreenAt(GameObject target)
		{
			Vector3 p = target.transform.position;
			// x from -7.5 to 7.5 and y from -5 to 5 span the screen. The forward button at (6, -3)
			// lands at 0.9 of the width and 0.2 of the height.
			return new Vector3((p.x / 7.5f + 1) * Screen.width / 2, (p.y / 5 + 1) * Screen.height / 2, 0);
		}

		protected static void Mouse(GameObject target, bool down)
		{
			// Each call is one 0.02 second frame, so Click takes two.
			Input.mousePosition = ScreenAt(target);
			Input.SetMouseButton(0, down);
			Engine.Step(0.02f);
		}

		protected static void Click(GameObject target)
		{
			Mouse(target, true);
			Mouse(target, false);
		}

		// One finger on each target, all in the given phase, for one frame.
		protected static void Fingers(TouchPhase phase, params GameObject[] targets)
		{
			Touch[] touches = new Touch[targets.Length];
			// Finger ids follow the order of the targets, starting at 0.
			for (int i = 0; i < targets.Length; i++) touches[i] = new Touch { fingerId = i, position = ScreenAt(targets[i]), phase = phase };
			Input.SetTouches(touches);
			Engine.Step(0.02f);
		}

		protected static void Frames(int count, float deltaTime = 0.02f)
		{
			// deltaTime lets the timer tests step half-second frames.
			for (int i = 0; i < count; i++) Engine.Step(deltaTime);
		}

		// A truck as a level scene holds it: rigidbody, engine sound, four wheels, tail lights.
		protected static DriveScript Truck(float z = 50)
		{
			// The truck sits at z 50 with tag "Truck" and mass 2000. Wheel 0 is its first child,
			// which the hurdle test relies on.
			GameObject truck = Box("Truck", null, 0, 0, z, "Truck");
			truck.AddComponent<Rigidbody>().mass = 2000;
			truck.AddComponent<AudioSource>().clip = Clip("engine");
			return Script<DriveScript>(truck, d =>
			{
				d.wheels = new Transform[4];
				d.visibleWheels = new Transform[4];
				for (int i = 0; i < 4; i++)
				{
					d.wheels[i] = Make("wheel " + i, truck).AddComponent<WheelCollider>().transform;
					d.visibleWheels[i] = Make("visible wheel " + i, truck).transform;
				}
				// Wheels 0 and 1 steer, and wheels 2 and 3 get motor torque.
				d.frontWheels = new Transform[] { d.wheels[0], d.wheels[1] };
				d.powerWheels = new Transform[] { d.wheels[2], d.wheels[3] };
				d.visibleFrontWheels = new Transform[] { d.visibleWheels[0], d.visibleWheels[1] };
				d.tailLights = Make("tail lights", truck);
			});
		}

		// The level scene's HUD: camera, buttons under the HUD object, time bar, lives, level
		// strip, pause menu, views, the truck (off until the start timer) and the outside camera.
		protected static HudCameraScript Hud(int level, string scene = "Level", float barScale = 1)
		{
			// The level number is saved before the load so scripts can read it at start. barScale
			// sets the time bar's starting scale, which the tutorial reads as its bar value.
			PlayerPrefs.SetInt("Level", level);
			Application.LoadLevel(scene);
			Engine.Step(0.02f);
			GameObject camera = Make("Hud Camera");
			DriveScript truck = Truck();
			// The truck stays off until the HUD's start timer turns it on.
			truck.gameObject.SetActive(false);
			return Script<HudCameraScript>(camera, h =>
			{
				h.HudCamera = camera.AddComponent<Camera>();
				h.HudCamera.orthographic = true;
				h.hudObj = Make("HUD", camera, 0, 0, 10);
				h.fwd_btn = Box("Race", h.hudObj, 6, -3, 0);
				h.reverse_btn = Box("Reverse", h.hudObj, 4, -3, 0);
				h.breakButton = Box("Brake", h.hudObj, -6, -3, 0);
				h.left_btn = Box("Left", h.hudObj, -6, 0, 0);
				h.right_btn = Box("Right", h.hudObj, -4, 0, 0);
				h.nitroButton = Box("Nitro", h.hudObj, 6, 0, 0);
				h.pauseButton = Box("Pause", h.hudObj, 6, 4, 0);
				h.hudObj.SetActive(false);
				GameObject bar = Make("life and time", camera, 0, 4.5f, 10);
				h.timeBar = Make("time bar", bar);
				h.timeBar.transform.localScale = new Vector3(barScale, 1, 1);
				h.lifesNumber = Make("lifes", bar, 3, 0, 0);
				h.lifesNumber.AddComponent<TextMesh>();
				h.levelStrip = Make("level strip", camera, -8, 2, 10);
				h.levelStrip.AddComponent<SpriteRenderer>();
				h.pauseMenu = Make("pause menu", camera);
				h.pauseMenu.SetActive(false);
				h.insideView = Make("inside view", camera);
				h.outsideView = Make("outside view", camera);
				h.outsideView.SetActive(false);
				h.Truck = truck.gameObject;
				h.vControl = truck;
				h.OutSideCamera = Make("Outside Camera");
				h.OutSideCamera.AddComponent<SmoothFollowCSharp>().target = truck.transform;
				h.OutSideCamera.SetActive(false);
				h.hornClip = Clip("horn");
				h.breakClip = Clip("brake");
				h.busSoundClip = Clip("engine loop");
				h.crashSoundClip = Clip("crash");
				h.lightSoundClip = Clip("light");
				h.ringCollectionClip = Clip("ring");
			});
		}

		protected static int Count(string text, string part)
		{
			// Counts non-overlapping occurrences: "a b a" split on "a" gives three pieces, so two.
			return text.Split(part).Length - 1;
		}

		protected static AudioClip Clip(string name)
		{
			// Clips carry only a name, which the play lines in the log quote.
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}
	}
}
