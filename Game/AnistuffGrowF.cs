/*
 * Animates a GUITexture that grows from its authored size toward a scaled size and then jitters in
 * place. Start waits three seconds, records the authored width and height, centres the texture and
 * sets GO; GO gates both Update and ShowSelectedFighter. Update lerps the size up each frame until
 * it reaches the target, then turns HideShowPosOnly on, so from then on only the position changes,
 * with a random sideways shift. ShowSelectedFighter snaps the texture back to the authored size
 * and clears both flags, which replays the growth.
 */
using System;
using System.Collections;

[System.Serializable]
public class AnistuffGrowF : UnityEngine.MonoBehaviour
{
    public float ScreenSizePop = 1;
    public float speedN = 10;
    public float posX2 = 2;
    public float posY2 = 2;
    public float Screenwidth;
    public float Screenheight;
    /// <summary>
    /// When true, Update only moves the texture and stops resizing it.
    /// </summary>
    public bool HideShowPosOnly;
    private float w;
    private float h;
    private float y;
    /// <summary>
    /// Set once the growth target is reached; while HideShowPosOnly is off it selects the shrink
    /// branch in Update.
    /// </summary>
    private bool blb;
    public bool GO;
    public virtual System.Collections.IEnumerator Start()
    {
        // The inset is read only after this wait, so GO stays false and Update does nothing for
        // these three seconds.
        yield return new UnityEngine.WaitForSeconds(3);
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        UnityEngine.Vector3 position = ((UnityEngine.Component)(guiTexture)).transform.position;
        position.x = 0;
        ((UnityEngine.Component)(guiTexture)).transform.position = position;
        position = ((UnityEngine.Component)(guiTexture)).transform.position;
        position.y = 0;
        ((UnityEngine.Component)(guiTexture)).transform.position = position;
        // Screenwidth and Screenheight hold the authored size, not the screen size; the growth
        // target is this size times ScreenSizePop.
        Screenwidth = w;
        Screenheight = h;
        float centerX = (UnityEngine.Screen.width - guiTexture.pixelInset.width) / 2;
        UnityEngine.Rect inset = guiTexture.pixelInset;
        inset.x = centerX;
        guiTexture.pixelInset = inset;
        float centerY = (UnityEngine.Screen.height - guiTexture.pixelInset.height) / 2;
        inset = guiTexture.pixelInset;
        inset.y = centerY;
        guiTexture.pixelInset = inset;
        GO = true;
    }
    public virtual void ShowSelectedFighter()
    {
        if (!GO)
            return;
        UnityEngine.Rect inset = guiTexture.pixelInset;
        inset.width = w;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.height = h;
        guiTexture.pixelInset = inset;
        HideShowPosOnly = false;
        blb = false;
    }
    public virtual void Update()
    {
        if (!GO)
            return;
        // Triggers when the width is within 0.1 of the target; for example, authored width 200
        // with ScreenSizePop 1.5 triggers at 299.9 or more.
        if (!(guiTexture.pixelInset.width < Screenwidth * ScreenSizePop - 0.1f) && !blb)
        {
            blb = true;
            HideShowPosOnly = true;
        }
        // Clears blb once the width is back within 25 pixels of the authored width.
        if (!(guiTexture.pixelInset.width > w + 25) && blb)
            blb = false;
        UnityEngine.Rect inset;
        if (HideShowPosOnly)
        {
            float divisorX = default(float);
            float divisorY = posY2;
            // In 2 of the 6 outcomes, the X divisor gets +5.
            if (UnityEngine.Random.Range(0, 6) > 1)
            {
                divisorX = posX2;
            }
            else
            {
                divisorX = posX2 + 5;
            }
            // The free space is divided by the divisors; with a 1280 screen, a 400 texture and
            // posX2 of 2, x is 440, while the +5 case gives 880 / 7, about 125.7, so the texture
            // jumps left on those frames.
            float posX = (UnityEngine.Screen.width - guiTexture.pixelInset.width) / divisorX;
            inset = guiTexture.pixelInset;
            inset.x = posX;
            guiTexture.pixelInset = inset;
            float posY = (UnityEngine.Screen.height - guiTexture.pixelInset.height) / divisorY;
            inset = guiTexture.pixelInset;
            inset.y = posY;
            guiTexture.pixelInset = inset;
        }
        else
        {
            if (!blb)
            {
                // The lerp factor is deltaTime / speedN, for example 0.016 / 10 = 0.0016, so each
                // frame closes 0.16% of the remaining gap and the size only approaches the target,
                // hence the 0.1 tolerance above.
                float width = UnityEngine.Mathf.Lerp(guiTexture.pixelInset.width, Screenwidth * ScreenSizePop, UnityEngine.Time.deltaTime / speedN);
                inset = guiTexture.pixelInset;
                inset.width = width;
                guiTexture.pixelInset = inset;
                float height = UnityEngine.Mathf.Lerp(guiTexture.pixelInset.height, Screenheight * ScreenSizePop, UnityEngine.Time.deltaTime / speedN);
                inset = guiTexture.pixelInset;
                inset.height = height;
                guiTexture.pixelInset = inset;
            }
            else
            {
                // Shrinks toward the authored size at twice the growth rate, because dividing by
                // 0.5 doubles the factor.
                float width = UnityEngine.Mathf.Lerp(guiTexture.pixelInset.width, w, UnityEngine.Time.deltaTime / speedN / 0.5f);
                inset = guiTexture.pixelInset;
                inset.width = width;
                guiTexture.pixelInset = inset;
                float height = UnityEngine.Mathf.Lerp(guiTexture.pixelInset.height, h, UnityEngine.Time.deltaTime / speedN / 0.5f);
                inset = guiTexture.pixelInset;
                inset.height = height;
                guiTexture.pixelInset = inset;
            }
            // Keeps the texture placed by the same free-space division as it resizes.
            float posX = (UnityEngine.Screen.width - guiTexture.pixelInset.width) / posX2;
            inset = guiTexture.pixelInset;
            inset.x = posX;
            guiTexture.pixelInset = inset;
            float posY = (UnityEngine.Screen.height - guiTexture.pixelInset.height) / posY2;
            inset = guiTexture.pixelInset;
            inset.y = posY;
            guiTexture.pixelInset = inset;
        }
    }
    public virtual void Main()
    {
    }
}
