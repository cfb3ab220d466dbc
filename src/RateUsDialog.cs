/*
 * Wraps a dialog with two child buttons, found by name in Start, and shows or hides either the
 * buttons or the whole dialog.
 */
using UnityEngine;

public class RateUsDialog : MonoBehaviour
{
    public DialogButton RateUsButton;
    public DialogButton RateLaterButton;

    // Use this for initialization
    void Start()
    {
        RateUsButton = transform.FindChild("RateButton").GetComponent<DialogButton>();
        RateLaterButton = transform.FindChild("RateLaterButton").GetComponent<DialogButton>();
    }

    public void Disable()
    {
        // Each check skips a button that is unassigned or destroyed, for example when this is
        // called before Start runs.
        if (RateUsButton)
        {
            RateUsButton.SetActive(false);
        }
        if (RateLaterButton)
        {
            RateLaterButton.SetActive(false);
        }
    }
    public void Enable()
    {
        if (RateUsButton)
        {
            RateUsButton.SetActive(true);
        }
        if (RateLaterButton)
        {
            RateLaterButton.SetActive(true);
        }
    }
    /// <summary>
    /// Toggles the dialog object itself, while Enable and Disable touch only the buttons.
    /// </summary>
    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);
    }

}
