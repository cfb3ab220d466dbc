using UnityEngine;

/// <summary>
/// Only holds references to the arrow and level manager; it does nothing per frame.
/// </summary>
public class SetArrowTarget : MonoBehaviour
{
    public Arrow arrowScipt;
    public LevelManager levelManager;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

}
