using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// RequireComponent guarantees the GetComponent in Awake finds a Button.
/// </summary>
[RequireComponent(typeof(Button))]
public class ButtonOverItem : MonoBehaviour,  IPointerEnterHandler, IPointerExitHandler, IGvrPointerHoverHandler
{
    Button _button;
    bool _isClicked;

    void Awake()
    {
        _button = GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    /// <summary>
    /// A GVR hover alone fires the button's onClick, so gazing acts as a click without a trigger
    /// press. The pointer reports a hover every frame it rests here, so it clicks once, and again
    /// only after the gaze has left the button.
    /// </summary>
    public void OnGvrPointerHover(PointerEventData eventData)
    {
        if (!_isClicked)
        {
            _isClicked = true;
            _button.onClick.Invoke();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        _isClicked = false;
    }
}
