/*
 * Applies the inspector-set sorting order to this renderer once, at Start.
 */
using UnityEngine;

public class RenderOrder : MonoBehaviour
{
    public int order;

    void Start()
    {
        renderer.sortingOrder = order;
    }
}
