/*
 * Types text into a GUIText one character every Delay seconds. Before typing starts,
 * additionalLines are appended to Text, each on a new line. Start types the Text already set on
 * the component, and WriteText clears the output and types a new string in its place. Both
 * coroutines loop forever, so once the text is complete they keep waiting until they are stopped.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class texttype : MonoBehaviour
{
    public int currentPosition;
    public float Delay = 0.1f;
    public string Text = string.Empty;
    public string[] additionalLines;
    #region WriteText
    public virtual void WriteText(string aText)
    {
        guiText.text = string.Empty;
        currentPosition = 0;
        Text = aText;
        // Any earlier typing coroutine is stopped first, so only one appends letters to the text.
        StopAllCoroutines();
        StartCoroutine_Auto(StartX());
    }
    #endregion
    #region StartX
    public virtual IEnumerator StartX()
    {
        // additionalLines are appended again on every WriteText, so they always follow the newly
        // given text.
        var lines = additionalLines;
        for (var index = 0; index < lines.Length; index++)
        {
            Text = Text + "\n" + lines[index];
        }
        for (; ; )
        {
            // Nothing is appended once currentPosition reaches the end of Text, but the loop keeps
            // waiting instead of exiting.
            if (currentPosition < Text.Length)
            {
                guiText.text = guiText.text + Text[currentPosition];
                currentPosition++;
            }
            yield return new WaitForSeconds(Delay);
        }
    }
    #endregion
    #region Start
    public virtual void Start()
    {
        // StopAllCoroutines in WriteText ends this coroutine as well, so a later WriteText
        // replaces the startup typing.
        StartCoroutine_Auto(StartM());
    }
    #endregion
    #region StartM
    public virtual IEnumerator StartM()
    {
        var lines = additionalLines;
        for (var index = 0; index < lines.Length; index++)
        {
            Text = Text + "\n" + lines[index];
        }
        for (; ; )
        {
            if (currentPosition < Text.Length)
            {
                guiText.text = guiText.text + Text[currentPosition];
                currentPosition++;
            }
            yield return new WaitForSeconds(Delay);
        }
    }
    #endregion
}
