/*
 * Raises static events that every listener hears, whichever objective fired: entering its trigger
 * raises Objective_triggered, and ObjectiveCompleted raises Objective_Complete, each passing this
 * objective's object, not the collider.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour {

	public bool isLastObjective = false;
	public bool destroyOnAchievement=true;

	public string ObjectiveText = "test objective text";

	void Start(){
		Debug.Log("LevelObject Start() called");
	}
	public void OnTriggerEnter(Collider collidedObject){
		Debug.Log("LevelObject -->OnTriggerEnter() called Collided Object"+collidedObject.name);
		if(Objective_triggered != null)
			Objective_triggered (gameObject);
	}

	public void ObjectiveCompleted(){
		Debug.Log("LevelObject --> ObjectiveCompleted()");
		if(Objective_Complete != null)
			Objective_Complete (gameObject);
	}
	public static event System.Action<GameObject> Objective_triggered=null;
	public static event System.Action<GameObject> Objective_Complete=null;
}
