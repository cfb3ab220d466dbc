using UnityEngine;

public class AnimatorController : MonoBehaviour {
	
	private Vector3 oldPosition;
	private Animator animator;
	
	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();
		oldPosition = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Speed is the distance moved since the previous frame, so it grows with frame time.
		float currentSpeed = (oldPosition - gameObject.transform.position).magnitude;
		
		// Stored after measuring so the next frame compares against this position.
		oldPosition = gameObject.transform.position;
		
		animator.SetFloat ("speed", currentSpeed);
	
	}
}
