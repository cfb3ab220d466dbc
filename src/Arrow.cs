/*
 * Each frame yaws the object to face target, using its own height so it never tilts up or down.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	
	public Transform target;
	private Transform selectedCar;
	
	void Start () {
		selectedCar = GameObject.FindGameObjectWithTag("Car").transform;
	}

	void Update () {
		if (target != null) {
			Vector3 position = target.position;
			
			transform.LookAt(new Vector3(position.x, transform.position.y, position.z));
		}
	}
}
