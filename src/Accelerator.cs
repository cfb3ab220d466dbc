/*
 * Drives on-screen accelerator and brake buttons by raycasting from a HUD camera at each touch on
 * Android or iPhone, or at the mouse on other platforms. When a press begins on a collider, that
 * object is scaled up with iTween and remembered in previousSelectedObject. On release, on losing
 * all touches or on a mouse miss, it is tweened back. While held over Race or Brake, the frame's
 * speedKey becomes 1 or -1.
 */
using UnityEngine;


public class Accelerator : MonoBehaviour
{

    public GameObject HUDCamera;
    /// <summary>
    /// Cached in Start from HUDCamera; every ray is cast through this camera, so buttons must have
    /// colliders it can hit.
    /// </summary>
    private Camera hcamera;
    public GameObject Race;
    public GameObject Brake;
    private int steeringTouchPoint = 0;
    public GameObject previousSelectedObject = null;

    private int touchCount = 0;
    /// <summary>
    /// Shared between Update and OnMouseDownEvent: Update's raycast fills it and OnMouseDownEvent
    /// reads hit.collider, so the press handler is only valid right after a successful raycast.
    /// </summary>
    private RaycastHit hit = new RaycastHit();
    /// <summary>
    /// Brake's starting scale, used as the base size for every button, including Race.
    /// </summary>
    private Vector3 oldScale;
    // Use this for initialization
    void Start()
    {
        hcamera = HUDCamera.GetComponent<Camera>();
        // Requires HUDCamera to carry a Camera and Brake to be assigned, otherwise Start throws.
        oldScale = Brake.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray;

        int speedKey = 0;

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            touchCount = Input.touchCount;
            // With no fingers down, the last pressed button is restored.
            if (touchCount == 0) {
                OnMouseUpEvent();
            }

            // Touches are handled in order, so a later touch overwrites speedKey: touch 0 on Race
            // and touch 1 on Brake leave -1.
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);

                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider != null)
                        {
                            if (touch.phase == TouchPhase.Began)
                            {
                                OnMouseDownEvent(touch.position);
                            }

                            else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                            {
                                if (hit.collider.gameObject == this.Race)
                                {
                                    speedKey = 1;
                                }
                                else if (hit.collider.gameObject == this.Brake)
                                {
                                    speedKey = -1;
                                }
                            }
                            else
                            {
                                // Reached for Ended or Canceled phases, restoring the last pressed
                                // button.
                                OnMouseUpEvent();
                            }
                        }
                    }
                }
            }
            else {
                ray = hcamera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider != null)
                    {
                        // Press and hold checks are separate ifs, so in the press frame both the
                        // enlargement and speedKey apply.
                        if (Input.GetMouseButtonDown(0))
                        {
                            OnMouseDownEvent(Input.mousePosition);
                        }

                        if (Input.GetMouseButton(0))
                        {
                            if (hit.collider.gameObject == this.Race)
                            {
                                speedKey = 1;
                            }
                            else if (hit.collider.gameObject == this.Brake)
                            {
                                speedKey = -1;
                            }
                        }

                        if (Input.GetMouseButtonUp(0))
                        {
                            OnMouseUpEvent();
                        }
                    }
                }
                else {
                    // Moving the mouse off every collider restores the button even while the
                    // button is still held.
                    OnMouseUpEvent();
                }
            }
    }

    /// <summary>
    /// Returns the previous button to oldScale, then grows the hit object by 0.1 in x and y over
    /// 0.5 s; with oldScale (1,1,1) it tweens to (1.1,1.1), z unchanged.
    /// </summary>
    void OnMouseDownEvent(Vector2 touch)
    {
        if (previousSelectedObject != null) {
            iTween.ScaleTo(previousSelectedObject, iTween.Hash("x", oldScale.x, "y", oldScale.y, "time", 0.5f));
        }
        
        iTween.ScaleTo(hit.collider.gameObject, iTween.Hash("x", oldScale.x + 0.1f, "y", oldScale.y + 0.1f, "time", 0.5f));
        previousSelectedObject = hit.collider.gameObject;
    }

    void OnMouseMoveEvent(Vector2 touch)
    {

    }

    /// <summary>
    /// previousSelectedObject is kept, so later releases tween the same object back to oldScale
    /// again.
    /// </summary>
    void OnMouseUpEvent()
    {
        if (previousSelectedObject != null) {
            iTween.ScaleTo(previousSelectedObject, iTween.Hash("x", oldScale.x, "y", oldScale.y, "time", 0.5f));
        }
    }
}
