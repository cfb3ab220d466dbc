using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BehaviourTests : SceneTest
	{
		/// <summary>
		/// Three nodes under the path object, in child order n0, n1, n2, each leg ten units long,
		/// so a follower's node index shows how many legs it has covered.
		/// </summary>
		static PathWay Path(bool circular)
		{
			GameObject path = Make("Path");
			Make("n0", path, 0, 0, 10);
			Make("n1", path, 10, 0, 10);
			Make("n2", path, 10, 0, 0);
			return Script<PathWay>(path, p => p.isCircular = circular);
		}

		/// <summary>
		/// The Animation is added so the asserts on the follower's animation find one; the follower
		/// starts aimed at child `start` with isCustomStart set and speed and turnSpeed of 50.
		/// </summary>
		static Way_Points Follower(string name, PathWay path, int start = 0)
		{
			GameObject go = Make(name);
			go.AddComponent<Animation>();
			return Script<Way_Points>(go, w => { w.path = path; w.objectToMoveTowards = path.transform.GetChild(start); w.isCustomStart = true; w.speed = 50; w.turnSpeed = 50; });
		}

		[Fact]
		public void FollowerTakesEachNodeInTurnToTheEnd()
		{
			// After 12 frames the train is expected to be heading for n1 with no animation
			// playing; 20 frames later it is on the last node and its animation plays.
			Way_Points train = Follower("Train", Path(false));
			Frames(12);
			Assert.Equal(1, train.currentNodeIndex);
			Assert.False(train.animation.isPlaying);
			Frames(20);
			Assert.Equal(2, train.currentNodeIndex);
			Assert.True(train.animation.isPlaying);
		}

		[Fact]
		public void CircularPathNewPathCustomStartAndAnimals()
		{
			PathWay path = Path(true);
			Way_Points train = Follower("Train", path);
			// seenLast latches once index 2 is reached, and backToFirst only counts n0 as a target
			// after that, so the path has to wrap round rather than merely start at n0.
			bool seenLast = false, backToFirst = false;
			for (int i = 0; i < 40; i++)
			{
				Frames(1);
				seenLast |= train.currentNodeIndex == 2;
				backToFirst |= seenLast && train.objectToMoveTowards.name == "n0";
			}
			Assert.True(backToFirst);
			// Bus keeps its custom start at n1, so one frame leaves its index at 1; Idle has
			// isCustomStart cleared before any frame runs and is expected to stay at the origin.
			Way_Points bus = Follower("Bus", path, 1), idle = Follower("Idle", path);
			idle.isCustomStart = false;
			Frames(1);
			Assert.Equal(1, bus.currentNodeIndex);
			Assert.Equal(Vector3.zero, idle.transform.position);
			// After setNewPath the train must stand still for five frames; setCustomStartNode sets
			// the index to n1 at once, before any frame, and the next frame moves it again.
			train.setNewPath(path);
			Vector3 at = train.transform.position;
			Frames(5);
			Assert.Equal(at, train.transform.position);
			train.setCustomStartNode(path.nodes[1].gameObject);
			Assert.Equal(1, train.currentNodeIndex);
			Frames(1);
			Assert.NotEqual(at, train.transform.position);
			// Names and clips pair by index: LION plays "run", Deer new2 "RunLoop", Wolf "Run".
			string[] names = { "LION", "Deer new2", "Wolf" }, runs = { "run", "RunLoop", "Run" };
			for (int i = 0; i < 3; i++)
			{
				Way_Points animal = Follower(names[i], path);
				animal.setNewPath(path);
				Frames(1);
				Assert.True(animal.animation.IsPlaying(runs[i]));
			}
		}

		[Fact]
		public void GarbageTruckDumpsLifterThenShutterThenBody()
		{
			GameObject truck = Make("Garbage Truck");
			GameObject lifter = Make("lifter", truck), shutter = Make("shutter", truck), body = Make("body", truck);
			lifter.transform.Rotate(-10, 0, 0);
			body.transform.Rotate(-10, 0, 0);
			Script<GarbageTruckAnimation>(truck, g => { g.lifter = lifter; g.shutter = shutter; g.body = body; g.lifterAngle = 100; g.shutterAngle = -100; g.truckBodyAngle = 100; });
			GameObject[] parts = { lifter, shutter, body };
			// stage is the last part seen rotating; in each frame only that part or the next may
			// move, so the lifter, shutter and body must start in that order, an earlier part may
			// not move once a later one has, and within 200 frames the body must be reached.
			int stage = 0;
			for (int frame = 0; frame < 200; frame++)
			{
				Quaternion[] before = System.Array.ConvertAll(parts, p => p.transform.rotation);
				Frames(1);
				for (int p = 0; p < 3; p++)
					if (!before[p].Equals(parts[p].transform.rotation))
					{
						Assert.True(p == stage || p == stage + 1);
						stage = p;
					}
			}
			Assert.Equal(2, stage);
			Assert.InRange(shutter.transform.eulerAngles.x, 325, 331);
			Assert.InRange(body.transform.eulerAngles.x, 295, 300);
		}

		[Fact]
		public void BikeSteersInsideTheRangeUntilReversing()
		{
			BikeAnimationController bike = Script<BikeAnimationController>(Make("Bike"));
			Animation animation = bike.animationComponent = bike.gameObject.AddComponent<Animation>();
			// With a range of 20, -10 and 10 pick DriveLeft and DriveRight; after -20 and then 0
			// the clip is still DriveRight; after animateReverse, steering leaves "reverse"
			// playing.
			bike.animateSteer(-10, 20);
			Assert.True(animation.IsPlaying("DriveLeft"));
			bike.animateSteer(10, 20);
			Assert.True(animation.IsPlaying("DriveRight"));
			bike.animateSteer(-20, 20);
			bike.animateSteer(0, 20);
			Assert.True(animation.IsPlaying("DriveRight"));
			bike.animateReverse();
			bike.animateSteer(-10, 20);
			bike.animateSteer(10, 20);
			Assert.True(animation.IsPlaying("reverse"));
			bike.animateIdel();
			Assert.True(animation.IsPlaying("Idel"));
		}

		static Material EffectMaterial(ImageEffectBase effect)
		{
			// Reads ImageEffectBase's non-public instance field m_Material by reflection, so the
			// asserts see the material the effect itself holds.
			return (Material)typeof(ImageEffectBase).GetField("m_Material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(effect);
		}

		[Fact]
		public void ImageEffectsSetTheRampOnTheirMaterial()
		{
			Camera camera = OrthoCamera("Camera");
			Texture ramp = new Texture();
			GrayscaleEffect gray = Script<GrayscaleEffect>(camera.gameObject, g => { g.shader = new Shader(); g.textureRamp = ramp; g.rampOffset = 0.3f; });
			Frames(1);
			Material material = EffectMaterial(gray);
			Assert.Same(ramp, material.GetTexture("_RampTex"));
			Assert.Equal(0.3f, material.GetFloat("_RampOffset"));
			gray.enabled = false;
			// Uses == rather than Assert.Null because the engine's Object equality makes a
			// destroyed object equal null while the reference stays set; disabling the effect is
			// expected to destroy its material.
			Assert.True(material == null);
			ColorCorrectionEffect correction = Script<ColorCorrectionEffect>(camera.gameObject, c => { c.shader = new Shader(); c.textureRamp = ramp; });
			Frames(1);
			Assert.Same(ramp, EffectMaterial(correction).GetTexture("_RampTex"));
		}

		[Fact]
		public void ImageEffectsTurnOffWithoutSupport()
		{
			Camera camera = OrthoCamera("Camera");
			Shader unsupported = new Shader();
			unsupported.isSupported = false;
			// Three cases are each expected to switch the effect off: a shader whose isSupported
			// is false, no shader at all, and an effect added only after supportsImageEffects is
			// cleared, so its first frame already sees no support.
			GrayscaleEffect gray = Script<GrayscaleEffect>(camera.gameObject, g => g.shader = unsupported);
			GrayscaleEffect none = Script<GrayscaleEffect>(camera.gameObject);
			Frames(1);
			SystemInfo.supportsImageEffects = false;
			GrayscaleEffect noEffects = Script<GrayscaleEffect>(OrthoCamera("Other").gameObject, g => g.shader = new Shader());
			Frames(1);
			Assert.False(gray.enabled || none.enabled || noEffects.enabled);
			Assert.Null(EffectMaterial(gray));
		}
	}
}
