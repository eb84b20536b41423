/*
 * Bobs a GUI texture upward one pixel every 0.09 seconds with a decaying amplitude, as ani_stuff
 * does. Nothing moves until blbrunY(true) starts the repeating SizePop call, and blbrunY(false)
 * cancels it. Start only records the original inset and sets the amplitude.
 */
using System;
using UnityEngine;
[Serializable]
public class ani_stuffPlus_Cam : MonoBehaviour
{
    private float w;
    private float h;
    private float y;
    public float ii = 30f;
    private float i = 30f;
    private float a = 30f;
    public bool blbrun = true;
    public float XX;
    public float YY;
    #region Start
    public virtual void Start()
    {
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        YY = guiTexture.pixelInset.y;
        XX = guiTexture.pixelInset.x;
        i = ii;
    }
    #endregion
    #region SizePop
    public virtual void SizePop()
    {
        Rect inset;
        if (blbrun)
        {
            // Once the texture climbs i pixels above its recorded y, it snaps back and i shrinks
            // by a factor of 1.1, until i drops under 0.05 and returns to ii.
            if (guiTexture.pixelInset.y >= y + i)
            {
                inset = guiTexture.pixelInset;
                inset.y = y;
                guiTexture.pixelInset = inset;
                if (i >= 0.05f)
                {
                    i = i / 1.1f;
                }
                else
                {
                    i = ii;
                }
            }
            inset = guiTexture.pixelInset;
            inset.y = guiTexture.pixelInset.y + 1;
            guiTexture.pixelInset = inset;
        }
    }
    #endregion
    #region blbrunY
    public virtual void blbrunY(bool a)
    {
        blbrun = a;
        if (blbrun == true)
        {
            InvokeRepeating("SizePop", 0, 0.09f);
        }
        else
        {
            // Cancelling leaves the texture at its current height; it does not snap back to y.
            CancelInvoke("SizePop");
        }
    }
    #endregion
}
