using UnityEngine;
using UnityEngine.UI;

// Base class for displaying meshes inside UGUI.
public class UIMeshAbstract : MaskableGraphic {

    /// <summary>
    /// Refreshed from the RectTransform whenever fitToRect is on, overwriting any value set
    /// procedurally.
    /// </summary>
    protected RectTransform thisTransform; // Custom Transform attribute, can be set procedurally.

    /// <summary>
    /// Overwritten on every mesh update while fitToRect is on.
    /// </summary>
    [HideInInspector] public float unitsPerPixel = 100; // Amount of 3D units per UI pixel.
    [HideInInspector] public bool fitToRect; // Handy checkbox, makes object fit into its parent rect, but retains its aspect ratio.
    public bool flipHorizontal; // Flip mesh X coordinates by toggling this checkbox.
    public bool flipVertical; // Flip mesh Y coordinates by toggling this checkbox.
    public bool flipZ; // Flip mesh Z coordinates by toggling this checkbox.

    [SerializeField] Texture m_OverrideTexture; // Allow custom textures to be used. (Linked to property code)
    Material clonedMaterial;
    
    Mesh staticMeshCopy = null; // Avoids modifying original mesh.
    Mesh staticMeshSource = null; // Mesh the current copy was made from.

    // Apply a custom texture, different from base texture.
    public Texture overrideTexture
    {
        get
        {
            return m_OverrideTexture;
        }
        set
        {
            m_OverrideTexture = value;
            UpdateMaterial();
        }
    }

    // The root canvas this graphic belongs to, or null if there is none.
    public Canvas rootCanvas
    {
        get
        {
            // No canvas gives null, so callers that use scaleFactor fail when the graphic is not
            // under a canvas.
            if (canvas == null)
                return null;
            return canvas.rootCanvas;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        thisTransform = GetComponent<RectTransform>();
    }
    
    // Outside of play mode the shared material is used directly; while playing a clone is used.
    public override Material material
    {
        get
        {
            // Edit mode uses the shared material so no clone is created and left in the scene.
            if (!Application.isPlaying)
            {
                return base.material;
            }
            
            if (clonedMaterial == null)
            {
                // Cloned on first read so property changes in play mode do not reach other
                // graphics using the same material.
                clonedMaterial = Instantiate(base.material);
            }
            return clonedMaterial;
        }
        set
        {
            if (!Application.isPlaying)
            {
                base.material = value;
                return;
            }

            // Use custom code here and don't call the base property - necessary to avoid sharing materials.
            if (value != null)
            {
                // The passed material is cloned instead of used, and a previous clone is left as
                // it is.
                clonedMaterial = Object.Instantiate(value);
            }
            else
            {
                if (clonedMaterial != null)
                {
                    // Destroy defers removal to the end of the frame, so clonedMaterial is cleared
                    // right away.
                    Object.Destroy(clonedMaterial);
                }
                clonedMaterial = null;
            }
            SetMaterialDirty();
        }
    }

    // Set a base 'official' shared material, this gets cloned or not depending on the application running state.
    // In other words sharedMaterial is '_myMaterial' and materialForRendering is 'myCopiedMaterial'.
    public Material sharedMaterial
    {
        get
        {
            return base.material;
        }
        set
        {
            base.material = value;
        }
    }

    // Applies the override texture on top of the regular material update.
    protected override void UpdateMaterial()
    {
        base.UpdateMaterial();
        canvasRenderer.SetTexture(overrideTexture);
    }
    
    // Assign the mesh, taking into account all flipping is applied and the final vertices are used.
    protected virtual void ShowStaticMesh(Mesh staticMesh)
    {
        // Ensures the mesh is not null to avoid a crash.
        if (staticMesh == null)
            return;

        // Regenerate a mesh IF there isn't one, IF the source mesh or its vertex count changed.
        if (staticMeshCopy == null || staticMeshSource != staticMesh || staticMeshCopy.vertexCount != staticMesh.vertexCount)
        {
            staticMeshCopy = Instantiate(staticMesh);
            staticMeshSource = staticMesh;
        }

        // Get a list of all the vertices the mesh is made of to be scaled.
        Vector3[] vertices = staticMesh.vertices;

        // Controls whether the mesh must be scaled properly to fit within rect bounds.
        if (fitToRect)
        {
            // Prevents a mesh that fitToRect that is scaled down from having seriously improper 3D geometry positioning.
            thisTransform = GetComponent<RectTransform>();

            // Have to scale up/down to adjust to unevenly sized rects
            float horizontalUnitsPerPixel = thisTransform.rect.width / staticMesh.bounds.size.x;
            // Pixels per mesh unit on each axis, e.g. rect 200x100 and mesh 2x2 gives 100 and 50;
            // the smaller one keeps the mesh inside the rect.
            float verticalUnitsPerPixel = thisTransform.rect.height / staticMesh.bounds.size.y;

            // Try to keep full mesh always within rect bounds, change FOV of your 3D camera to alter this.
            unitsPerPixel = Mathf.Min(horizontalUnitsPerPixel, verticalUnitsPerPixel);
        }

        ScaleVertices(vertices, unitsPerPixel);
        staticMeshCopy.vertices = vertices;
        // Bounds are recalculated because the vertices were replaced.
        staticMeshCopy.RecalculateBounds();

        // Assign the actual mesh geometry.
        canvasRenderer.SetMesh(staticMeshCopy);
        canvasRenderer.SetColor(color);
    }

    // Apply necessary scale, need a copy of the mesh in order to avoid scaling up again fully, it just goes up by the factor once.
    protected virtual void ScaleVertices(Vector3[] verticesToScale, float scaleFactor)
    {
        for (int i = 0; i < verticesToScale.Length; i++)
        {
            // Scale by factor.
            verticesToScale[i] = verticesToScale[i] * scaleFactor;

            // Apply flipping based on checkboxes if enabled.
            if (flipHorizontal)
            {
                // Each flip is applied after scaling; the pivot offset below affects only y.
                verticesToScale[i].x = -verticesToScale[i].x;
            }
            if (flipVertical)
            {
                verticesToScale[i].y = -verticesToScale[i].y;
            }
            if (flipZ)
            {
                verticesToScale[i].z = -verticesToScale[i].z;
            }

            // Allows to center mesh in parent rect.
            if (fitToRect)
            {
                // Subtract the pivot point to correct way this is calculated initially.
                verticesToScale[i].y -= thisTransform.pivot.y * thisTransform.rect.height;
            }
        }
    }

    // Overload to accept a 3D vector instead of a float.
    protected virtual void ScaleVertices(Vector3[] verticesToScale, Vector3 scaleVector)
    {
        // Apply flipping based on checkboxes if enabled.
        if (flipHorizontal)
        {
            // Flips are folded into the scale vector once so each vertex needs only one multiply.
            scaleVector.x = -scaleVector.x;
        }
        if (flipVertical)
        {
            scaleVector.y = -scaleVector.y;
        }
        if (flipZ)
        {
            scaleVector.z = -scaleVector.z;
        }

        // Scale each vertex individually based on a vector instead of a float value.
        for (int i = 0; i < verticesToScale.Length; i++)
        {
            verticesToScale[i] = new Vector3(verticesToScale[i].x * scaleVector.x, verticesToScale[i].y * scaleVector.y, verticesToScale[i].z * scaleVector.z);

            // Allows to center mesh in parent rect.
            if (fitToRect)
            {
                // Subtract the pivot point to correct way this is calculated initially.
                verticesToScale[i].y -= thisTransform.pivot.y * thisTransform.rect.height;
            }
        }
    }
}
