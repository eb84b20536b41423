using System;
using UnityEngine;
[Serializable]
public class ani_stuff_grow : MonoBehaviour
{
    public float ScreenSizePop = 1f;
    public float speedN = 10f;
    public float posX2 = 2f;
    public float posY2 = 2f;
    private float w;
    private float h;
    private float y;
    private bool blb;
    #region Start
    public virtual void Start()
    {
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        // A z of -0.1 sets the drawing order among GUITextures; x and y of the transform are
        // zeroed so pixelInset alone places the image.
        guiTexture.transform.position = new Vector3(0, 0, (float)(-0.1));
        var a = (Screen.width - guiTexture.pixelInset.width) / 2;
        var ge = guiTexture.pixelInset;
        ge.x = a;
        guiTexture.pixelInset = ge;
        var c = (Screen.height - guiTexture.pixelInset.height) / 2;
        var tr = guiTexture.pixelInset;
        tr.y = c;
        guiTexture.pixelInset = tr;
    }
    #endregion
    #region Update
    public virtual void Update()
    {
        // The 0.1 margin is needed because Lerp only approaches the target and would never reach
        // full size exactly.
        if (guiTexture.pixelInset.width >= Screen.width * ScreenSizePop - 0.1f && !blb)
        {
            blb = true;
            posX2 = UnityEngine.Random.Range(1, 10);
            posY2 = UnityEngine.Random.Range(1, 10);
        }
        // Shrinking stops 25 pixels above the starting width for the same reason, since Lerp
        // toward w never arrives.
        if (guiTexture.pixelInset.width <= w + 25 && blb)
        {
            blb = false;
            posX2 = UnityEngine.Random.Range(1, 10);
            posY2 = UnityEngine.Random.Range(1, 10);
        }
        if (!blb)
        {
            // At 60 fps with speedN 10 each frame covers about 1/600 of the remaining gap, so
            // growing is slow; shrinking at line 290 uses twice that fraction.
            var d = Mathf.Lerp(guiTexture.pixelInset.width, Screen.width * ScreenSizePop, Time.deltaTime / speedN);
            var f = guiTexture.pixelInset;
            f.width = d;
            guiTexture.pixelInset = f;
            var c = Mathf.Lerp(guiTexture.pixelInset.height, Screen.height * ScreenSizePop, Time.deltaTime / speedN);
            var ge = guiTexture.pixelInset;
            ge.height = c;
            guiTexture.pixelInset = ge;
        }
        else
        {
            var g = Mathf.Lerp(guiTexture.pixelInset.width, w, Time.deltaTime / speedN / 0.5f);
            var v = guiTexture.pixelInset;
            v.width = g;
            guiTexture.pixelInset = v;
            var y = Mathf.Lerp(guiTexture.pixelInset.height, h, Time.deltaTime / speedN / 0.5f);
            var hr = guiTexture.pixelInset;
            hr.height = y;
            guiTexture.pixelInset = hr;
        }
        // posX2 and posY2 are whole numbers from 1 to 9, so the offset stays on screen; values
        // other than 2 move the image off centre.
        var u2 = (Screen.width - guiTexture.pixelInset.width) / posX2;
        var z = guiTexture.pixelInset;
        z.x = u2;
        guiTexture.pixelInset = z;
        var j = (Screen.height - guiTexture.pixelInset.height) / posY2;
        var vr = guiTexture.pixelInset;
        vr.y = j;
        guiTexture.pixelInset = vr;
    }
    #endregion
}
