// Stands in for Unity's UnityEngine.UI.Graphic and MaskableGraphic: a UI element's colour, material, raycast flag,
// canvas and CanvasRenderer. Nothing is drawn: no mesh rebuild is queued, UpdateMaterial hands the material and
// texture to the CanvasRenderer, and a maskable graphic keeps its clip rect and whether it is culled.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultUI;
        private static Texture2D s_WhiteTexture;

        [SerializeField]
        protected Material m_Material;

        [SerializeField]
        private Color m_Color = Color.white;

        [SerializeField]
        private bool m_RaycastTarget = true;

        [System.NonSerialized]
        private CanvasRenderer m_CanvasRenderer;

        [System.NonSerialized]
        private RectTransform m_RectTransform;

        // Unity's "UI/Default" material, made once.
        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultUI == null)
                {
                    Shader shader = new Shader();
                    shader.name = "UI/Default";
                    s_DefaultUI = new Material(shader);
                }
                return s_DefaultUI;
            }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get
            {
                if (m_RectTransform == null)
                    m_RectTransform = GetComponent<RectTransform>();
                return m_RectTransform;
            }
        }

        // The nearest Canvas at or above this object.
        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        // Unity requires a CanvasRenderer beside every Graphic; it is added when missing.
        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (m_CanvasRenderer == null)
                        m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                }
                return m_CanvasRenderer;
            }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultGraphicMaterial; }
            set { m_Material = value; }
        }

        public virtual Material materialForRendering
        {
            get { return material; }
        }

        // Unity's 4x4 white texture.
        public virtual Texture mainTexture
        {
            get
            {
                if (s_WhiteTexture == null)
                {
                    s_WhiteTexture = new Texture2D(4, 4);
                    Color[] white = new Color[16];
                    for (int i = 0; i < white.Length; i++)
                        white[i] = Color.white;
                    s_WhiteTexture.SetPixels(white);
                }
                return s_WhiteTexture;
            }
        }

        public virtual void SetVerticesDirty()
        {
        }

        public virtual void SetMaterialDirty()
        {
        }

        protected virtual void UpdateGeometry()
        {
        }

        protected virtual void UpdateMaterial()
        {
            canvasRenderer.materialCount = 1;
            canvasRenderer.SetMaterial(materialForRendering, 0);
            canvasRenderer.SetTexture(mainTexture);
        }
    }

    public abstract class MaskableGraphic : Graphic, IClippable
    {
        private bool m_Culled;
        private Rect m_ClipRect;
        private bool m_HasClipRect;

        // Culled when the clip rect is not valid or does not overlap this graphic's rect on the canvas.
        public virtual void Cull(Rect clipRect, bool validRect)
        {
            m_Culled = !validRect || !clipRect.Overlaps(Clipping.CanvasRect(rectTransform, canvas), true);
        }

        public virtual void SetClipRect(Rect clipRect, bool validRect)
        {
            m_ClipRect = clipRect;
            m_HasClipRect = validRect;
        }
    }
}
