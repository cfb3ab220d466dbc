/*
 * Plays the bike rider's animation clips by name on animationComponent. Steering picks a left or
 * right clip from the sign of the angle. Steer clips are skipped once animateReverse has set rev.
 */
using UnityEngine;

public class BikeAnimationController : MonoBehaviour {

	public bool rev;
	public Animation animationComponent;
	public Animator animatorComponent;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		
}

	public void animateIdel()
	{
		
		animationComponent.CrossFade("Idel");

	}

	public void animateReverse()
	{
		rev = true;
		Debug.Log("animation reverse");
		animationComponent.CrossFade ("reverse");
	}


	public void animateSteer(float steerAngle,float maximumSteer )
	{
		Debug.Log("SteerAngle:"+ steerAngle +"Max Steer"+ maximumSteer);

		// Zero angles and angles at or past the maximum start no clip; for example, -10 with a
		// maximum of 30 passes 0.33 to steerLeft.
		if(steerAngle <0 && steerAngle > -maximumSteer)
		{
			Debug.Log("steer left");
			steerLeft(-(steerAngle/maximumSteer));
		}
		
		if(steerAngle > 0 && steerAngle < maximumSteer)
		{
			Debug.Log("steer right");
			steerRight(steerAngle/maximumSteer);
		}
	}



	public void steerLeft(float speed)
	{
		if(!rev)
		{
		animationComponent.CrossFade("DriveLeft");
		}
	}
	public void steerRight(float speed)
	{
		if(!rev)
		{
		animationComponent.Play("DriveRight");
		}
	}
}
