/*
 * Plays a pop-in, pulse, pop-out animation for a GUI texture. ReStartIn makes the texture wide,
 * then SizePopIn shrinks it with an accelerating ease to the ScreenSizePopIn fraction of the
 * screen width. SizeUpDown then pulses its width for Duration ticks, and ReStartOut grows it back
 * out before moving it off screen. BoardPop picks the texture, either at random on a timer (Alone)
 * or once through in order (AloneSeq). The GoIn, GoOut and blbrun flags gate the repeating
 * callbacks, and each restart cancels the other phases' repeats. Height is always derived from
 * width through Ratexy, which keeps the aspect ratio.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class ani_stuff_pop : MonoBehaviour
{
    public float ScreenSizePopOut = 1f;
    public float ScreenSizePopIn = 0.3f;
    private float w;
    private float Ratexy;
    public float SpeedX = 0.1f;
    public Texture2D[] TextMat;
    private float Speed = 1f;
    public bool GoIn;
    public bool GoOut;
    public bool blbrun;
    public float ii = 30f;
    public int Duration = 600;
    public int x;
    private float i = 30f;
    public bool Alone;
    public bool AloneSeq;
    public float AloneSec = 5f;
    public float xr;
    public float M;
    #region Start
    public virtual IEnumerator Start()
    {
        // The aspect ratio comes from the inset as it is set up at start, so that inset needs a
        // nonzero width.
        Ratexy = guiTexture.pixelInset.height / guiTexture.pixelInset.width;
        if (Alone)
        {
            // The first random pop comes after 3 seconds, then one every AloneSec seconds.
            InvokeRepeating("RndPOP", 3f, AloneSec * Time.timeScale);
        }
        if (AloneSeq)
        {
            yield return new WaitForSeconds(3f);
            AloneSeqPop();
        }
    }
    #endregion
    #region AloneSeqPop
    public virtual void AloneSeqPop()
    {
        // Starting at the last index makes the first RndPOPSeq call wrap to index 0.
        xr = TextMat.Length - 1;
        InvokeRepeating("RndPOPSeq", 0, AloneSec * Time.timeScale);
    }
    #endregion
    #region RndPOPSeq
    public virtual void RndPOPSeq()
    {
        if (xr == TextMat.Length - 1)
        {
            xr = 0;
        }
        else
        {
            xr += 1;
        }
        BoardPop(Mathf.RoundToInt(xr));
        // After the last texture is shown the sequence stops; with 3 textures it shows 0, 1, 2 and
        // then ends.
        if (xr == TextMat.Length - 1)
        {
            xr = TextMat.Length - 1;
            CancelInvoke("RndPOPSeq");
        }
    }
    #endregion
    #region RndPOP
    public virtual void RndPOP()
    {
        var xr = default(float);
        // The float range includes both ends. After rounding, the first and last indices each
        // cover half as wide a band as the middle ones. A single texture always gives index 0.
        xr = UnityEngine.Random.Range(0f, (float)(TextMat.Length - 1));
        BoardPop(Mathf.RoundToInt(xr));
    }
    #endregion
    #region BoardPop
    public virtual void BoardPop(int x)
    {
        guiTexture.texture = TextMat[x];
        ReStartIn();
    }
    #endregion
    #region ReStartIn
    public virtual void ReStartIn()
    {
        Rect inset;
        GoOut = false;
        GoIn = false;
        blbrun = false;
        Speed = 1;
        // Cancelling all three phases first means a new pop restarts cleanly even while an earlier
        // one is running.
        CancelInvoke("SizeUpDown");
        CancelInvoke("SizePopOut");
        CancelInvoke("SizePopIn");
        inset = guiTexture.pixelInset;
        inset.width = Screen.width * ScreenSizePopOut;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.height = Ratexy * guiTexture.pixelInset.width;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        // With ScreenSizePopOut = 1, the width equals the screen width, so x comes out as 0.
        inset.x = -ScreenSizePopOut * (Screen.width - guiTexture.pixelInset.width) / 2;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.y = -ScreenSizePopOut * (Screen.height - guiTexture.pixelInset.height) / 2;
        guiTexture.pixelInset = inset;
        // An interval this short means the step runs about as often as frames allow.
        InvokeRepeating("SizePopIn", 0, 0.0033f * Time.timeScale);
        GoIn = true;
    }
    #endregion
    #region ReStartOut
    public virtual void ReStartOut()
    {
        GoOut = false;
        GoIn = false;
        blbrun = false;
        Speed = 1;
        // The integer overload excludes 3, so M is 1 or 2. Used as the y divisor during pop-out, 2
        // keeps the texture centred vertically and 1 pushes its top edge to the top of the screen.
        M = UnityEngine.Random.Range(1, 3);
        InvokeRepeating("SizePopOut", 0, 0.0033f * Time.timeScale);
        GoOut = true;
        CancelInvoke("SizePopIn");
        CancelInvoke("SizeUpDown");
    }
    #endregion
    #region SizeUpDown
    public virtual void SizeUpDown()
    {
        Rect inset;
        if (blbrun)
        {
            // The pulse grows width by one pixel per tick up to w + i, then snaps back to w, and i
            // shrinks each cycle in the same way as the bobbing scripts.
            if (guiTexture.pixelInset.width >= w + i)
            {
                inset = guiTexture.pixelInset;
                inset.width = w;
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
            inset.width = guiTexture.pixelInset.width + 1;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = Ratexy * guiTexture.pixelInset.width;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.x = (Screen.width - guiTexture.pixelInset.width) / 2;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.y = (Screen.height - guiTexture.pixelInset.height) / 2;
            guiTexture.pixelInset = inset;
            // x counts down pulse ticks from Duration; at 0.01 seconds per tick, the default of
            // 600 nominally lasts about 6 seconds before the pop-out starts.
            x--;
            if (x <= 0)
            {
                blbrun = false;
                ReStartOut();
            }
        }
    }
    #endregion
    #region SizePopIn
    public virtual void SizePopIn()
    {
        Rect inset;
        if (!GoIn)
        {
            return;
        }
        // The eased shrink only approaches its target, so within 10% the width is snapped exactly
        // to the target and the pulse phase takes over.
        if (guiTexture.pixelInset.width <= Screen.width * ScreenSizePopIn * 1.1f)
        {
            inset = guiTexture.pixelInset;
            inset.width = Screen.width * ScreenSizePopIn;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = Ratexy * guiTexture.pixelInset.width;
            guiTexture.pixelInset = inset;
            i = ii;
            // The settled width becomes the pulse's base width w.
            w = guiTexture.pixelInset.width;
            InvokeRepeating("SizeUpDown", 0, 0.01f);
            blbrun = true;
            GoIn = false;
            x = Duration;
            CancelInvoke("SizePopIn");
        }
        else
        {
            inset = guiTexture.pixelInset;
            // Speed rises by SpeedX on every tick (1, 1.1, 1.2 … with the default), so each step
            // closes a larger share of the gap and the shrink accelerates.
            inset.width = Mathf.Lerp(guiTexture.pixelInset.width, Screen.width * ScreenSizePopIn, Time.deltaTime * Speed);
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = Ratexy * guiTexture.pixelInset.width;
            guiTexture.pixelInset = inset;
            Speed += SpeedX;
        }
        // The texture is recentred on both axes after each step so that it scales about the screen
        // centre.
        inset = guiTexture.pixelInset;
        inset.x = (Screen.width - guiTexture.pixelInset.width) / 2;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.y = (Screen.height - guiTexture.pixelInset.height) / 2;
        guiTexture.pixelInset = inset;
    }
    #endregion
    #region SizePopOut
    public virtual void SizePopOut()
    {
        Rect inset;
        if (!GoOut)
        {
            return;
        }
        // The grow stops at one-1.2th of the target width because the ease would never reach the
        // full size. The texture is then moved below and left of the screen and collapsed to zero
        // size, which hides it until the next ReStartIn.
        if (guiTexture.pixelInset.width >= Screen.width * (ScreenSizePopOut / 1.2f))
        {
            GoOut = false;
            CancelInvoke("SizePopOut");
            inset = guiTexture.pixelInset;
            inset.y = -Screen.height;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.x = -Screen.width;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = 0;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.width = 0;
            guiTexture.pixelInset = inset;
        }
        else
        {
            inset = guiTexture.pixelInset;
            inset.width = Mathf.Lerp(guiTexture.pixelInset.width, Screen.width * ScreenSizePopOut, Time.deltaTime * Speed);
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = Ratexy * guiTexture.pixelInset.width;
            guiTexture.pixelInset = inset;
            Speed += SpeedX;
            inset = guiTexture.pixelInset;
            inset.x = (Screen.width - guiTexture.pixelInset.width) / 2;
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.y = (Screen.height - guiTexture.pixelInset.height) / M;
            guiTexture.pixelInset = inset;
        }
    }
    #endregion
}
