/*
 * Centres a GUI texture, then each frame eases its width and height toward the screen size times
 * ScreenSizePop. Once it reaches that size it eases back toward its original size, and the two
 * phases keep alternating. The blb flag marks the shrinking phase. At every phase switch, new
 * random divisors for x and y are picked, so the texture drifts to a different spot on screen.
 */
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
        Rect inset;
        w = guiTexture.pixelInset.width;
        h = guiTexture.pixelInset.height;
        y = guiTexture.pixelInset.y;
        // Puts the object at the origin so that pixelInset alone sets where the texture is drawn.
        guiTexture.transform.position = new Vector3(0, 0, (float)(-0.1));
        inset = guiTexture.pixelInset;
        inset.x = (Screen.width - guiTexture.pixelInset.width) / 2;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.y = (Screen.height - guiTexture.pixelInset.height) / 2;
        guiTexture.pixelInset = inset;
    }
    #endregion
    #region Update
    public virtual void Update()
    {
        Rect inset;
        // Lerp only approaches its target, so a 0.1 pixel margin is needed for growth ever to
        // count as finished.
        if (guiTexture.pixelInset.width >= Screen.width * ScreenSizePop - 0.1f && !blb)
        {
            blb = true;
            posX2 = UnityEngine.Random.Range(1, 10);
            posY2 = UnityEngine.Random.Range(1, 10);
        }
        // The shrink counts as finished within 25 pixels of the original width, which also absorbs
        // Lerp's slow approach.
        if (guiTexture.pixelInset.width <= w + 25 && blb)
        {
            blb = false;
            posX2 = UnityEngine.Random.Range(1, 10);
            posY2 = UnityEngine.Random.Range(1, 10);
        }
        if (!blb)
        {
            inset = guiTexture.pixelInset;
            // Each frame closes deltaTime / speedN of the remaining gap; at 60 fps with speedN 10,
            // that is 1/600 per frame. Width and height ease separately toward the screen's own
            // shape, so the texture's aspect ratio changes as it grows.
            inset.width = Mathf.Lerp(guiTexture.pixelInset.width, Screen.width * ScreenSizePop, Time.deltaTime / speedN);
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = Mathf.Lerp(guiTexture.pixelInset.height, Screen.height * ScreenSizePop, Time.deltaTime / speedN);
            guiTexture.pixelInset = inset;
        }
        else
        {
            inset = guiTexture.pixelInset;
            // Dividing by 0.5 doubles the rate, so shrinking runs twice as fast as growing.
            inset.width = Mathf.Lerp(guiTexture.pixelInset.width, w, Time.deltaTime / speedN / 0.5f);
            guiTexture.pixelInset = inset;
            inset = guiTexture.pixelInset;
            inset.height = Mathf.Lerp(guiTexture.pixelInset.height, h, Time.deltaTime / speedN / 0.5f);
            guiTexture.pixelInset = inset;
        }
        // posX2 and posY2 are whole numbers from 1 to 9, so the offset stays on screen; values
        // other than 2 move the image off centre.
        inset = guiTexture.pixelInset;
        inset.x = (Screen.width - guiTexture.pixelInset.width) / posX2;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.y = (Screen.height - guiTexture.pixelInset.height) / posY2;
        guiTexture.pixelInset = inset;
    }
    #endregion
}
