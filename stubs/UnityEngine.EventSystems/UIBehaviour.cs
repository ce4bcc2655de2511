// Stands in for Unity's UnityEngine.EventSystems.UIBehaviour: the base of the UI components, a MonoBehaviour whose
// lifecycle and layout messages (called by name, as Unity does) are virtual so subclasses can override them.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected UIBehaviour()
        {
        }

        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        protected virtual void OnRectTransformDimensionsChange()
        {
        }

        protected virtual void OnTransformParentChanged()
        {
        }

        protected virtual void OnCanvasHierarchyChanged()
        {
        }
    }
}
