/*
 * Every frame, sets the rigidbody's centre of mass and applies enginePower as motor torque to each
 * wheel in colliders.
 */
using UnityEngine;

public class CarLoadingAnimation : MonoBehaviour {


    public GameObject Car;
    public Transform[] colliders;
    public float enginePower;
	// Use this for initialization
    public Vector3 centerOfMass;
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        transform.gameObject.rigidbody.centerOfMass = centerOfMass;
        WheelCollider wc;
        for (var i = 0; i < colliders.Length; i++)
        {
            // Each transform in colliders must carry a WheelCollider.
            wc = (WheelCollider)(colliders[i].transform.gameObject.GetComponent("WheelCollider"));

            wc.motorTorque = enginePower;
        }
    }
}
