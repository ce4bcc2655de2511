/*
 * Builds a nine-slice quad mesh of width by height on this object's MeshFilter, keeping
 * border-sized corners fixed while the edges and centre stretch. The mesh is rebuilt on enable, on
 * every inspector change and through Resize, and ExecuteInEditMode makes the enable path run in
 * the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SlicedMesh : MonoBehaviour {
    public float border = 0.1f;

    public float width = 1.0f;

    public float height = 1.0f;

    public float margin = 0.4f;

    private void OnEnable() {
        GenerateSlicedMesh();
    }

    private void OnValidate() {
        GenerateSlicedMesh();
    }

    public void Resize(float border, float width, float height, float margin) {
        this.border = border;
        this.width = width;
        this.height = height;
		this.margin = margin;

		GenerateSlicedMesh();
    }

    /// <summary>
    /// Creates and assigns a new Mesh on each call rather than editing the existing one.
    /// </summary>
    public void GenerateSlicedMesh() {
        Mesh mesh = new Mesh();

        GetComponent<MeshFilter>().mesh = mesh;

        // A 4x4 vertex grid with index = row * 4 + column: rows sit at y = 0, border, height -
        // border and height, and columns likewise on x. With width 1 and border 0.1 the columns
        // are 0, 0.1, 0.9 and 1.
        mesh.vertices = new Vector3[] {
		// first row
		new Vector3(0, 0, 0),
            new Vector3(border, 0, 0 ),
            new Vector3(width - border, 0, 0 ),
            new Vector3(width, 0, 0 ),

		// second row
		new Vector3(0, border, 0 ),
            new Vector3(border, border, 0 ),
            new Vector3(width - border, border, 0 ),
            new Vector3(width, border, 0 ),

		// third row
		new Vector3(0, height - border, 0 ),
            new Vector3(border, height - border, 0 ),
            new Vector3(width - border, height - border, 0 ),
            new Vector3(width, height - border, 0 ),

		// fourth row
		new Vector3(0, height, 0 ),
            new Vector3(border, height, 0 ),
            new Vector3(width - border, height, 0 ),
            new Vector3(width, height, 0 )
        };

        // UVs use the same grid in texture space with margin as the inset fraction, so the
        // texture's outer margin band always maps onto the fixed border strip.
        mesh.uv = new Vector2[] {
		// first row
		new Vector2(0, 0),
            new Vector2(margin, 0 ),
            new Vector2(1 - margin, 0 ),
            new Vector2(1, 0 ),

		// second row
		new Vector2(0, margin ),
            new Vector2(margin, margin ),
            new Vector2(1 - margin, margin ),
            new Vector2(1, margin ),

		// third row
		new Vector2(0, 1 - margin ),
            new Vector2(margin, 1 - margin ),
            new Vector2(1 - margin, 1 - margin ),
            new Vector2(1, 1 - margin ),

		// fourth row
		new Vector2(0, 1 ),
            new Vector2(margin, 1 ),
            new Vector2(1 - margin, 1 ),
            new Vector2(1, 1 )
        };

        // Two triangles per cell over the 3x3 cells, 18 in total, indexing the grid above.
        mesh.triangles = new int[] {
		//top
		0, 4, 5,
            0, 5, 1,
            1, 5, 6,
            1, 6, 2,
            2, 6, 7,
            2, 7, 3,

		//middle	
		4, 8, 9,
            4, 9, 5,
            5, 9, 10,
            5, 10, 6,
            6, 10, 11,
            6, 11, 7,

		//bottom
		8, 12, 13,
            8, 13, 9,
            9, 13, 14,
            9, 14, 10,
            10, 14, 15,
            10, 15, 11

        	};
    }
}
