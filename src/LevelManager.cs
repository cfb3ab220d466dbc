/*
 * Makes each direct child a level, hides them all and shows only the one stored under the Level
 * preference, moving the bike to where the previous level left it. While enabled it listens to the
 * static level and objective events. A completed level leads to the HUD's setPrefrences, and
 * levelFailed records the failure and shows the game-over dialog.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public GameObject[] levels;
	public GameObject gameOverDialouge;
	public DriveScript driveScript;
	public Arrow arrowScript;
	public Veichle_Manager veichleManager;
	private GameObject currentLevel = null;
	public HudCameraScript HUD;

	public GameObject bike;
	
	void Start () {
		Debug.Log("start called");
		levels = new GameObject[transform.childCount];
		for(int i=0;i<transform.childCount;i++){
			levels[i]=transform.GetChild(i).gameObject;
			// Levels start hidden so only ActivateCurrentLevel's choice is active; a Level
			// component on a child unsubscribes in its OnDisable when hidden.
			levels[i].SetActive(false);
		}
		ActivateCurrentLevel();
	}
	
	void OnEnable(){
		Debug.Log("enabled called");
		Level.levelCompletedEvent += levelComplete;
		LevelObject.Objective_triggered += objectiveTriggerCallBack;
		LevelObject.Objective_Complete += ObjectiveCompletedCallBack;
	}
	
	void ActivateCurrentLevel(){
		// The stored value is one-based and must lie between 1 and the number of levels, or the
		// array lookup throws. Example: Level 3 activates levels[2] and places the bike at the
		// first child of levels[1].
		int levelvalue = PlayerPrefs.GetInt("Level");
		Debug.Log(PlayerPrefs.GetInt("Level"));
		Debug.Log("activating level number:"+levelvalue);
		currentLevel = levels[levelvalue-1];
		if(levelvalue != 1){
			GameObject oldLevel = levels[levelvalue-2];
			bike.transform.position = oldLevel.gameObject.transform.GetChild(0).gameObject.transform.position;
			bike.transform.rotation = oldLevel.gameObject.transform.GetChild(0).gameObject.transform.rotation;
		}
		currentLevel.SetActive(true);
	}

	void setArrow(){
		arrowScript.target = ((Level)currentLevel.GetComponent("Level")).objectives[0].transform;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void objectiveTriggerCallBack(GameObject obj){
		Debug.Log("LevelManager --> objectiveTriggerCallBack() - objective Name "+obj.name);
	}

	void ObjectiveCompletedCallBack(GameObject obj){
		Debug.Log("LevelManager --> ObjectiveCompletedCallBack() - objective Name "+obj.name);
	}

	public void levelComplete(GameObject obj){
		HUD.setPrefrences ();
	}

	public void levelFailed(GameObject obj){
		PlayerPrefs.SetString("levelState","falied");
		Debug.Log("LevelManager--> failed");
		gameOverDialouge.SetActive(true);
	}

	void OnDisable(){
		Level.levelCompletedEvent -= levelComplete;
		LevelObject.Objective_triggered -= objectiveTriggerCallBack;
		LevelObject.Objective_Complete -= ObjectiveCompletedCallBack;
	}

	public GameObject getCurrentLevel(){
		return currentLevel;
	}

}
