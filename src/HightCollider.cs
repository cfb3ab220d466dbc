using UnityEngine;

public class HightCollider : MonoBehaviour
{
    public bool isHightReached;
 
    void Start()
    {
        isHightReached = false;
    }
    /// <summary>
    /// Any trigger sets the flag, and nothing here clears it.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        //if the jump collider reaches 
        isHightReached = true;
        // The entering collider must have a parent, or this throws.
        if (collider.gameObject.transform.parent.gameObject.name == string.Empty)
        {
            Debug.Log("Monster Truck Collided");
        }
    }
}
