using System;
using UnityEngine;
[Serializable]
public class ani_stuffPlus : MonoBehaviour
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
    /// <summary>
    /// The image is parked at x = -1000, off screen, until blbrunY(true) brings it back to the
    /// saved XX.
    /// </summary>
    public virtual void Start()
    {
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        YY = guiTexture.pixelInset.y;
        XX = guiTexture.pixelInset.x;
        var ge = guiTexture.pixelInset;
        ge.x = -1000;
        guiTexture.pixelInset = ge;
        i = ii;
    }
    #endregion
    #region SizePop
    public virtual void SizePop()
    {
        if (blbrun)
        {
            if (guiTexture.pixelInset.y >= y + i)
            {
                var ge = guiTexture.pixelInset;
                ge.y = y;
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
            var tr = guiTexture.pixelInset;
            tr.y = guiTexture.pixelInset.y + 1;
            guiTexture.pixelInset = tr;
        }
    }
    #endregion
    #region blbrunY
    /// <summary>
    /// Each true call adds another repeating SizePop without cancelling the first, so two true
    /// calls in a row make the bob run twice as fast.
    /// </summary>
    public virtual void blbrunY(bool a)
    {
        blbrun = a;
        if (blbrun == true)
        {
            var tr = guiTexture.pixelInset;
            tr.x = XX;
            guiTexture.pixelInset = tr;
            InvokeRepeating("SizePop", 0, 0.09f);
        }
        else
        {
            CancelInvoke("SizePop");
            var ge = guiTexture.pixelInset;
            ge.x = -1000;
            guiTexture.pixelInset = ge;
        }
    }
    #endregion
}
