/*
 * Drives glow animations and description panels for four zones of a model from this object's
 * rotation, but only while the X-ray object is active. Each frame Update maps pitch and yaw to a
 * zone. A one-shot bool per zone lets the zone fire once on entry: ResetAllGlow stops every glow
 * and closes the open panel, then DescPlayer opens that zone's panel. Entry also sets a
 * double-underscore request flag, which runs the matching Front, Rear, Side or Top method later in
 * the same frame. Those methods re-arm the other zones' one-shot bools and clear their own
 * request, so a glow starts once per entry rather than every frame. The description canvas follows
 * Truck3D.instance.isSpecs every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EmissionGlowScript : MonoBehaviour
{
    /// <summary>
    /// Animation components whose clip is swapped between glowOn and glowOff for each zone;
    /// topAnims serves all four tilted views.
    /// </summary>
    public List<Animation> frontAnims;
    public List<Animation> sideAnims;
    public List<Animation> rearAnims;
    public List<Animation> topAnims;

    /// <summary>
    /// One-shot guards for the level-pitch zones. A guard is false once its zone has fired, and is
    /// set true again by another zone's glow method or by BottomAnimBoolReset. Both side yaw ranges
    /// share isSide.
    /// </summary>
    public bool isFront = true;
    public bool isRear = true;
    public bool isTop = true;
    public bool isSide = true;

    private Vector3 eularVector;
    private string zoneName;

    public AnimationClip glowOn;
    public AnimationClip glowOff;

    public AnimationClip descOn;
    public AnimationClip descOff;

    /// <summary>
    /// Description panels by view: 0 front, 1 rear, 2 side at yaw 210–330, 3 side at yaw 30–150, 4
    /// top at yaw near 0, 5 top at yaw 150–210, 6 top at yaw 210–330, 7 top at yaw 30–150. Update
    /// indexes up to 7, so the list needs at least eight entries.
    /// </summary>
    public List<Animation> Desc;

    /// <summary>
    /// One-shot guards for the four tilted views. Entering one clears its own guard and re-arms the
    /// other three, and TopAnimBoolReset re-arms all four whenever a level zone fires.
    /// </summary>
    private bool isTFront = true;
    private bool isTRear = true;
    private bool isTLeft = true;
    private bool isTRight = true;

    /// <summary>
    /// Request flags read at the end of Update. Each runs its zone method, which clears the flag,
    /// so the method runs for a single frame.
    /// </summary>
    public bool __isFront;
    public bool __isRear;
    public bool __isTop;
    public bool __isSide;
    public GameObject xRayObj;
    public GameObject descCanvas;


    // Use this for initialization
    void Start()
    {
        // Plays descOff on any panel still set to descOn, and arms the four top guards so the
        // first tilted frame can fire.
        ResetAllDesc();
        TopAnimBoolReset();
    }

    // Update is called once per frame
    void Update()
    {      
        // Zone tracking runs only while the X-ray object is shown; the canvas check at the end of
        // Update runs regardless.
        if (xRayObj.activeSelf)
        {
            eularVector = transform.eulerAngles;

            // eulerAngles run 0..360, so a pitch tilted slightly the other way (x = 350) is level
            // too. Angles of exactly 30, 150, 210 or 330 match no range, and that frame changes
            // nothing.
            if (eularVector.x < 20f || eularVector.x > 340f)
            {
                // Level pitch, with yaw within 30 degrees of 0 as the front, for example y = 345
                // or y = 12.
                if (eularVector.y > 330f || eularVector.y < 30f)
                {
                    if (isFront)
                    {
                        // Stopping every glow and clearing all request flags first leaves only the
                        // flag set below requested; it also plays descOff on whichever panel was
                        // open.
                        ResetAllGlow();
                        isFront = false;
                        __isFront = true;
                        __isRear = false;
                        __isTop = false;
                        __isSide = false;
                        // Opens this panel and schedules every other panel to be hidden after
                        // descOff's length.
                        DescPlayer(Desc[0]);                        
                        // Re-arms the tilted views, so tilting up again fires even at the same yaw
                        // as the last tilted view.
                        TopAnimBoolReset();
                    }
                    
                }
                else if (eularVector.y > 150f && eularVector.y < 210f)
                {
                    if (isRear)
                    {
                        ResetAllGlow();
                        isRear = false;
                        __isRear = true;
                        __isFront = false;
                        __isTop = false;
                        __isSide = false;
                        DescPlayer(Desc[1]);
                        TopAnimBoolReset();
                    }
                }
                else if (eularVector.y > 210f && eularVector.y < 330f)
                {
                    // Both side yaw ranges use isSide, so once one side fires, the other stays
                    // quiet until a front, rear or top glow method re-arms it.
                    if (isSide)
                    {
                        ResetAllGlow();
                        isSide = false;
                        __isSide = true;
                        __isFront = false;
                        __isTop = false;
                        __isRear = false;
                        DescPlayer(Desc[2]);
                        TopAnimBoolReset();
                    }
                }
                else if (eularVector.y > 30f && eularVector.y < 150f)
                {
                    if (isSide)
                    {
                        ResetAllGlow();
                        isSide = false;
                        __isSide = true;
                        __isFront = false;
                        __isTop = false;
                        __isRear = false;
                        DescPlayer(Desc[3]);
                        TopAnimBoolReset();
                    }
                }
            }

            else
            {
                // Pitch from 20 to 340 inclusive counts as tilted, e.g. x = 45. Here yaw only
                // picks which of four panels opens; every tilted view requests the same top glow.
                if (eularVector.y > 330f || eularVector.y < 30f)
                {
                    if (isTFront)
                    {
                        ResetAllGlow();
                        isTFront = false;
                        __isTop = true;
                        __isFront = false;
                        __isRear = false;
                        __isSide = false;

                        // Re-arming the other three lets a turn to another yaw while tilted fire
                        // again; the level-zone guards are not touched here.
                        isTRear = true;
                        isTLeft = true;
                        isTRight = true;
                        DescPlayer(Desc[4]);                        
                    }
                }
                else if (eularVector.y > 150f && eularVector.y < 210f)
                {
                    if (isTRear)
                    {
                        ResetAllGlow();
                        isTRear = false;
                        __isTop = true;
                        __isFront = false;
                        __isRear = false;
                        __isSide = false;

                        isTFront = true;
                        isTLeft = true;
                        isTRight = true;
                        DescPlayer(Desc[5]);
                    }
                }
                else if (eularVector.y > 30f && eularVector.y < 150f)
                {
                    if (isTRight)
                    {
                        ResetAllGlow();
                        isTRight = false;
                        __isTop = true;
                        __isFront = false;
                        __isRear = false;
                        __isSide = false;

                        isTFront = true;
                        isTLeft = true;
                        isTRear = true;
                        print("Top RIGHT");
                        DescPlayer(Desc[7]);
                    }
                }
                else if (eularVector.y > 210f && eularVector.y < 330f)
                {
                    if (isTLeft)
                    {
                        ResetAllGlow();
                        isTLeft = false;
                        __isTop = true;
                        __isFront = false;
                        __isRear = false;
                        __isSide = false;

                        isTFront = true;
                        isTRight = true;
                        isTRear = true;
                        DescPlayer(Desc[6]);
                        print("Top Left");
                    }
                }
            }
            // At most one request flag is set here, because each entry clears the others first.
            if (__isFront)
            {
                Front();
            }
            if (__isRear)
            {
                Rear();
            }
            if (__isSide)
            {
                Side();
            }
            if (__isTop)
            {
                Top();
            }
        }
        // Canvas visibility mirrors the isSpecs flag every frame, even while the X-ray object is
        // hidden.
        if (Truck3D.instance.isSpecs)
        {
            descCanvas.SetActive(true);
        }
        else
        {
            descCanvas.SetActive(false);
        }        
    }

    // EMISSION ON OFF AND BOOL CHANGES
    public void EmissionPlayer(List<Animation> changeAnim)
    {
        // Makes glowOn each Animation's clip and plays it from the start; an empty list does
        // nothing.
        for (int Number = 0; Number < changeAnim.Count; Number++)
        {
            changeAnim[Number].clip = glowOn;
            changeAnim[Number].Play();
        }        
    }
    /// <summary>
    /// Stops whatever is playing, then plays glowOff. Lists that are already dark replay glowOff
    /// too, because each zone method calls this on all three unused lists.
    /// </summary>
    public void EmissionStoper(List<Animation> resetAnim)
    {
        // Glowoff assign
        for (int Number = 0; Number < resetAnim.Count; Number++)
        {
            resetAnim[Number].Stop();
            resetAnim[Number].clip = glowOff;
            resetAnim[Number].Play();
        }
    }

    // DESCRIPTION PANEL ON OFF
    public void DescPlayer(Animation changeAnim)
    {
        // Compares by reference. The matching panel is activated and plays descOn. Every other
        // panel, including ones already hidden, gets a DescpriptionDisable coroutine timed to
        // descOff's length, so its closing animation can finish first. If changeAnim is not in
        // Desc, every panel is scheduled to hide.
        for (int Number = 0; Number < Desc.Count; Number++)
        {           

            if (Desc[Number] == changeAnim)
            {
                Desc[Number].gameObject.SetActive(true);
                changeAnim.clip = descOn;
                changeAnim.Play();
            }                
            else
            {
                StartCoroutine(DescpriptionDisable(descOff.length, Desc[Number].gameObject));
            }
           
                
        }

    }
    /// <summary>
    /// Plays descOff only on a panel whose clip is still descOn, so calling it on closed panels
    /// does nothing. The clip swap is what DescpriptionDisable later checks.
    /// </summary>
    public void DescStoper(Animation resetAnim)
    {
       
        if (resetAnim.clip == descOn)
        {
            resetAnim.clip = descOff;
            resetAnim.Play();
        }
    }

    /// <summary>
    /// Returns all four glow lists to glowOff, clears every request flag and closes the open
    /// description; the one-shot guards are left to the caller.
    /// </summary>
    void ResetAllGlow()
    {
        EmissionStoper(frontAnims);
        EmissionStoper(sideAnims);
        EmissionStoper(rearAnims);
        EmissionStoper(topAnims);
        __isSide = false;
        __isTop = false;
        __isRear = false;
        __isFront = false;
        ResetAllDesc();

    }


    ///////  DESCRIPTION PANEL RESET

    public void ResetAllDesc()
    {
        for (int Number = 0; Number < Desc.Count; Number++)
        {
            DescStoper(Desc[Number]);
        }
        
    }

    //Glows
    void Front()
    {
        // Plays the front glow and stops the rest. It re-arms the other three guards but not
        // isFront, so the front cannot fire again until the view leaves it.
        EmissionPlayer(frontAnims);
        EmissionStoper(sideAnims);
        EmissionStoper(rearAnims);
        EmissionStoper(topAnims);
        zoneName = "FRONT";
        print("****FRONT****");
        isRear = true;
        isTop = true;
        isSide = true;
        __isFront = false;
    }
    void Rear()
    {
        EmissionPlayer(rearAnims);
        EmissionStoper(sideAnims);
        EmissionStoper(frontAnims);
        EmissionStoper(topAnims);
        zoneName = "REAR";
        print("****REAR****###");
        isFront = true;
        isTop = true;
        isSide = true;
        __isRear = false;
    }
    void Side()
    {
        EmissionPlayer(sideAnims);
        EmissionStoper(rearAnims);
        EmissionStoper(frontAnims);
        EmissionStoper(topAnims);
        zoneName = "SIDE";
        print("****SIDE****");
        isRear = true;
        isTop = true;
        isFront = true;
        __isSide = false;
    }
    /// <summary>
    /// Serves all four tilted views. It re-arms isFront, isRear and isSide so that levelling the
    /// view fires again; zoneName reads TOP FRONT for any of them.
    /// </summary>
    void Top()
    {
        EmissionPlayer(topAnims);
        EmissionStoper(rearAnims);
        EmissionStoper(frontAnims);
        EmissionStoper(sideAnims);
        zoneName = "TOP FRONT";
        print("**** TOP FRONT****");
        isRear = true;
        isFront = true;
        isSide = true;
        __isTop = false;
    }

    /// <summary>
    /// Called at Start and whenever a level zone fires.
    /// </summary>
    public void TopAnimBoolReset()
    {
        isTFront = true;
        isTRear = true;
        isTLeft = true;
        isTRight = true;
    }

    /// <summary>
    /// Waits for the closing animation's length, then hides the object. It reads the object's
    /// Animation component, so each panel object needs one.
    /// </summary>
    public IEnumerator DescpriptionDisable(float sec, GameObject go)
    {
        yield return new WaitForSeconds(sec);
        // A panel opened again while it waited keeps showing.
        if (go.GetComponent<Animation>().clip != descOn)
        {
            go.SetActive(false);
        }
    }
    /// <summary>
    /// Re-arms all four level-pitch guards, so the next level frame fires its zone again even if it
    /// was the last one shown.
    /// </summary>
    public void BottomAnimBoolReset()
    {
        isFront = true;
        isRear = true;
        isSide = true;
        isTop = true;
    }

}
