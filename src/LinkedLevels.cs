/*
 * Walks a level's objectives in order: each completed objective advances the index, and the one
 * marked isLastObjective sets it to -1 and completes the level.
 */
using UnityEngine;

public class LinkedLevels : Level{

	private GameObject currentNode;
	private int currentNodeIndex;

	void Start(){
		Debug.Log("LinkedLevels --> Start ()");
		// Needed because this Start hides Level's; without it objectives stays unset.
		base.Start();
	}

	void Update () {
	
	}
	
	protected override void objectiveCallBack(GameObject obj){
		Debug.Log("LinkedLevels--> objectiveCallBack objective:"+obj.name);
		LevelObject lvlObjectRef = obj.GetComponent<LevelObject>();
		if(lvlObjectRef.isLastObjective){
			Debug.Log("LinkedLevels --> Last objective");
			currentNodeIndex = -1;
			levelCompleted();
		}else{
			currentNodeIndex ++;
		}
		base.objectiveCallBack(obj);
	}

	public GameObject getCurrentObjective(){
		Debug.Log("Current Index Value"+currentNodeIndex);
		if(currentNodeIndex >= 0 && objectives[currentNodeIndex] != null)
			return objectives[currentNodeIndex];
		else
			return null;
	}

}
