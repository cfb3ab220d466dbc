// Stand-in for the Unity 4 engine's Transform: the hierarchy (children in order, moving with their
// parent), local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				// Only world position and rotation are restored, so localScale is left as it was,
				// unlike Unity, which also adjusts it to keep the world scale.
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only direct children are matched by name, where Unity's FindChild also follows a path
		/// such as "a/b".
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		internal void Collect(List<GameObject> tree)
		{
			tree.Add(gameObject);
			foreach (Transform c in children) c.Collect(tree);
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 lossyScale { get { return parent == null ? localScl : Vector3.Scale(parent.lossyScale, localScl); } }

		public Vector3 position
		{
			get { return parent == null ? localPos : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPos); }
			set { localPos = parent == null ? value : Vector3.Divide(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRot : parent.rotation * localRot; }
			set { localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }
		public void Translate(float x, float y, float z) { position += TransformDirection(new Vector3(x, y, z)); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0) rotation = Quaternion.LookRotation(direction, Vector3.up);
		}
	}
}
