// Stand-in for Unity's event system (UnityEngine.EventSystems): no raycasts here, so the host
// says whether the pointer is over UI and selects the UI element in focus.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>The enabled EventSystem of the scene, or null.</summary>
        public static EventSystem current { get; set; }

        /// <summary>Set by the host: whether the pointer is over a UI element.</summary>
        public bool pointerOverUI;

        public GameObject currentSelectedGameObject { get; private set; }

        void OnEnable() => current = this;

        public bool IsPointerOverGameObject() => pointerOverUI;

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public interface IEventSystemHandler { }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }
}
