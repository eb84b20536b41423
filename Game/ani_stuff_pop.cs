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
    /// <summary>
    /// Alone and AloneSeq both start timers, so setting both makes random and ordered pops run
    /// together.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Ratexy = guiTexture.pixelInset.height / guiTexture.pixelInset.width;
        if (Alone)
        {
            // AloneSec is scaled by timeScale when the timer is made; later timeScale changes do
            // not alter the interval.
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
        // Starting xr at the last index makes the first RndPOPSeq wrap to 0, so the sequence
        // begins with the first texture.
        xr = TextMat.Length - 1;
        InvokeRepeating("RndPOPSeq", 0, AloneSec * Time.timeScale);
    }
    #endregion
    #region RndPOPSeq
    public virtual void RndPOPSeq()
    {
        // Steps through TextMat once, 0 up to the last index, then stops; with one texture it
        // shows index 0 once and stops.
        if (xr == TextMat.Length - 1)
        {
            xr = 0;
        }
        else
        {
            xr += 1;
        }
        BoardPop(Mathf.RoundToInt(xr));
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
        // The float range excludes nothing in rounding, so the first and last indices are picked
        // only half as often as the middle ones; an empty TextMat gives index -1 and fails in
        // BoardPop.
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
    /// <summary>
    /// Resets to the full pop-out size centred off the origin, then shrinks in; all three timers
    /// are cancelled first so no older loop keeps resizing.
    /// </summary>
    public virtual void ReStartIn()
    {
        GoOut = false;
        GoIn = false;
        blbrun = false;
        Speed = 1;
        CancelInvoke("SizeUpDown");
        CancelInvoke("SizePopOut");
        CancelInvoke("SizePopIn");
        var rr = Screen.width * ScreenSizePopOut;
        var mx = guiTexture.pixelInset;
        mx.width = rr;
        guiTexture.pixelInset = mx;
        var iir = Ratexy * guiTexture.pixelInset.width;
        var lt = guiTexture.pixelInset;
        lt.height = iir;
        guiTexture.pixelInset = lt;
        var ge3 = -ScreenSizePopOut * (Screen.width - guiTexture.pixelInset.width) / 2;
        var ge = guiTexture.pixelInset;
        ge.x = ge3;
        guiTexture.pixelInset = ge;
        var cx = -ScreenSizePopOut * (Screen.height - guiTexture.pixelInset.height) / 2;
        var xt = guiTexture.pixelInset;
        xt.y = cx;
        guiTexture.pixelInset = xt;
        // An interval of 0.0033 is shorter than a frame, so InvokeRepeating runs at most once per
        // frame in practice.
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
        // The integer Range gives 1 or 2, so the image drifts up from a base of full gap or half
        // gap while popping out.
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
        if (blbrun)
        {
            // Same shrinking bob as ani_stuff, applied to width with height kept at Ratexy; x
            // counts ticks, so Duration 600 at 0.01 s is about six seconds before pop-out.
            if (guiTexture.pixelInset.width >= w + i)
            {
                var rr4 = w;
                var ge = guiTexture.pixelInset;
                ge.width = rr4;
                guiTexture.pixelInset = ge;
                if (i >= 0.05f)
                {
                    i = i / 1.1f;
                }
                else
                {
                    i = ii;
                }
            }
            var dx = guiTexture.pixelInset.width + 1;
            var iir = guiTexture.pixelInset;
            iir.width = dx;
            guiTexture.pixelInset = iir;
            var mx = Ratexy * guiTexture.pixelInset.width;
            var ch = guiTexture.pixelInset;
            ch.height = mx;
            guiTexture.pixelInset = ch;
            var sv = (Screen.width - guiTexture.pixelInset.width) / 2;
            var st = guiTexture.pixelInset;
            st.x = sv;
            guiTexture.pixelInset = st;
            var zy = (Screen.height - guiTexture.pixelInset.height) / 2;
            var @in = guiTexture.pixelInset;
            @in.y = zy;
            guiTexture.pixelInset = @in;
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
        if (!GoIn)
        {
            return;
        }
        // The 1.1 allowance stops the Lerp's slow approach; the width then snaps to the exact
        // target and becomes the base w for the bob.
        if (guiTexture.pixelInset.width <= Screen.width * ScreenSizePopIn * 1.1f)
        {
            var r1r = Screen.width * ScreenSizePopIn;
            var q1 = guiTexture.pixelInset;
            q1.width = r1r;
            guiTexture.pixelInset = q1;
            var xx = Ratexy * guiTexture.pixelInset.width;
            var w1 = guiTexture.pixelInset;
            w1.height = xx;
            guiTexture.pixelInset = w1;
            i = ii;
            w = guiTexture.pixelInset.width;
            InvokeRepeating("SizeUpDown", 0, 0.01f);
            blbrun = true;
            GoIn = false;
            x = Duration;
            CancelInvoke("SizePopIn");
        }
        else
        {
            // Speed rises by SpeedX every tick, so each step closes a larger share of the gap;
            // from 1 with 0.1 the tenth step uses Speed 2.
            var er = Mathf.Lerp(guiTexture.pixelInset.width, Screen.width * ScreenSizePopIn, Time.deltaTime * Speed);
            var xs = guiTexture.pixelInset;
            xs.width = er;
            guiTexture.pixelInset = xs;
            var cs = Ratexy * guiTexture.pixelInset.width;
            var cd = guiTexture.pixelInset;
            cd.height = cs;
            guiTexture.pixelInset = cd;
            Speed += SpeedX;
        }
        var cw = (Screen.width - guiTexture.pixelInset.width) / 2;
        var dc = guiTexture.pixelInset;
        dc.x = cw;
        guiTexture.pixelInset = dc;
        var config = (Screen.height - guiTexture.pixelInset.height) / 2;
        var cv = guiTexture.pixelInset;
        cv.y = config;
        guiTexture.pixelInset = cv;
    }
    #endregion
    #region SizePopOut
    public virtual void SizePopOut()
    {
        if (!GoOut)
        {
            return;
        }
        // Lerp toward the full size never reaches it, so the pop-out ends at 1/1.2 of it and the
        // image is shrunk to zero and moved off screen.
        if (guiTexture.pixelInset.width >= Screen.width * (ScreenSizePopOut / 1.2f))
        {
            GoOut = false;
            CancelInvoke("SizePopOut");
            var la = -Screen.height;
            var d = guiTexture.pixelInset;
            d.y = la;
            guiTexture.pixelInset = d;
            var f0 = -Screen.width;
            var e = guiTexture.pixelInset;
            e.x = f0;
            guiTexture.pixelInset = e;
            var gg = 0;
            var doo = guiTexture.pixelInset;
            doo.height = gg;
            guiTexture.pixelInset = doo;
            var be = 0;
            var w = guiTexture.pixelInset;
            w.width = be;
            guiTexture.pixelInset = w;
        }
        else
        {
            var sg = Mathf.Lerp(guiTexture.pixelInset.width, Screen.width * ScreenSizePopOut, Time.deltaTime * Speed);
            var q = guiTexture.pixelInset;
            q.width = sg;
            guiTexture.pixelInset = q;
            var px = Ratexy * guiTexture.pixelInset.width;
            var y = guiTexture.pixelInset;
            y.height = px;
            guiTexture.pixelInset = y;
            Speed += SpeedX;
            var wy = (Screen.width - guiTexture.pixelInset.width) / 2;
            var i = guiTexture.pixelInset;
            i.x = wy;
            guiTexture.pixelInset = i;
            var hv = (Screen.height - guiTexture.pixelInset.height) / M;
            var zx = guiTexture.pixelInset;
            zx.y = hv;
            guiTexture.pixelInset = zx;
        }
    }
    #endregion
}
