// Stand-in for Google VR's gaze pointer interface: the headset's pointer calls OnGvrPointerHover
// on what it looks at.
using UnityEngine.EventSystems;

public interface IGvrPointerHoverHandler : IEventSystemHandler
{
    void OnGvrPointerHover(PointerEventData eventData);
}
