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
        // A collider on a root object has no parent and is not checked.
        if (collider.gameObject.transform.parent != null && collider.gameObject.transform.parent.gameObject.name == string.Empty)
        {
            Debug.Log("Monster Truck Collided");
        }
    }
}
