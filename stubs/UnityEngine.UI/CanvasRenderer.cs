// Stands in for Unity's UnityEngine.CanvasRenderer (UI module): the component a UI graphic hands its mesh, material,
// texture and colour to. Nothing is drawn: it keeps them. hasMoved tells whether the object's world
// position changed since the last time it was asked.
namespace UnityEngine
{
    public sealed class CanvasRenderer : Component
    {
        private Material[] m_Materials = new Material[0];
        private Texture m_Texture;
        private Mesh m_Mesh;
        private Color m_Color = Color.white;
        private Vector3 m_LastPosition;
        private bool m_PositionSeen;

        public int materialCount
        {
            get { return m_Materials.Length; }
            set { System.Array.Resize(ref m_Materials, value); }
        }

        public bool hasMoved
        {
            get
            {
                Vector3 position = transform.position;
                bool moved = !m_PositionSeen || position != m_LastPosition;
                m_LastPosition = position;
                m_PositionSeen = true;
                return moved;
            }
        }

        public void SetMaterial(Material material, int index)
        {
            m_Materials[index] = material;
        }

        public void SetTexture(Texture texture)
        {
            m_Texture = texture;
        }

        public void SetMesh(Mesh mesh)
        {
            m_Mesh = mesh;
        }

        public void SetColor(Color color)
        {
            m_Color = color;
        }
    }
}
