/*
 * Applies the configured sorting layer name and order to this object's MeshRenderer on Awake and
 * again whenever the values change in the Inspector.
 */
using UnityEngine;

/// <summary>
/// Specialized sorting class for mesh renderer sorting sets.
/// </summary>
public class MeshSortingOrder : MonoBehaviour
{
    public string layerName;
    public int order;
    private MeshRenderer rend;

    private void Awake()
    {
        UpdateSortingOrder();
    }

    public void OnValidate()
    {
        UpdateSortingOrder();
    }

    private void UpdateSortingOrder()
    {
        // The renderer is fetched again on every call, and if none is attached nothing is set.
        rend = GetComponent<MeshRenderer>();

        if (rend != null)
        {
            rend.sortingLayerName = layerName;
            rend.sortingOrder = order;
        }
    }
}
