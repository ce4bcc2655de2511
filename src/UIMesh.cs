using UnityEngine;
using UnityEngine.UI;

// UIMesh allows you to display a static mesh inside UGUI.
[RequireComponent(typeof(CanvasRenderer))]
[ExecuteInEditMode]
public class UIMesh : UIMeshAbstract
{
    public Mesh assignedMesh; // The mesh to be displayed.
    
    private Mesh assignedMeshCopy = null;
    private Mesh currentMeshState;

    /// <summary>
    /// The base Awake already sets thisTransform, so this repeats that assignment.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        thisTransform = GetComponent<RectTransform>();
    }

    protected override void UpdateGeometry()
    {
        CanvasRenderer cr = GetComponent<CanvasRenderer>();
        // A null assignedMesh returns early in ShowStaticMesh, keeping whatever geometry was set
        // last.
        ShowStaticMesh(assignedMesh);
    }

    protected override void UpdateMaterial()
    {
        // Replaces the base material update and applies the override texture here.
        if (IsActive())
        {
            canvasRenderer.materialCount = 1;
            canvasRenderer.SetMaterial(materialForRendering, 0);
            canvasRenderer.SetTexture(overrideTexture);
        }
    }
}
