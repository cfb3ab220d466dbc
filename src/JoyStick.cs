using UnityEngine;

public class JoyStick : MonoBehaviour {

	private Vector3 	oldPosition;
	public GameObject 	cameraObject;
	private Camera 		_camera;
	public float 		radius = 3;
	/// <summary>
	/// -1 means no finger owns the stick; only the touch that began on this collider steers it.
	/// </summary>
	private float 		fingerId = -1;
	public bool 		joystickEnabled = true;
	
	/* some variable for touch calculations*/
	private float 		dist;
	private Vector3 	v3Offset;
	private Plane 		plane;
	private float 		distanceOffset;

	/* some variable for touch calculations*/
	private Ray 		ray;
	private RaycastHit 	hit;


	// Use this for initialization
	void Start () {
		// Rest position; the stick always returns here on release and drags are measured from it.
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {

		if(joystickEnabled){

			/*
			 * IPHONE AND ANDROID UPDATE
			 */
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
				
				for(var i=0;i<Input.touchCount;i++){

					ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);

					if (Input.GetTouch(i).phase == TouchPhase.Began){ 
						Debug.Log("in touch began");
						// A touch counts only if its ray hits this object's own collider; moves
						// and ends from other fingers are ignored.
						if (Physics.Raycast(ray,out hit)) {
							if(hit.collider != null && hit.collider.transform == transform){
								fingerId = Input.GetTouch(i).fingerId;
								OnMouseDownEvent(Input.GetTouch(i).position);
							}
						}
						
					}
					
					if (Input.GetTouch(i).phase == TouchPhase.Moved){ 
						Debug.Log("in touch moved");
						if(Input.GetTouch(i).fingerId == fingerId){
							OnMouseDragEvent(Input.GetTouch(i).position);
						}
					}
					
					if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled){ 
						Debug.Log("in touch end");
						if(Input.GetTouch(i).fingerId == fingerId){
							OnMouseUpEvent(Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
				}
			}else{

				/*
			 	* EDITOR / WEBPLAYER / PC UPDATE
			 	*/

				ray = _camera.ScreenPointToRay(Input.mousePosition);
				// Desktop has no hit test: any left press anywhere starts a drag. GetMouseButton
				// is also true on the press frame, so a drag step follows at once.
				if(Input.GetMouseButtonDown(0)){
					OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}

				if(Input.GetMouseButton(0)){
					OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}

				if(Input.GetMouseButtonUp(0)){
					OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}
			}
		}
	}

	/// <summary>
	/// Normalised deflection whose length never exceeds 1, since drags are clamped to radius.
	/// Example: radius 3, stick 1.5 right of rest gives (0.5, 0, 0).
	/// </summary>
	public Vector3 GetPosition(){
		return (transform.position - oldPosition)/radius;
	}

	void OnMouseDownEvent(Vector2 touch){
		// Get the plane of the joystick
		plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
		
		// Get a world position for the finger (really just gets a direction from the camera)
		Ray r = _camera.ScreenPointToRay(new Vector3(touch.x, touch.y, 0));
		
		// Pass back the distance (if the ray didn't hit it really shouldn't have started dragging)
		// Dist should be the distance from the camera to the plane, in the direction of Ray r
		plane.Raycast (r, out dist);
		 
		// Save the vector between the position of the joystick and the hit point from the raycast
		v3Offset = transform.position - r.GetPoint(dist);
	}
	
	void OnMouseDragEvent(Vector2 touch){

		// Get the world position of the finger
		Ray r = _camera.ScreenPointToRay(new Vector3(touch.x, touch.y, 0));
		
		// Again, push back the distance so we can get the finger hit point
		plane.Raycast (r, out dist);
		Vector3 pos = r.GetPoint(dist);
		
		// Get the updated world offset by adding our offset to the finger hit point
		Vector3 current = pos + v3Offset;
		 
		// Construct a new vector that reflects the distance it was dragged relative to original position
		Vector3 newPos = current - oldPosition;
		 
		// Set the position to the original position plus the new vector, within our limit
		transform.position = oldPosition + Vector3.ClampMagnitude(newPos, radius);
	}
	
	void OnMouseUpEvent(Vector2 touch){
		transform.position = oldPosition;
	}
}
