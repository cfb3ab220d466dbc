using UnityEngine;

/// <summary>
/// A dialog or menu button. The engine sends OnMouseDown when the mouse goes down over its
/// collider, and the button raises TouchDown_Click_Event with its own GameObject.
/// </summary>
public class DialogButton : MonoBehaviour
{
    public event System.Action<GameObject> TouchDown_Click_Event;

    void OnMouseDown()
    {
        if (TouchDown_Click_Event != null)
            TouchDown_Click_Event(gameObject);
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
