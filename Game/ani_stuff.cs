/*
 * After a short start delay, makes a GUI texture bob upward one pixel every 0.09 seconds. Once it
 * has risen by the current amplitude it snaps back to its starting y. Each snap divides the
 * amplitude by 1.1, and once the amplitude falls below 0.05 it resets to the full value. The full
 * amplitude is scaled once from the screen height. While blbrun is false, the repeating call still
 * fires but moves nothing.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class ani_stuff : MonoBehaviour
{
    private float w;
    private float h;
    private float y;
    public float ii = 30f;
    private float i = 30f;
    private float a = 30f;
    public bool blbrun = true;
    public float ScaleRatio = 1f;
    #region Start
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.15f * Time.timeScale);
        InvokeRepeating("SizePop", 0, 0.09f);
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        // Screen.height / 300 is integer division: 720 gives 2, which becomes 1.5; 1080 gives 3,
        // which becomes 2.1; anything under 600 gives 0 or 1, which becomes 1.
        ScaleRatio = Mathf.RoundToInt(Screen.height / 300);
        if (ScaleRatio > 1)
        {
            if (ScaleRatio == 2)
            {
                ScaleRatio = 1.5f;
            }
            else
            {
                ScaleRatio = 2.1f;
            }
        }
        else
        {
            ScaleRatio = 1f;
        }
        ii *= ScaleRatio;
        i = ii;
    }
    #endregion
    #region SizePop
    public virtual void SizePop()
    {
        Rect inset;
        if (blbrun)
        {
            // With i = 30, the texture climbs 30 one-pixel ticks above y and then snaps back, and
            // i becomes about 27.3 for the next rise.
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
    #region blbrunX
    public virtual IEnumerator blbrunX(bool a)
    {
        blbrun = a;
        yield return new WaitForSeconds(1);
        // After one second the flag is left as the inverse of the value passed in.
        blbrun = !a;
    }
    #endregion
    #region blbrunAnistuffY
    public virtual void blbrunAnistuffY(bool a)
    {
        blbrun = a;
    }
    #endregion
}
