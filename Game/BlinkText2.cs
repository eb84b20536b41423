/*
 * Blinks this object's GUIText by moving its pixelOffset y to -5000 and back to the value recorded
 * in Start, on a repeating UpdateX timer. ActivateBlink sets the text and starts the timer, the
 * DeActivate methods stop it and restore the offset, and ActivateBlinkInSec blinks for a set time.
 * When the DummyCam object is found, the ILiked flag on its AB component can block
 * DeActivateBlink.
 */
using System;
using System.Collections;

[System.Serializable]
public class BlinkText2 : UnityEngine.MonoBehaviour
{
    public float intervalS = 0.3f;
    private string st;
    private float y;
    public AB ABm;
    public UnityEngine.GameObject Dumm;
    public virtual void Start()
    {
        st = gameObject.guiText.text;
        y = gameObject.guiText.pixelOffset.y;
        CancelInvoke("UpdateX");
    }
    public virtual void Awake()
    {
        // Cancels any pending UpdateX calls on this component.
        CancelInvoke("UpdateX");
    }
    public virtual void ActivateBlink(string stt)
    {
        gameObject.guiText.text = stt;
        InvokeRepeating("UpdateX", 0, intervalS * UnityEngine.Time.timeScale);
        if (!((bool)Dumm))
        {
            // The DummyCam lookup runs only until it succeeds, then Dumm is reused.
            Dumm = UnityEngine.GameObject.Find("DummyCam");
            if ((bool)Dumm)
                ABm = (AB)Dumm.GetComponent("AB");
        }
    }
    public virtual void DeActivateBlink(string stt)
    {
        // Returns without stopping when DummyCam was found and its AB has ILiked set;
        // DeActivateBlinkX skips this check.
        if (((bool)Dumm) && ABm.ILiked)
            return;
        CancelInvoke("UpdateX");
        gameObject.guiText.text = stt;
        UnityEngine.Vector2 offset = gameObject.guiText.pixelOffset;
        offset.y = y;
        gameObject.guiText.pixelOffset = offset;
    }
    public virtual void DeActivateBlinkX(string stt)
    {
        CancelInvoke("UpdateX");
        gameObject.guiText.text = stt;
        UnityEngine.Vector2 offset = gameObject.guiText.pixelOffset;
        offset.y = y;
        gameObject.guiText.pixelOffset = offset;
    }
    public virtual System.Collections.IEnumerator ActivateBlinkInSec(float sec)
    {
        st = gameObject.guiText.text;
        InvokeRepeating("UpdateX", 0, intervalS * UnityEngine.Time.timeScale);
        // Blinks for sec times the timeScale at call time, then stops and restores the offset; the
        // text is left unchanged.
        yield return new UnityEngine.WaitForSeconds(sec * UnityEngine.Time.timeScale);
        CancelInvoke("UpdateX");
        UnityEngine.Vector2 offset = gameObject.guiText.pixelOffset;
        offset.y = y;
        gameObject.guiText.pixelOffset = offset;
        yield break;
    }
    public virtual void UpdateX()
    {
        UnityEngine.Vector2 offset;
        // A y of -5000 marks the hidden state; any other y counts as shown.
        if (gameObject.guiText.pixelOffset.y == -5000)
        {
            offset = gameObject.guiText.pixelOffset;
            offset.y = y;
            gameObject.guiText.pixelOffset = offset;
        }
        else
        {
            offset = gameObject.guiText.pixelOffset;
            offset.y = -5000;
            gameObject.guiText.pixelOffset = offset;
        }
    }
    public virtual void Main()
    {
    }
}
