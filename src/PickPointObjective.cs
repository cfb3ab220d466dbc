/*
 * Completes an objective when an object carrying ObjectTag enters its trigger. It then disables
 * its box collider, reports completion, queues its own destruction and hides all its children.
 */
using UnityEngine;

public class PickPointObjective : LevelObject {
	
	public GameObject next;
	public GameObject[] buspick;
	public GameObject[] busdrop;
	public GameObject camera;
	public string ObjectTag = "Default";
	
	// Use this for initialization
	void Start () {
		
		Debug.Log ("PickPointObjective--> Start ()");

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void complete()
	{
		
		ObjectiveCompleted ();
		
		Destroy(gameObject);
		
	}
	
	void OnTriggerEnter(Collider collidedObject)
	{
		// The next object is activated on any trigger entry, even when the tag does not match.
		if (next != null)
		{
			next.SetActive (true);
		}

		if (collidedObject.tag == ObjectTag) {

			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			complete ();
			for(int i=0;i<this.gameObject.transform.childCount;i++)
			{
				Debug.Log("child name:");
				this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}

		}
		
	}

}
