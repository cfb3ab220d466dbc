/*
 * Drives a wheeled vehicle through Unity WheelColliders. Each frame, Update turns the accelerator,
 * steer and brake values into steer angles and either brake torque or motor torque. It also shifts
 * the rigidbody's center of mass and spins the visible wheel models to match collider rpm. Input
 * arrives through the speedvalue and steerval setters and the public applyBreak and releaseBreak
 * methods, except on Windows, where keyboard axes and the space key replace them. Trigger zones
 * tagged overHead raise enginePower while the vehicle is inside them.
 */
using UnityEngine;

public class DriveScript : MonoBehaviour
{
	public Transform[] frontWheels;
	public Transform[] visibleFrontWheels;
	public Transform[] powerWheels;
	public Transform[] wheels;
	public Transform[] visibleWheels;
	public GameObject tailLights;
	public GameObject reverseLights;
	public float enginePower = 30;
	public Vector3 centerOfMass_ ;
	public Vector3 centerOfMass_brake;
	/// <summary>
	/// Center of mass written to the rigidbody at the start of each Update; the brake branch swaps
	/// it later in the frame, so a change takes effect on the next frame.
	/// </summary>
	Vector3 CenterOfMass;
	public float brakeValue = 0.05F;
	public float engineStart;
	public float power;
	public float brake;
	public float maxSteer = 25;
	public float steer;
	/// <summary>
	/// Rpm of the second wheel collider, refreshed each frame and used to spin the visible wheels.
	/// </summary>
	public float busSpeed ;
	public float divider = 10;
	public bool raceOn = false;
	public float accelerator;
	// The HUD's inputs: speedvalue 1 forward, -1 reverse, 0 stop; steerval 1 right, -1 left, 0.
	public float speedvalue { set { accelerator = value; } }
	public float steerval { set { steer = value * maxSteer; } }
	public bool nos;
	RaycastHit hit ;
	Ray myRay ;
	GameObject hudCameraObj ; 
	RuntimePlatform Platform ;
	GameObject gameplay;


	// Use this for initialization
	void  Start (){
		// Overrides any inspector value, so engine power starts at 10 whatever the scene sets.
		enginePower= 10;
		CenterOfMass = centerOfMass_; 
		Platform = Application.platform;

		hudCameraObj = GameObject.Find ("Hud Camera");
		// Straightens the front wheels before the first frame runs.
		for (int i=0; i < frontWheels.Length; i++)
		{

			WheelCollider wheelC = frontWheels[i].transform.gameObject.GetComponent("WheelCollider") as WheelCollider;
			wheelC.steerAngle = 0;
		}

	}

