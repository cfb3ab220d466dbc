/*
 * Plays a three-stage unloading animation: the lifter tilts first, then the shutter, then the
 * truck body. Start arms all three stages, and Update runs only one stage per frame. Each stage
 * finishes by setting a flag that lets the next stage's branch run. The public methods re-arm a
 * stage's flag.
 */
using UnityEngine;

public class GarbageTruckAnimation : MonoBehaviour {
	public GameObject lifter;
	public GameObject shutter;
	public GameObject body;

	public float lifterAngle;
	public float shutterAngle;
	public float truckBodyAngle;


	private bool lowerLifterStand;
	private bool lifterStandLowered;
	private bool lowerShutter;
	private bool shutterLowered;
	/// <summary>
	/// Set true in Start and never cleared in the code shown, so the body branch is reached on
	/// every frame in which the first two branches are skipped.
	/// </summary>
	private bool lowerTruckBody;
	private bool truckBodyLowered;

	// Use this for initialization
	void Start () 
	{
		lowerLifterStand = true;
		lowerShutter = true;
		lowerTruckBody = true; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (lowerLifterStand) 
		{
			float angle = lifter.transform.rotation.x - Time.deltaTime * lifterAngle;

			// Rotation continues only while the reported x angle stays above 270. Once the angle
			// is 270 or below, including a starting angle of 0, the shutter stage takes over on
			// the next frame.
			if(lifter.transform.rotation.eulerAngles.x > 270)
				lifter.transform.Rotate(Vector3.right, angle);
			else
			{
				lowerLifterStand = false;
				lifterStandLowered = true;
			}
		}
		else if(lifterStandLowered && lowerShutter)
		{
			float angle = shutter.transform.rotation.x + Time.deltaTime * shutterAngle;
			Debug.Log("Shutter Angle : "+shutter.transform.eulerAngles.x);
			// The shutter keeps turning until its reported x angle lands between 100 and 331.
			if(shutter.transform.rotation.eulerAngles.x<100 || shutter.transform.rotation.eulerAngles.x>331)
				shutter.transform.Rotate(Vector3.right, angle);
			else
			{
				lowerShutter = false;
				shutterLowered = true;
			}    
		}
		else if(lowerTruckBody || shutterLowered)
		{
			float angle = body.transform.rotation.x - Time.deltaTime * truckBodyAngle;
			Debug.Log("TruckBody Angle : "+shutter.transform.eulerAngles.x);
			if(body.transform.rotation.eulerAngles.x > 300)
				body.transform.Rotate(Vector3.right, angle);
			else
			{
				truckBodyLowered = true;
			}    
		}
	}

	public void lowerTrashCanStand()
	{
		lowerLifterStand = true;
	}

	public void openShutter()
	{
		lowerShutter = true;
	}

	public void lowerTrucksBody()
	{
		lowerTruckBody = true;
	}

}
