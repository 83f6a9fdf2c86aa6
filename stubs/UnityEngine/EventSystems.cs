// Stand-in for the Unity engine's event system: whether the pointer is over the UI is set by
// EngineHost for each frame.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        internal static bool pointerOverUi;
        public static EventSystem current { get; private set; }
        public bool IsPointerOverGameObject() => pointerOverUi;
        void OnEnable() => current = this;
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 delta;
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }
}
