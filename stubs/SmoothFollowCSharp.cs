// Stand-in for the standard camera-follow script (C# version): in LateUpdate it places its camera
// "distance" behind and "height" above the target and looks at it.
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	void LateUpdate()
	{
		if (!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
