/*
 * Holds a pause dialog's three buttons, looked up by child name in Start, and shows or hides the
 * whole dialog object through SetActive.
 */
using UnityEngine;

public class PauseDialog : MonoBehaviour {

    public DialogButton ResumeButton;
    public DialogButton HomeButton;
    public DialogButton RestartButton;

	// Use this for initialization
	void Start () {

        // If no child has this name, FindChild returns null and this line throws.
        ResumeButton = transform.FindChild("ResumeButton").GetComponent<DialogButton>();
        HomeButton = transform.FindChild("HomeButton").GetComponent<DialogButton>();
        RestartButton = transform.FindChild("RestartButton").GetComponent<DialogButton>();
	}

    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);

    }
}
