// Stand-in for the Unity 4 engine's physics and cameras: no dynamics and no contact detection (the
// host sends OnTriggerEnter and OnCollisionEnter), but real raycasts against the boxes of enabled
// BoxColliders, and camera rays through screen points.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass;
	}

	public class Collision
	{
		/// <summary>
		/// Settable here so a host can build one to send, where Unity's Collision.gameObject is
		/// read-only.
		/// </summary>
		public GameObject gameObject { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, distance);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		// Nearest first. A ray that starts inside a box does not hit it, as in the engine.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance)
		{
			direction = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					BoxCollider box = c as BoxCollider;
					float t;
					if (box != null && box.enabled && Enter(box, origin, direction, out t) && t <= distance)
						hits.Add(new RaycastHit { collider = box, distance = t, point = origin + direction * t });
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		static bool Enter(BoxCollider box, Vector3 origin, Vector3 direction, out float enter)
		{
			enter = 0;
			Transform t = box.transform;
			Vector3 scale = t.lossyScale;
			if (scale.x == 0 || scale.y == 0 || scale.z == 0) return false;
			Quaternion inverse = Quaternion.Inverse(t.rotation);
			Vector3 o = Vector3.Divide(inverse * (origin - t.position), scale) - box.center;
			Vector3 d = Vector3.Divide(inverse * direction, scale);
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > half[i]) return false;
					continue;
				}
				float a = (-half[i] - os[i]) / ds[i], b = (half[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			enter = near;
			return near <= far && near >= 0;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.live && go.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		/// <summary>
		/// The perspective ray starts at the camera's own position here, where Unity starts it on
		/// the near clipping plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
			if (orthographic)
				return new Ray(transform.position + transform.rotation * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0), transform.forward);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Ray(transform.position, transform.rotation * new Vector3(nx * tan * aspect, ny * tan, 1));
		}
	}
}
