/*
 * Moves a passenger either toward a target car or straight ahead after a drop. Walk stores the
 * target and starts the walk. Each frame Update then turns the passenger to face the target and
 * casts a 20-unit ray forward from 2.5 units above it. It steps closer while a CarCollider hit is
 * over 1 unit away, and once within 1 unit it raises OnWalkCompleteEvent with this object and
 * stops. Drop instead makes Update move it 0.04 forward every frame, with no stop.
 */
using UnityEngine;
using System;


public class Passenger : MonoBehaviour {
	
	public event Action<GameObject> OnWalkCompleteEvent;

	private bool starWalking =false;

	private bool isDropped = false;

	GameObject target;


	// Use this for initialization
	void Start () {
	
	}

	public void Walk(GameObject target_)
	{

		starWalking = true;

		animation.Play("Walk");

		target = target_;

	}

	public void Drop()
	{

		animation.Play ("Walk");

		isDropped = true;

	}

	// Update is called once per frame
	void Update () {

		if (isDropped) {

			if(!animation.isPlaying){

				animation.Play("Walk");

			}

			transform.Translate(0,0,0.04f);
		}


		if (starWalking) {

			Vector3 rayOrigin = new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z);

			if(target!= null)
			{
				transform.LookAt(target.transform);
			}

			RaycastHit[] hits = Physics.RaycastAll(rayOrigin, transform.TransformDirection(Vector3.forward), 20);
			
			Debug.DrawRay(rayOrigin, transform.TransformDirection(Vector3.forward) * 20);
			
			for (var i = 0; i< hits.Length; i++) {
				if(hits[i].collider.tag == "CarCollider")
				{
					if( hits[i].distance > 1)
					{
						if(!animation.isPlaying)
						{
							animation.Play("Walk");
						}
						// The step runs once for each matching hit, so two CarCollider hits in one
						// frame move the passenger 0.2.
						transform.Translate(0, 0, 0.1f);
					}
					else{

						if(OnWalkCompleteEvent != null)
						{
							OnWalkCompleteEvent(gameObject);
						}



						starWalking = false;

					}
				}
				
			}
		}

	}

}
