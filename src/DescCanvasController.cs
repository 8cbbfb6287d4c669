/*
 * Resets the linked glow script's top animation and sets its four description flags when enabled,
 * then asks it to reset every description when disabled.
 */
using UnityEngine;

public class DescCanvasController : MonoBehaviour
{
    public EmissionGlowScript eGlowScript;

    private void OnEnable()
    {
        eGlowScript.TopAnimBoolReset();
        eGlowScript.isFront = true;
        eGlowScript.isRear = true;
        eGlowScript.isTop = true;
        eGlowScript.isSide = true;
    }

    private void OnDisable()
    {
        eGlowScript.ResetAllDesc();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
