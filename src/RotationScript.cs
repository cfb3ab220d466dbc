using UnityEngine;

public class RotationScript : MonoBehaviour
{
    public bool enabledRotation = true;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Turns half a degree per frame, so the spin speed follows the frame rate.
        if (enabledRotation)
            transform.Rotate(0.0f, 0.5f, 0.0f);
    }
}
