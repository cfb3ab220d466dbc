/*
 * When any collider enters this trigger, it plays the ring sound through the Hud Camera's script,
 * deactivates the parent ring and updates the objectives count.
 */
using UnityEngine;


public class RingCollisionDetection : MonoBehaviour {
	
	public TargetObjectives objectives;
    public HudCameraScript hCameraScript;

	void Start () {
        // Needs an object named "Hud Camera" and one tagged "Objectives" in the scene.
        hCameraScript = GameObject.Find("Hud Camera").gameObject.GetComponent<HudCameraScript>();
		objectives = GameObject.FindGameObjectWithTag("Objectives").GetComponent<TargetObjectives>();
	}
	
	void OnTriggerEnter(Collider collider) {
        hCameraScript.playRingCollectionSound();
        this.transform.parent.gameObject.SetActive(false);
		objectives.updateCount();
	}
}
