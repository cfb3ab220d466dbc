/*
 * Collects its direct children, in hierarchy order, as the level's objectives on Start and hears
 * every objective completion while enabled. Subclasses decide progress by overriding
 * objectiveCallBack and call levelCompleted to raise the static levelCompletedEvent with this
 * level's object.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public GameObject[] objectives = null;

	protected void Start () {
		Debug.Log("Level--> Start ()");
		initilize();
	}
	
	void OnEnable(){
		LevelObject.Objective_Complete += objectiveCallBack;
	}

	public static event System.Action<GameObject> levelCompletedEvent;

	/// <summary>
	/// objectives is rebuilt here, so a value set in the inspector is replaced; objectives[0] is
	/// the first child.
	/// </summary>
	void initilize(){
		Debug.Log("Levels Are being initilized");
		objectives = new GameObject[transform.childCount];
		for(int i=0;i<transform.childCount;i++){
			objectives[i]=transform.GetChild(i).gameObject;
		}
	}

	void Update () {
	
	}

	protected virtual void objectiveCallBack(GameObject obj){
		Debug.Log("Level--> objectiveCallBack ");
		LevelObject lvlObjectRef = obj.GetComponent<LevelObject>();
		if(lvlObjectRef.destroyOnAchievement){
			Debug.Log("now Destroy the objective");
		}
	}

	protected virtual void levelCompleted(){
		if(levelCompletedEvent != null)
			levelCompletedEvent (gameObject);
	}

	void OnDisable(){
		LevelObject.Objective_Complete -= objectiveCallBack;
	}
}
