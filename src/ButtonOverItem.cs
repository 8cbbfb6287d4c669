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
    /// press.
    /// </summary>
    public void OnGvrPointerHover(PointerEventData eventData)
    {
        _button.onClick.Invoke();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }
}
