using UnityEngine;

public class BuildingColliderDetection : MonoBehaviour {

   //collider for the detection of the building collisoion
    public GameObject hScript;
	void OnTriggerEnter(Collider collidedObject)
    {
        Debug.Log("Truck Collided");
        // Any object entering the trigger plays hScript's sound; it needs an AudioSource.
        hScript.audio.Play();
    }
}
