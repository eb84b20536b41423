using System;

[System.Serializable]
public class BlinkText : UnityEngine.MonoBehaviour
{
    public bool Blinkblb;
    public float intervalS = 0.3f;
    private string st;
    public virtual void Start()
    {
        st = ((UnityEngine.Component)this).gameObject.guiText.text;
        // The interval is fixed when the component starts, so later changes to timeScale or
        // intervalS have no effect.
        InvokeRepeating("UpdateX", 0.1f, intervalS * UnityEngine.Time.timeScale);
    }
    public virtual void UpdateX()
    {
        if (Blinkblb)
        {
            // A label whose text is empty at start blinks back to empty text, because st was taken
            // from it.
            if (((UnityEngine.Component)this).gameObject.guiText.text == string.Empty)
            {
                ((UnityEngine.Component)this).gameObject.guiText.text = st;
            }
            else
            {
                st = ((UnityEngine.Component)this).gameObject.guiText.text;
                ((UnityEngine.Component)this).gameObject.guiText.text = string.Empty;
            }
        }
    }
    public virtual void Main()
    {
    }
}