	// Update is called once per frame
	void  Update (){

		gameObject.rigidbody.centerOfMass=CenterOfMass; 

		// Casts up to 60 units along the vehicle's local down direction and logs which tagged
		// marker lies beneath it.
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		if (Physics.Raycast(transform.position, -fwd,out hit,60))
		{

			Debug.DrawLine(transform.position,hit.point,Color.red);
			if (hit.collider.gameObject.tag == "startPosition") {
				Debug.Log ("RayCast Hit startPosition");
			}
			if (hit.collider.gameObject.tag == "endPosition") {
				Debug.Log ("RayCast Hit endPosition");
			}
			if (hit.collider.gameObject.tag == "gasStation") {
				Debug.Log ("RayCast Hit gasStation");
			}
			if (hit.collider.gameObject.tag == "repairShop") {
				Debug.Log ("RayCast Hit repairShop");
			}
			if (hit.collider.gameObject.tag == "sleepingPosition") {
				Debug.Log ("RayCast Hit sleepingPosition");
			}
		}

		// Example: accelerator 1, enginePower 10 and engineStart 1 give power 10, while
		// engineStart 0 gives no drive at all.
		power = accelerator * enginePower * engineStart;
		Debug.Log (enginePower);
		// On the Windows editor and player, keyboard input overrides the accelerator-based power.
		if( Platform == RuntimePlatform.WindowsEditor || Platform == RuntimePlatform.WindowsPlayer)  //only for windows
		{
			power = Input.GetAxis("Vertical") * enginePower;
			steer= Input.GetAxis("Horizontal") * maxSteer;
			
			if(Input.GetKey ("space"))
			{
				applyBreak();
			}
			else
			{
				releaseBreak();
			}
		}  
		for (int i=0; i < frontWheels.Length; i++)
		{
			WheelCollider wheelC = frontWheels[i].transform.gameObject.GetComponent("WheelCollider") as WheelCollider;
			wheelC.steerAngle = steer;
		}

		if(brake>0)
		{
			// to apply light brake, set reduced break torque on front wheels
			CenterOfMass = centerOfMass_brake; 
			for (int j=0; j < frontWheels.Length; j++)
			{
				WheelCollider wheelC = frontWheels[j].transform.gameObject.GetComponent("WheelCollider") as WheelCollider;
				// Front wheels get two thirds of the brake torque and power wheels the full
				// amount, so brake 50 gives 33.3 and 50.
				wheelC.brakeTorque = brake/1.5f;
			}
			
			for (int k=0; k < powerWheels.Length; k++)
			{
				WheelCollider wheelC = powerWheels[k].transform.gameObject.GetComponent("WheelCollider") as WheelCollider;
				wheelC.brakeTorque = brake;

			}
			
			
		}else{
			// when not breaking, cancel break torgue to all wheels
			CenterOfMass = centerOfMass_; 
			for (int l=0; l < frontWheels.Length; l++)
			{
				WheelCollider wheelC = frontWheels[l].transform.gameObject.GetComponent("WheelCollider") as WheelCollider;
				wheelC.brakeTorque = 0;
			}

			for (int m=0; m < wheels.Length; m++)
			{
				GetCollider(m).brakeTorque = 0;
			}
			
			
			
			for (int n=0; n < powerWheels.Length; n++)
			{
				WheelCollider wheelC = powerWheels[n].transform.gameObject.GetComponent("WheelCollider") as WheelCollider;
				wheelC.motorTorque = power;
			}
			
			
		}
		// Requires at least two entries in wheels, since index 1 is read every frame.
		busSpeed = GetCollider(1).rpm;
		//::::These Lines rotate all visible  wheels, so their position match their colliders.
		
		visibleFrontWheels[0].transform.localRotation=Quaternion.Euler(0,steer,0);
		visibleFrontWheels[1].transform.localRotation=Quaternion.Euler(0,steer,0);
		
		for (int i=0; i < visibleWheels.Length; i++)
		{

			// Rpm times 6 converts revolutions per minute to degrees per second (360/60), so 100
			// rpm over a 0.02 s frame turns the model 12 degrees.
			visibleWheels[i].transform.Rotate (busSpeed * 6 * Time.deltaTime, 0, 0);
		}
		
	}



	public void applyBreak() 
	{
		// Brake torque scales with the rigidbody mass, so a mass of 1000 and brakeValue 0.05 give
		// 50.
		brake = rigidbody.mass * brakeValue;
		tailLights.SetActive(true);
	}
	public  void releaseBreak()
	{
		brake = 0;
		tailLights.SetActive(false);
	}
	void OnCollisionEnter(Collision collision){


		if (collision.gameObject.tag == "Hardle") {

			Handheld.Vibrate();
		}
		if (collision.gameObject.tag == "UnderPass" ){
			Debug.Log("Underpass detected");
		}
		
	}

	void OnTriggerEnter(Collider c){
		
		if (c.collider.tag == "overHead") {
			// Paired with the decrement in OnTriggerExit; from the starting value of 10, power is
			// 15 inside one overHead zone.
			enginePower = enginePower + 5;
			
		}
	}
	void OnTriggerExit(Collider c){
		if (c.collider.tag == "UnderPass") {
			Debug.Log ("UnderPass OnTriggerExit");
		}
		if (c.collider.tag == "overHead") {
			enginePower = enginePower - 5;
		}
	}

	
	

	GameObject getWheel(int n)
	{
		return wheels[n].gameObject;
	}
	
	GameObject getVisibleWheel(int n)
	{
		return visibleWheels[n].gameObject;
	}
	
	/// <summary>
	/// Looks up the WheelCollider by type name on the nth entry of wheels; n must lie within the
	/// array.
	/// </summary>
	WheelCollider GetCollider(int n)
	{
		return wheels[n].transform.gameObject.GetComponent("WheelCollider") as WheelCollider;
	}

	public void lowerTines(){
		return ;
	}

	public void pullUpTines(){
		return ;
	}
	public void lowerLoader(){
		return ;
	}

	public void pullUpLoader(){
		return ;
	}

	public void startCutter(){
		return ;

	}

	public void stopCutter(){
		return ;
	}



	

}
