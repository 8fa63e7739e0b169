// Stand-in for UnityEngine.EventSystems: pointer data, the handler interfaces, and an event system
// whose raycast reports the object that the loop is clicking or dragging.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position;
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem instance;

        // The scene's event system, made on first use.
        public static EventSystem current
        {
            get
            {
                if (instance == null) instance = new GameObject("EventSystem").AddComponent<EventSystem>();
                return instance;
            }
        }

        // The object under the pointer while the loop clicks or drags it.
        internal static GameObject pointerTarget;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (pointerTarget != null && pointerTarget.activeInHierarchy)
                raycastResults.Add(new RaycastResult { gameObject = pointerTarget });
        }
    }
}
