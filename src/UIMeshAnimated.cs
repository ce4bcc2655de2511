using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

// UIMesh that can display either a static preview mesh or a skinned mesh.
[RequireComponent(typeof(CanvasRenderer))]
[ExecuteInEditMode]
public class UIMeshAnimated : UIMeshAbstract
{
    /// <summary>
    /// Cleared in Awake during play, so it is only used in the editor.
    /// </summary>
    public Mesh previewMesh; // Allows you to preview any mesh of your choosing.

    // Sometimes you need to show the 3D pivot point of the displayed object, override shader's preview alpha value procedurally to do so.
    public bool overrideAlphaValue = true;

    Mesh previewCopy = null;
    [SerializeField] SkinnedMeshRenderer meshRenderer; // Used to assign a skinned 3D model to preview it.
    public Material[] additionalMaterials;
    List<Material> materialsForRendering;

    Mesh currentMeshState; // Mesh the skinned renderer is baked into.

    // Allows the model to be properly displayed.
    public override Material materialForRendering
    {
        get
        {
            Material output = base.materialForRendering;

            // Changes materialForRendering itself, which during play is the cloned material.
            if (overrideAlphaValue && material.HasProperty("_Alpha"))
                output.SetFloat("_Alpha", 1f);

            return output;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        // Reused as the bake target so no new mesh is created every frame.
        currentMeshState = new Mesh();
        if (Application.isPlaying)
            previewMesh = null;
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        if (previewMesh != null)
            ShowStaticMesh(previewMesh);
    }

    void Update()
    {
        // The logic of this is, if you're animating this in the Unity Editor *OR* in Runtime it still needs to update.
        SetVerticesDirty();
    }

    protected override void UpdateGeometry()
    {
        if (meshRenderer == null)
            ShowStaticMesh(previewMesh);
        else
            ShowSkinnedMesh();
    }

    protected override void UpdateMaterial()
    {
        if (IsActive())
        {
            // Without a main texture the base update is skipped and the material is assigned
            // directly.
            if (mainTexture != null)
            {
                base.UpdateMaterial();
            }
            else
            {
                canvasRenderer.materialCount = 1;
                canvasRenderer.SetMaterial(materialForRendering, 0);
            }
        }
    }

    // Assigns the skinned mesh renderer that will be copied, see 'ShowSkinnedMesh()'
    public void SetSkinnedMeshRenderer(SkinnedMeshRenderer meshRenderer)
    {
        this.meshRenderer = meshRenderer;
        ShowSkinnedMesh();
        SetVerticesDirty();
    }

    // Bakes the skinned mesh into the current UIMesh and displays it.
    void ShowSkinnedMesh()
    {
        if (meshRenderer == null)
            return;

        // Vertices come from the bake each time, so scaling does not compound.
        meshRenderer.BakeMesh(currentMeshState);

        // Controls whether the mesh must be scaled properly to fit within rect bounds.
        if (fitToRect)
        {
            // Prevents a mesh that fitToRect that is scaled down from having seriously improper 3D geometry positioning.
            thisTransform = GetComponent<RectTransform>();

            // Have to scale up/down to adjust to unevenly sized rects
            float horizontalUnitsPerPixel = thisTransform.rect.width / (meshRenderer.sharedMesh.bounds.size.x * rootCanvas.scaleFactor);
            float verticalUnitsPerPixel = thisTransform.rect.height / (meshRenderer.sharedMesh.bounds.size.y * rootCanvas.scaleFactor);

            // Try to keep full mesh always within rect bounds, change FOV of your 3D camera to alter this.
            unitsPerPixel = Mathf.Min(horizontalUnitsPerPixel, verticalUnitsPerPixel) * rootCanvas.scaleFactor;
        }

        // Vertices of the skinned mesh.
        Vector3[] vertices = currentMeshState.vertices;

        // Scale vertices, compensating for the canvas scale factor and the renderer's local scale.
        Vector3 localScale = meshRenderer.transform.localScale;
        if (localScale == Vector3.one)
        {
            ScaleVertices(vertices, unitsPerPixel / rootCanvas.scaleFactor); // Vertices with default scale
        }
        else
        {
            // Dividing by the renderer's local scale removes that scale from the baked vertices,
            // e.g. scale 2 halves every axis.
            Vector3 inverseScale = new Vector3(1.0f / localScale.x, 1.0f / localScale.y, 1.0f / localScale.z);
            // Vertices are divided back by the canvas scale factor, so fitToRect gives
            // min(width/size.x, height/size.y)/scaleFactor per unit, e.g. 100/2 = 50.
            ScaleVertices(vertices, inverseScale * (unitsPerPixel / rootCanvas.scaleFactor)); // Vertices with custom scaling
        }

        currentMeshState.vertices = vertices;

        // Assign geometry.
        canvasRenderer.SetMesh(currentMeshState);
        // Bounds are not recalculated after scaling here, unlike the static path.
        canvasRenderer.SetColor(color);
    }

    // Uses the texture of the target renderer's material as the override texture.
    public void UseTargetRendererTexture()
    {
        if (meshRenderer != null && meshRenderer.sharedMaterial != null)
        {
            overrideTexture = meshRenderer.sharedMaterial.mainTexture;
        }
    }
}
