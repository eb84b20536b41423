/*
 * Blinks this object's GUIText by switching its text between empty and a cached copy on a
 * repeating timer while Blinkblb is set.
 */
using System;

[System.Serializable]
public class BlinkText : UnityEngine.MonoBehaviour
{
    public bool Blinkblb;
    public float intervalS = 0.3f;
    private string st;
    public virtual void Start()
    {
        st = gameObject.guiText.text;
        // The period is intervalS times the timeScale at Start and is not updated later.
        InvokeRepeating("UpdateX", 0.1f, intervalS * UnityEngine.Time.timeScale);
    }
    public virtual void UpdateX()
    {
        if (Blinkblb)
        {
            if (gameObject.guiText.text == string.Empty)
            {
                gameObject.guiText.text = st;
            }
            else
            {
                // Re-caches the text before blanking, so text changed while visible is the text
                // restored.
                st = gameObject.guiText.text;
                gameObject.guiText.text = string.Empty;
            }
        }
    }
    public virtual void Main()
    {
    }
}
