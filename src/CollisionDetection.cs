/*
 * Handles the truck's hurdle hits. On a collision with an object tagged "Hardle", the device
 * vibrates and the HUD script's consumeLife runs. The centre of mass is reapplied each frame.
 */
using UnityEngine;


public class CollisionDetection : MonoBehaviour
{
    //collider detection for the collison with the hurdles
    public GameObject hudCamera;
    HudCameraScript hudScript;

    public Vector3 centerOfMass;

    void Start()
    {

        hudScript = (HudCameraScript)hudCamera.GetComponent("HudCameraScript");
    }
    
	void Update()
    {
        rigidbody.centerOfMass = centerOfMass;
	}
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Hardle")
        {
            Debug.Log("Hurdle " + collision.gameObject.name);
            Handheld.Vibrate();
            hudScript.consumeLife();
        }
    }
}
