/*
 * Works like ani_stuff's bobbing, but the texture is hidden until enabled. Start records the
 * original x and y, then parks the texture at x = -1000, off screen. blbrunY(true) restores x and
 * starts SizePop repeating every 0.09 seconds. blbrunY(false) cancels the repeat and parks it
 * again. The amplitude is not scaled by screen size here.
 */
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
    public virtual void Start()
    {
        Rect inset;
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        YY = guiTexture.pixelInset.y;
        XX = guiTexture.pixelInset.x;
        inset = guiTexture.pixelInset;
        inset.x = -1000;
        guiTexture.pixelInset = inset;
        i = ii;
    }
    #endregion
    #region SizePop
    public virtual void SizePop()
    {
        Rect inset;
        if (blbrun)
        {
            // The rise is measured from the y recorded in Start, so the bob stays anchored there
            // while the texture is shown and hidden.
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
        Rect inset;
        blbrun = a;
        if (blbrun == true)
        {
            inset = guiTexture.pixelInset;
            inset.x = XX;
            guiTexture.pixelInset = inset;
            InvokeRepeating("SizePop", 0, 0.09f);
        }
        else
        {
            // Cancelling the repeat freezes y at wherever the texture was, so the next show
            // resumes from that height.
            CancelInvoke("SizePop");
            inset = guiTexture.pixelInset;
            inset.x = -1000;
            guiTexture.pixelInset = inset;
        }
    }
    #endregion
}
