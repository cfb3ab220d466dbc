using UnityEngine;

public class SetCenterOFMass : MonoBehaviour
{
    public Vector3 com;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, so edits to com in play take effect immediately.
        transform.rigidbody.centerOfMass= com;
    }
}
